/*
 * Asks for the setup password and closes with DialogResult true only when the typed text equals
 * TConfigFile.Setup.Password. Cancel, or a third wrong entry, closes it with no result set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WinRecorderStore.Multilanguage;

namespace WinRecorderStore
{
    public partial class FPassword
    {
        TTranslate Translate = new TTranslate(true);
        /// <summary>
        /// Counts wrong entries. After the third one (Attempt reaches 3) the dialog closes.
        /// </summary>
        short Attempt;
        public FPassword()
        {
            InitializeComponent();
            Translate.CreateDataBinding(this, "Title", 244); 
        }

        private void TBPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {

        }

        private void BTOk_Click(object sender, RoutedEventArgs e)
        {
            if (this.TBPassword.Password == TConfigFile.Setup.Password)
            {
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                Console.Beep(300, 500);
                Attempt++;
                if (Attempt > 2)
                    this.Close();
            }
        }

        private void BTCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
