/*
 * Edits the password settings held in TConfigFile.Setup: loads them into the controls, keeps OK
 * disabled while the two password boxes differ, and on OK writes them back and saves; Cancel
 * closes without saving.
 */
using System.Windows;
using System.Windows.Controls;
using WinRecorderStore.Multilanguage;

namespace WinRecorderStore
{
  public partial class FPasswordManager : Window
  {
    TTranslate Translate = new TTranslate(true);

    public FPasswordManager()
    {
      InitializeComponent();
      Translate.CreateDataBinding(this, "Title", 250);

      CBEnable.IsChecked = TConfigFile.Setup.EnablePassword;
      TBPassword.Password = TConfigFile.Setup.Password;
      TBPasswordConfirm.Password = TConfigFile.Setup.Password;

      // Hooked up only after both boxes are filled, so loading doesn't fire the check.
      TBPassword.PasswordChanged += TBPassword_PasswordChanged;
      TBPasswordConfirm.PasswordChanged += TBPassword_PasswordChanged;
    }

    private void TBPassword_PasswordChanged(object sender, RoutedEventArgs e)
    {
      BTOk.IsEnabled = TBPassword.Password == TBPasswordConfirm.Password;
    }

    private void BTOk_Click(object sender, RoutedEventArgs e)
    {
      DialogResult = true;
      // IsChecked is nullable, so an indeterminate box counts as disabled.
      TConfigFile.Setup.EnablePassword = CBEnable.IsChecked == true;
      TConfigFile.Setup.Password = TBPassword.Password;
      TConfigFile.Setup.Save();
      Close();
    }

    private void BTCancel_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }
  }
}
