/*
 * Holds one Modbus register parameter as a bindable row: its register address, limits, unit,
 * decimal flag and translated description, plus a current value and a pending value. Each value is
 * kept as a raw short and also shown as a string. Both setters clamp to Minimun..Maximun, and when
 * the global setup is in Fahrenheit and the parameter is a temperature, those limits are converted
 * first. Each change raises PropertyChanged for the short and for its string form, so a bound view
 * refreshes both.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace WinRecorderStore {
    public class TListViewParam : INotifyPropertyChanged {
        private int _TextIndex;
        private string _Measurement;
        private short _ActualValue;
        private short _NewValue;
        public TListViewParam() {
            this.Visible = Visibility.Visible;
        }

        /// <summary>
        /// IsTemperature is not set here and stays false until it is assigned separately.
        /// </summary>
        public TListViewParam(string Label, int TextIndex, string Measurement, ushort ModbusRegister, short Min, short Max, bool IsDecimal, Visibility Visibility) {
            this.Label = Label;
            this.ModbusRegister = ModbusRegister;
            this.Visible = Visibility;
            this.Measurement = Measurement;
            Minimun = Min;
            Maximun = Max;
            this.IsDecimal = IsDecimal;
            _TextIndex = TextIndex;
        }
        public string Label { get; set; }
        public string Description {
            get {
                try {
                    // Reads the property named "TXT" plus the index from the first translation
                    // object, so TextIndex 12 reads TXT12. An empty list, a missing property or a
                    // null value all fall to the catch and show "???".
                    return Multilanguage.TTranslate.TranslateList[0].GetType().GetProperty("TXT" + _TextIndex.ToString()).GetValue(Multilanguage.TTranslate.TranslateList[0], null).ToString();
                } catch {
                    return "???";
                }
            }
        }
        public string Measurement {
            get {
                // For temperatures the unit follows the global setup, and the stored _Measurement
                // is ignored.
                if (IsTemperature) {
                    if (TConfigFile.Setup.IsFahrenheit == true) {
                        return "°F";
                    } else {
                        return "°C";
                    }
                } else {
                    return _Measurement;
                }
            }
            set {
                _Measurement = value;
            }
        }
        public ushort ModbusRegister { get; set; }
        public short Minimun { get; set; }
        public short Maximun { get; set; }
        public bool IsDecimal { get; set; }
        public bool IsTemperature { get; set; }

        public short ActualValue {
            get { return _ActualValue; }
            set {
                if (TConfigFile.Setup.IsFahrenheit == true && IsTemperature == true) {
                    short MaxTemp = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Maximun));
                    short MinTemp = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Minimun));

                    // The incoming value is taken as Celsius and converted, then clamped against
                    // converted limits. For example, limits 0..100 become 32..212, so the stored
                    // value is in Fahrenheit.
                    value = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(value));

                    if (value > MaxTemp) { value = MaxTemp; }
                    if (value < MinTemp) { value = MinTemp; }
                } else {

                    if (value > Maximun) { value = Maximun; }
                    if (value < Minimun) { value = Minimun; }
                }
                // Both names are raised because ActualValueStr is computed from _ActualValue.
                _ActualValue = value;
                NotifyPropertyChanged("ActualValue");
                NotifyPropertyChanged("ActualValueStr");

            }
        }
        public string ActualValueStr {
            get {
                if (IsDecimal == true) {
                    // Decimal values are stored in tenths, so 215 shows as "21.5". The "#0.0"
                    // format keeps the leading zero, so 5 shows as "0.5".
                    return (Convert.ToDouble(_ActualValue) / 10).ToString("#0.0");
                } else {
                    return _ActualValue.ToString();
                }
            }
            // Assignments are discarded, and the text always comes from _ActualValue.
            set {
                // nothing
            }
        }

        public short NewValue {
            get { return _NewValue; }
            set {
                // Unlike ActualValue, the value is not converted here. It is taken as already in
                // the display unit and only clamped against the converted limits.
                if (TConfigFile.Setup.IsFahrenheit == true && IsTemperature == true) {
                    short MaxTemp = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Maximun));
                    short MinTemp = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Minimun));

                    if (value > MaxTemp) { value = MaxTemp; }
                    if (value < MinTemp) { value = MinTemp; }
                } else {

                    if (value > Maximun) { value = Maximun; }
                    if (value < Minimun) { value = Minimun; }
                }

                _NewValue = value;
                NotifyPropertyChanged("NewValue");
                NotifyPropertyChanged("NewValueStr");
            }
        }
        public string NewValueStr {
            get {
                if (IsDecimal == true) {
                    return (Convert.ToDouble(_NewValue) / 10).ToString("#0.0");
                } else {
                    return _NewValue.ToString();
                }
            }
            set {
                try {
                    if (IsDecimal == true) {
                        double d;
                        if (double.TryParse(value, out d) == true) {
                            // Tenths, so "21.5" is stored as 215. A result beyond the short range
                            // throws, and the catch below reassigns the old value as for
                            // unparsable text.
                            NewValue = Convert.ToInt16(d * 10);
                        } else {
                            // Reassigning the current value raises the change notifications again,
                            // so a bound text box goes back to the last valid value.
                            NewValue = _NewValue;
                        }
                    } else {
                        short s;
                        if (short.TryParse(value, out s) == true) {
                            NewValue = s;
                        } else {
                            NewValue = _NewValue;
                        }
                    }
                } catch {
                    // Any exception, such as a Convert.ToInt16 overflow, leaves the value
                    // unchanged.
                    NewValue = _NewValue;
                }
            }
        }
        public Visibility Visible { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info) {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
