/*
 * Represents one alarm entry in a list box, holding a label, a status byte, a bit position, and
 * either a fixed description or a text index for a translated description. Only Status raises
 * PropertyChanged, so bound views refresh when it changes; the other properties do not notify.
 */
using System.Windows;
using System.ComponentModel;
using WinRecorderStore.Multilanguage;

namespace WinRecorderStore
{
    public class TListboxItemAlarm :FrameworkElement, INotifyPropertyChanged
    {
        private int _TextIndex;
        private byte _Status;
        private string _Description;
        

        public event PropertyChangedEventHandler PropertyChanged;

      

        public TListboxItemAlarm()
        {
            // Leaves the text index at 0, so Description reads TXT0 unless a description is given.
            this.Label = "AlmXX";
            Status = 0;
           
        }

        public TListboxItemAlarm(string Label, int Position, int TextIndex)
        {
            this.Label = Label;
            Status = 0;
            BitPosition = Position;
            // No description is stored here, so Description is looked up from the translation list
            // by this index.
            _TextIndex = TextIndex;

        }

        public TListboxItemAlarm(string Label, string Description)
        {
            this.Label = Label;
            _Description = Description;
            Status = 0;
        }

        private void NotifyPropertyChanged(string info)
        {
            // Null while no view has subscribed, so raising is skipped.
            if (PropertyChanged != null)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(info));

            }
        }

      
        public string Label { get; set; }


        /// <summary>
        /// A description given to the constructor is shown as is. Otherwise this reads the
        /// property named "TXT" plus the text index from the first entry of the translation list,
        /// so index 12 reads TXT12.
        /// </summary>
        public string Description
        {
            get
            {
                if (_Description != null)
                {
                    return _Description;
                }
                try
                {
                    object obj = TTranslate.TranslateList[0];
                    return obj.GetType().GetProperty("TXT" + _TextIndex.ToString()).GetValue(obj, null).ToString();
                }
                catch
                {
                    // A missing TXT property or a null value ends up here, giving "???" instead of
                    // an exception.
                    return "???";

                }


            }
        }


        public byte Status { 
            get
            {
                return _Status; 

            }
            set 
            {
                _Status = value;
                // The name passed must match the property name for bound views to refresh.
                NotifyPropertyChanged("Status");
                
            }
        }

        public int BitPosition { get; set; }
    }
}
