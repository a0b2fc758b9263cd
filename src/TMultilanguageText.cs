/*
 * Holds one text value and returns it from ToString, so showing the object shows that text.
 */
using System.Windows;
using System.Windows.Controls;

namespace WinRecorderStore
{
    public class TMultilanguageText
    {
        public string Text { get; set; }
        
        public override string ToString()
        {
            return Text;
        }
    }

}
