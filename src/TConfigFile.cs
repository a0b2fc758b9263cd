/*
 * Holds the application's settings as one XML-serializable object that also serves as a
 * data-binding source. It mirrors the wired and wireless Modbus port settings, the weekly
 * schedule, password data, the startup shortcut, the language choice and the temperature unit.
 * Most setters write through to the shared Modbus managers or to private fields, call Save to
 * rewrite the whole Setup.xml under the common application data folder, then raise
 * PropertyChanged. Construction registers the instance in the static Setup and replaces the static
 * managers. Load deserializes a second instance and copies every public property back onto this
 * one, while the static LockSave flag suppresses the saves those setters trigger.
 */
using System;
using System.ComponentModel;
using IWshRuntimeLibrary; 
using System.Windows.Forms;

using System.Xml.Serialization;
using System.IO;
using System.Reflection;

using WinRecorderStore.Modbus;
using WinRecorderStore.Multilanguage;


namespace WinRecorderStore
{
    [Serializable]
    public class TConfigFile : System.ComponentModel.INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Copying the delegate to a local first means a subscriber removed between the null check
        /// and the call cannot cause a NullReferenceException.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        string FileName;
        private bool _IsConnected;
        /// <summary>
        /// Static, so every TConfigFile shares one wired manager; the Modbus property below is only
        /// an instance view of it.
        /// </summary>
        static private ModbusManager _Modbus;

        private static WirelessModbusManager _WModbus;
        private bool _WIsConnected;


        /// <summary>
        /// Static rather than per instance, so it also silences Save on the temporary instance that
        /// XmlSerializer builds and fills during Load.
        /// </summary>
        private static bool LockSave;
        public static TConfigFile Setup { get; set; }

        /// <summary>
        /// Setting Setup and replacing both static managers here means that even the object
        /// XmlSerializer creates inside Load takes them over, and Load then points Setup back.
        /// Assigning ComPort to COMPortName just writes the new manager's own port name back to
        /// itself.
        /// </summary>
        public TConfigFile()
        {
            this.FileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Setup.xml";
            Setup = this;
            Modbus = new ModbusManager();
            Modbus.COMPortName = ComPort;
            PasswordData = new TPassword();
            LastBackupDate = "---";
            WModbus = new WirelessModbusManager();
        }

        public bool ModbusLogRequest { get; set; }
        /// <summary>
        /// Stored in the manager, not in a field, and serialization reads it back through this
        /// getter.
        /// </summary>
        public string ComPort
        {
            get { return this.Modbus.COMPortName; }
            set 
            {
                Modbus.COMPortName = value;
                Save();
                NotifyPropertyChanged("ComPort"); 
            }
            
        }

        public int BaudRate
        {
            get { return this.Modbus.COM.BaudRate; }
            set
            {
                this.Modbus.COM.BaudRate = value;
                Save();
                NotifyPropertyChanged("BaudRate");
            }
        }

        public Int16 Attempts
        {
            get { return this.Modbus.Attempts; }
            set
            {
                this.Modbus.Attempts = value;
                Save();
                NotifyPropertyChanged("Attempts");
            }
        }

        public int CheckOFFLineTime
        {
            get { return this.Modbus.CheckOFFLineTime; }
            set
            {
                this.Modbus.CheckOFFLineTime = value;
                Save();
                NotifyPropertyChanged("CheckOFFLineTime");
            }
        }

        /// <summary>
        /// Goes through the static Setup rather than this. Unlike the COM settings above, it
        /// neither saves nor notifies, so a change reaches the file only with the next Save.
        /// </summary>
        public int Timeout
        {
            get { return TConfigFile.Setup.Modbus.Timeout; }
            set { TConfigFile.Setup.Modbus.Timeout = value; }
        }

