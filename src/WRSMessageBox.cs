using System;
using System.Windows;
using WinRecorderStore.Database;

namespace WinRecorderStore
{
    public static class WRSMessageBox
    {
        /// <summary>
        /// Logs the event, then shows the text on the UI thread, since the Modbus and import
        /// threads call this too.
        /// </summary>
        public static void Show(EEventlog Type, string Text, string Caption, string Source)
        {
            DBEventLog.Add(Type, Source, Text);
            MyApplication.NewEventLog = true;

            MessageBoxImage Icon = MessageBoxImage.Information;
            if (Type == EEventlog.Warning)
            {
                Icon = MessageBoxImage.Warning;
            }
            else if (Type == EEventlog.Error)
            {
                Icon = MessageBoxImage.Error;
            }

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MyApplication.IsEventLogFormActive = true;
                MessageBox.Show(Text, Caption, MessageBoxButton.OK, Icon);
                MyApplication.IsEventLogFormActive = false;
            }));
        }
    }
}