        public int PoolingTime
        {
            get { return TConfigFile.Setup.Modbus.PollingTime; }
            set { TConfigFile.Setup.Modbus.PollingTime = value; }
        }
        /// <summary>
        /// The getter reports the real port state, so the value stored by the setter only decides
        /// whether COMPortStatus is called. NotConnected is notified too because it is derived from
        /// this.
        /// </summary>
        public bool IsConnected
        {
            get { return this.Modbus.COM.IsOpen; }
            set
            {
                _IsConnected = value;
                if (_IsConnected != Modbus.COM.IsOpen)
                    Modbus.COMPortStatus();
                Save();
                NotifyPropertyChanged("NotConnected");
                NotifyPropertyChanged("IsConnected");
            }
        }

        /// <summary>
        /// The empty setter lets the serializer and the Load copy pass over this derived value
        /// without effect.
        /// </summary>
        [XmlIgnore]
        public bool NotConnected
        {
            get { return !this.IsConnected; }
            set {  }
        }

        [XmlIgnore]
        public ModbusManager Modbus
        {
            get { return _Modbus; }
            set { _Modbus = value; }
        }


        [XmlIgnore]
        public WirelessModbusManager WModbus
        {
            get { return _WModbus; }
            set { _WModbus = value; }
        }

        public Boolean WirelessModbusLogRequest { get; set; } 

        
        public string WirelessComPort
        {
            get { return WModbus.WCOMPortName; }
            set
            {
                WModbus.WCOMPortName = value;
                Save();
                NotifyPropertyChanged("WirelessComPort");
            }
        }

        public int WirelessBaudRate
        {
            get { return WModbus.WBaudRate; }
            set 
            {
                this.WModbus.WBaudRate = value;
                Save();
                NotifyPropertyChanged("WirelessBaudRate");
            }
        }

        public Int16 WirelessAttempts
        {
            get { return WModbus.WAttempts; }
            set
            {
                this.WModbus.WAttempts = value;
                Save();
                NotifyPropertyChanged("WirelessAttempts");
            }
        }

        /// <summary>
        /// Like Timeout, this setter neither saves nor notifies.
        /// </summary>
        public int WirelessTimeout
        {
            get { return WModbus.WTimeout; }
            set { WModbus.WTimeout = value; }
        }


        public bool WirelessIsConnected
        {
            get { return this.WModbus.WCOM.IsOpen; }
            set
            {
                _WIsConnected = value;
                if (_WIsConnected != WModbus.WCOM.IsOpen)
                    WModbus.WCOMPortStatus();
                Save();
                NotifyPropertyChanged("WirelessNotConnected");
                NotifyPropertyChanged("WirelessIsConnected");
            }
        }

        [XmlIgnore]
        public bool WirelessNotConnected
        {
            get { return !this.WirelessIsConnected; }
            set { }
        }

        /// <summary>
        /// Only IsFahrenheit is persisted; IsCelsius and TeUM are computed from it and excluded
        /// from the XML.
        /// </summary>
        public bool IsFahrenheit { get; set; }  // °C – °F
        [XmlIgnore]
        public bool IsCelsius { get { return !IsFahrenheit; } set { IsFahrenheit = !value; } }
        [XmlIgnore]
        public string TeUM { get { return IsFahrenheit ? "°F" : "°C"; } set { } } 

        
        /// <summary>
        /// FileMode.Create truncates any existing file, so each call rewrites the complete
        /// settings. A failure is shown through WRSMessageBox instead of being thrown, so callers
        /// are not told of it.
        /// </summary>
        public void Save()
        {
            if (LockSave == true)
                return;

            try
            {
                using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
                {
                    XmlSerializer s = new XmlSerializer(typeof(TConfigFile));
                    s.Serialize(fs, this);
                }
                MyApplication.SharedFile(FileName);
            }
            catch (Exception E)
            {
                WRSMessageBox.Show(EEventlog.Error, E.Message, "WinRecorderStore", "Setup save");
            }
        }

        /// <summary>
        /// A missing file leaves the constructor defaults in place. Deserialization errors
        /// propagate to the caller, but finally still restores Setup and clears LockSave. Copying
        /// through property setters also runs their side effects on this instance, such as the
        /// language update and the startup-shortcut check.
        /// </summary>
        public void Load()
        {
            LockSave = true;
            if (!File.Exists(FileName))
            {
                LockSave = false;
                return;
            }
            try
            {
                using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer s = new XmlSerializer(typeof(TConfigFile));
                    TConfigFile O = s.Deserialize(fs) as TConfigFile;
                    // GetProperties also returns the [XmlIgnore] and static public properties, so
                    // derived ones like NotConnected go through their empty setters and EDPassword
                    // carries the password data across.
                    foreach (PropertyInfo P in O.GetType().GetProperties())
                        P.SetValue(this, P.GetValue(O, null), null);
                }
            }
            finally
            {
                // Deserialize's constructor and the copy of the static Setup point Setup at O.
                Setup = this;
                LockSave = false;
            }
        }

        /// <summary>
        /// Schedule values are stored as given; nothing here checks the hour or minute range.
        /// </summary>
        public int Hour { get; set; }
        public int Minute { get; set; }
        public bool Sunday { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }

       

        #region password

        [XmlIgnore]
        TPassword PasswordData { get; set; }

        [XmlIgnore]
        public bool EnablePassword { get { return PasswordData.Enable; } set { PasswordData.Enable = value; } }

        [XmlIgnore]
        public string Password { get { return PasswordData.Password; } set { PasswordData.Password = value; } }

        /// <summary>
        /// PasswordData, Password and EnablePassword are excluded from the XML, so this Base64 text
        /// of the serialized TPassword is the only form in which password settings reach the file.
        /// </summary>
        public string EDPassword
        {
            get
            {
                MemoryStream F = new MemoryStream();
                XmlSerializer s = new XmlSerializer(typeof(TPassword));
                s.Serialize(F, PasswordData);
                F.Flush();
                F.Position = 0;
                byte[] Raw = new byte[F.Length];
                F.Read(Raw, 0, Raw.Length);
                F.Dispose();
                return Convert.ToBase64String(Raw);
            }
            set
            {
                // A value that is not valid Base64 makes FromBase64String throw FormatException
                // before PasswordData is replaced.
                byte[] Raw = Convert.FromBase64String(value);
                MemoryStream F = new MemoryStream();
                F.Write(Raw, 0, Raw.Length);
                F.Flush();
                F.Position = 0;
                XmlSerializer s = new XmlSerializer(typeof(TPassword));
                PasswordData = s.Deserialize(F) as TPassword;
                F.Dispose();
            }
        }

        #endregion

        bool _WindowsStartup;
        /// <summary>
        /// The flag is saved before the shortcut is touched, so an exception while creating the
        /// shortcut still leaves the flag recorded. Turning it on creates WRS.lnk in the all-users
        /// Startup folder, pointing at the entry assembly's file. Turning it off deletes that file
        /// and ignores any delete error.
        /// </summary>
        public bool WindowsStartUp
        {
            get { return _WindowsStartup; }
            set 
            {
                _WindowsStartup = value;
                NotifyPropertyChanged("WindowsStartUp");
                Save();
                string L = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) + "\\WRS.lnk";
                if (_WindowsStartup)
                {
                    if (!File.Exists(L))
                    {
                        WshShell S = new WshShell();
                        IWshShortcut O = (IWshShortcut) S.CreateShortcut(L);
                        O.TargetPath = AppDomain.CurrentDomain.BaseDirectory + Assembly.GetEntryAssembly().ManifestModule.Name;
                        O.Description = "Win Recorder Store Application";
                        O.Save();
                    }
                    else
                        return;
                }
                else
                {
                    if (File.Exists(L))
                    {
                        try
                        {
                            File.Delete(L);
                        }
                        catch
                        { }
                    }
                    else
                        return;
                }

            }
        }

        string _LastBackupDate;
        /// <summary>
        /// Defaults to "---" in the constructor. The setter notifies but does not save, so the
        /// value is written by the next Save triggered elsewhere.
        /// </summary>
        public string LastBackupDate
        {
            get { return _LastBackupDate; }
            set
            {
                _LastBackupDate = value;
                NotifyPropertyChanged("LastBackupDate");
            }
        }


        bool LockLang; //Не дает снова запустить комбинацию языка при нажатии одного отбора
        /// <summary>
        /// Each LanguageN flag is a radio-style view of _Language: setting one to true selects that
        /// index, and setting it to false does nothing.
        /// </summary>
        [XmlIgnore]
        public bool Language1
        {
            get { return _Language == 0; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 0;
            }
        }


        [XmlIgnore]
        public bool Language2
        {
            get { return _Language == 1; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 1;
            }
        }

        [XmlIgnore]
        public bool Language3
        {
            get { return _Language == 2; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 2;
            }
        }

        [XmlIgnore]
        public bool Language4
        {
            get { return _Language == 3; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 3;
            }
        }

        [XmlIgnore]
        public bool Language5
        {
            get { return _Language == 4; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 4;
            }
        }

        [XmlIgnore]
        public bool Language6
        {
            get { return _Language == 5; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 5;
           }
        }

        [XmlIgnore]
        public bool Language7
        {
            get { return _Language == 6; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 6;
            }
        }

        [XmlIgnore]
        public bool Language8
        {
            get { return _Language == 7; }
            set
            {
                if (LockLang)
                    return;
                if (value)
                    this.Language = 7;
            }
        }

        /// <summary>
        /// Covers every index above 7 at once, and its setter is empty, so such a language can only
        /// be chosen through Language.
        /// </summary>
        [XmlIgnore]
        public bool Language9
        {
            get { return _Language > 7; }
            set { }
        }

        private int _Language = 0;
        public int Language
        {
            get { return _Language; }
            set
            {
                // An index outside the list falls back to 0. For example, with five entries in
                // TTranslate.LanguageList, Language = 9 becomes 0 and Language1 reads true.
                if (value < 0 || value >= TTranslate.LanguageList.Count)
                    value = 0;
                _Language = value;
                LockLang = true;  //запрет срабатывания Language1_ , Language2_ , Language3_ , Language4_
                // Without LockLang, each LanguageN = true here would call back into this setter
                // and recurse without end. While locked the assignments have no effect, since the
                // getters read _Language.
                switch (value)
                {
                    case 0: Language1 = true; break;
                    case 1: Language2 = true; break;
                    case 2: Language3 = true; break;
                    case 3: Language4 = true; break;
                    case 4: Language5 = true; break;
                    case 5: Language6 = true; break;
                    case 6: Language7 = true; break;
                    case 7: Language8 = true; break;
                    default: Language9 = true; break;
                }
                LockLang = false;
                // Also runs during deserialization and Load's copy, so loading applies the saved
                // language. All ten flags are then announced so bound controls update together.
                TTranslate.UpdateLanguage(TTranslate.LanguageList[value].Code);
                Save();
                NotifyPropertyChanged("Language");
                NotifyPropertyChanged("Language1");
                NotifyPropertyChanged("Language2");
                NotifyPropertyChanged("Language3");
                NotifyPropertyChanged("Language4");
                NotifyPropertyChanged("Language5");
                NotifyPropertyChanged("Language6");
                NotifyPropertyChanged("Language7");
                NotifyPropertyChanged("Language8");
                NotifyPropertyChanged("Language9");

            }
        }

        #region Conversion
        /// <summary>
        /// Trace: 0 gives (400 + 0) * 1.8 - 400 = 320, and 1000 gives 1400 * 1.8 - 400 = 2120.
        /// Convert.ToInt32 rounds halves to the even number.
        /// </summary>
        public static int CelsiusToFahrenheit(int Celsius)
        {
            return Convert.ToInt32((400 + Celsius) * 1.8 - 400);
        }

        /// <summary>
        /// Inverse of the above: 2120 gives 2520 / 1.8 - 400 = 1000. Convert.ToInt16 throws
        /// OverflowException if the result falls outside -32768 to 32767, even though the return
        /// type is int.
        /// </summary>
        public static int FahrenheitToCelsius(Int32 Fahrenheit)
        {
            return Convert.ToInt16((400 + Fahrenheit)  / 1.8 - 400);
        }
        #endregion
    }
}
