/*
 * Provides the network panel, a WPF user control that shows and changes the connection state of
 * the Modbus link and lists the networked devices held in TTreeViewItem.NetworkerNode.Items. All
 * handlers share TConfigFile.Setup, which holds IsConnected, the Modbus object and the settings
 * saved by Save(). The image, translated text and background of the connection toggle are set in
 * four places (on load, on check, on uncheck and after plug and play), and these must stay in
 * step. Toolbar buttons send one Modbus command to every device that has a connection. Delete
 * writes a zip backup of the setup and database files before it removes the selected device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO.Ports;
using WinRecorderStore.Multilanguage;
using WinRecorderStore.Modbus;
using WinRecorderStore.Database;
using WinRecorderStore.Database.Devices;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32;

namespace WinRecorderStore
{
    /// <summary>
    /// Interaction logic for NetworkPanel.xaml
    /// </summary>
    public partial class NetworkPanel : UserControl
    {
        /// <summary>
        /// Acts as the binding source for the translated TXT properties, so bound texts follow the
        /// active language.
        /// </summary>
        TTranslate Translate = new TTranslate(true);
        
        public NetworkPanel()
        {
            InitializeComponent();

            // Bound in the constructor, so the download grid gets its DataContext even when Modbus
            // is null, unlike MainGrid below.
            GDDownload.DataContext = TConfigFile.Setup;
        }


        /// <summary>
        /// Initialize view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // With no Modbus object, MainGrid gets no DataContext and the port combo box stays
            // empty, but the connection display below is still set.
            if (TConfigFile.Setup.Modbus != null)
            {
                MainGrid.DataContext = TConfigFile.Setup;

                ComboBoxComPort.ItemsSource = TConfigFile.Setup.Modbus.COMPortList();              
            }

            if (!TConfigFile.Setup.IsConnected)
            {
                // Disconnected look: unplugged image, TXT282 text and a blue background. The text
                // is a binding rather than a fixed string, so it changes if the language changes.
                ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-disconnect.png", UriKind.Relative));

                TBConnection.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding()
                {
                    Path = new PropertyPath("TXT282"),
                    Source = Translate
                });


                // The same blue is set in Unchecked and after plug and play. The connected branch
                // below never sets a background.
                ToggleButtonConnected.Background = new SolidColorBrush(
                   Color.FromRgb(0, 105, 175));                
            }
            else
            {
                TBConnection.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding()
                {
                    Path = new PropertyPath("TXT327"),
                    Source = Translate
                });

                ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-connect.png", UriKind.Relative));
            }

            // The list shows the tree's own item objects, so changes made to those items appear in
            // both views.
            LBDevicesStatus.ItemsSource = TTreeViewItem.NetworkerNode.Items;
        }


        /// <summary>
        /// Conneted to port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleButtonConnected_Checked(object sender, RoutedEventArgs e)
        {
            // Only the display and IsConnected are changed here. This also runs when plug and play
            // sets IsChecked from code.
            TBConnection.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding()
            {
                Path = new PropertyPath("TXT327"),
                Source = Translate
            });

            ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-connect.png", UriKind.Relative));

            TConfigFile.Setup.IsConnected = true;            
        }


        /// <summary>
        /// Disconnect from port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleButtonConnected_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clears the live readings of every device so the list shows no stale values after
            // disconnecting. AlarmRelayState is set to 1, while every other field is set to 0.
            foreach (TTreeViewItem Item in TTreeViewItem.NetworkerNode.Items)
            {
                Item.AlarmsValue = 0;
                Item.DeviceStatus = 0;
                Item.Temperature1 = 0;
                Item.Temperature2 = 0;
                Item.Humidity = 0;
                Item.DoorOpenState = 0;
                Item.RecordingState = 0;
                Item.AlarmRelayState = 1;
                Item.PendingRecordingState = 0;
                Item.BatterySupplyState = 0;
            }

            ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-disconnect.png", UriKind.Relative));

            TBConnection.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding()
            {
                Path = new PropertyPath("TXT282"),
                Source = Translate
            });

            ToggleButtonConnected.Background = new SolidColorBrush(
                Color.FromRgb(0, 105, 175));

            // IsConnected is cleared only after every device value has been reset.
            TConfigFile.Setup.IsConnected = false;
        }


        /// <summary>
        /// Click to plug and play, search RS232 port
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPlugPlay_Click(object sender, RoutedEventArgs e)
        {
            // While the port is open no search runs: an info message is shown and the method
            // returns.
            if (TConfigFile.Setup.Modbus.COM.IsOpen)
            {
                WRSMessageBox.Show(EEventlog.Info, Translate.TXT158, Translate.TXT159, "WinRecorderStore");

                return;
            }
            // PlugAndPlay may change IsConnected. The toggle is then brought into line with it.
            TConfigFile.Setup.Modbus.PlugAndPlay();

            if (TConfigFile.Setup.IsConnected != ToggleButtonConnected.IsChecked)
            {
                // Setting IsChecked raises Checked or Unchecked, so those handlers also run. A
                // change to false therefore also clears every device value. IsChecked is a
                // nullable bool, so a null state also counts as different here.
                ToggleButtonConnected.IsChecked = TConfigFile.Setup.IsConnected;

                if (TConfigFile.Setup.IsConnected == false)
                {
                    // Repeats what the Unchecked handler already set.
                    ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-disconnect.png", UriKind.Relative));
                    ToggleButtonConnected.Background = new SolidColorBrush(Color.FromRgb(0, 105, 175));
                }
                else ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-connect.png", UriKind.Relative));
            }


        }


        /// <summary>
        /// Select Device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LBDevicesStatus_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with nothing selected does nothing. The wait cursor set here is not
            // reset in this method.
            if (LBDevicesStatus.SelectedIndex >= 0)
            {
                MyApplication.MYCursor = Cursors.Wait;

                TTreeViewItem SelectedNode = LBDevicesStatus.SelectedItem as TTreeViewItem;

                // Expands the parent node and selects the device in the tree, which links this
                // list to the tree view.
                SelectedNode.Parent.IsExpanded = true;
                SelectedNode.IsSelected = true;
            }
        }

        /// <summary>
        /// Save data when checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CB_Checked(object sender, RoutedEventArgs e)
        {
            // Every check writes the whole setup at once.
            TConfigFile.Setup.Save();
        }

        /// <summary>
        /// Save data when unchecked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CB_Unchecked(object sender, RoutedEventArgs e)
        {
            // Every uncheck writes the whole setup at once.
            TConfigFile.Setup.Save();
        }

        /// <summary>
        /// Save if change something on list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any change of selection in a bound combo box writes the whole setup at once.
            TConfigFile.Setup.Save();
        }

        private void BtSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Sets all seven weekday boxes. A box that was unchecked raises its Checked event.
            CBSunday.IsChecked = true;
            CBMonday.IsChecked = true;
            CBTuesday.IsChecked = true;
            CBWednesday.IsChecked = true;
            CBThursday.IsChecked = true;
            CBFriday.IsChecked = true;
            CBSaturday.IsChecked = true;
        }

        private void BtUnselectAll_Click(object sender, RoutedEventArgs e)
        {
            // Clears all seven weekday boxes. A box that was checked raises its Unchecked event.
            CBSunday.IsChecked = false;
            CBMonday.IsChecked = false;
            CBTuesday.IsChecked = false;
            CBWednesday.IsChecked = false;
            CBThursday.IsChecked = false;
            CBFriday.IsChecked = false;
            CBSaturday.IsChecked = false;
        }


        /// <summary>
        /// Command for start record in all devices
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtStart_Click(object sender, RoutedEventArgs e)
        {
            // Devices with status WithoutConnection are skipped. Every other device gets
            // Start_Recording, one after another, in list order.
            foreach (TTreeViewItem Item in TTreeViewItem.NetworkerNode.Items)
            {
                if (Item.DeviceStatus != EDeviceStatus.WithoutConnection) TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Start_Recording);
            }
        }

        /// <summary>
        /// Command for stop record in all devices
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtStop_Click(object sender, RoutedEventArgs e)
        {
            // Same filter and order as start, with Stop_Recording.
            foreach (TTreeViewItem Item in TTreeViewItem.NetworkerNode.Items)
            {
                if (Item.DeviceStatus != EDeviceStatus.WithoutConnection) TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Stop_Recording);
            }
        }

        /// <summary>
        /// Command for reset alarm on all devices
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtResetAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Same filter and order as start, with Reset_Alarm.
            foreach (TTreeViewItem Item in TTreeViewItem.NetworkerNode.Items)
            {
                if (Item.DeviceStatus != EDeviceStatus.WithoutConnection) TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Reset_Alarm);
            }
        }


        /// <summary>
        /// Command for partial download of recorded data on all devices,
        /// then show the download window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtPartialDownload_Click(object sender, RoutedEventArgs e)
        {
            foreach (TTreeViewItem Item in TTreeViewItem.NetworkerNode.Items)
            {
                // Requests a partial download from each connected device, in list order.
                if (Item.DeviceStatus != EDeviceStatus.WithoutConnection) TConfigFile.Setup.Modbus.PartialDownloadRecord(Item);
            }

            // The download window opens only after every request has been issued. ShowDialog
            // blocks until it closes.
            FLGKDownload F = new FLGKDownload();

            F.ShowDialog();
        }



        /// <summary>
        /// Button for delete device, after backup of database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDelete_Click(object sender, RoutedEventArgs e)
        {
            // Deleting needs a selected device, a Yes answer, the password when one is enabled,
            // and a chosen file name. Leaving any step returns with nothing changed.
            if (LBDevicesStatus.SelectedIndex != -1)
            {
                // The confirmation text comes from TXT322.
                if (MessageBox.Show(Translate.TXT322, "Win Recorder Store", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    string S;

                    if (TConfigFile.Setup.EnablePassword)
                    {
                        FPassword F1 = new FPassword();

                        // Only an explicit false result from the password dialog stops the delete.
                        if (F1.ShowDialog() == false) return;                        
                    }


                    SaveFileDialog dlg = new SaveFileDialog();

                    Translate.CreateDataBinding(dlg, "Title", 144);
                    

                    dlg.Filter = "Zip File (*.zip)|*.zip|All file (*.*)|*.*";
                    // Month and day are not zero-padded, so March 5 gives the year followed by
                    // "35".
                    dlg.FileName = String.Format("WRS_DB_BACKUP_{0}{1}{2}.zip", DateTime.Now.Year, DateTime.Now.Month,
                         DateTime.Now.Day);

                    if (dlg.ShowDialog() == true)
                    {
                        // S is reused in turn for the database folder path, the Setup.xml path and
                        // the device description.
                        S = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+ MyApplication.CommonFileFolder + "Database\\";

                        // If the Database folder does not exist, no backup is written, no
                        // device is deleted and the backup date is left as it was.
                        if (Directory.Exists(S))
                        {

                            // The using block disposes the zip before it is shared, so it is
                            // complete before any device data is deleted.
                            using (ZipStorer Z = ZipStorer.Create(dlg.FileName, "WinRecorderStoreBackup"))
                            {
                                S = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Setup.xml";

                                // Setup.xml is added only if it exists. Each file directly in the
                                // Database folder is stored flat under its file name, and
                                // subfolders are not included.
                                if (File.Exists(S)) Z.AddFile(ZipStorer.Compression.Deflate, S, Path.GetFileName(S), "");

                                foreach (string FileName in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Database\\"))
                                {
                                    Z.AddFile(ZipStorer.Compression.Deflate, FileName, Path.GetFileName(FileName), "");
                                }
                            }

                            MyApplication.SharedFile(dlg.FileName);

                            // The backup date is recorded once the zip has been written.
                            TConfigFile.Setup.LastBackupDate = System.DateTime.Now.ToString();
                            // Saves the setup so the new backup date is written to disk.
                            TConfigFile.Setup.Save();

                            TTreeViewItem Node = LBDevicesStatus.SelectedItem as TTreeViewItem;

                            // The description is read before the row is removed, so the final
                            // message can still name the deleted device.
                            S = Node.Description;

                            if (Node != null)
                            {
                                // The per-device data file is named after the device ID with a
                                // .dxz extension. It is deleted before the device row is removed,
                                // once the backup zip has been written and closed.
                                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Database\\" + Node.IDDevice.ToString() + ".dxz");
                                // Removes the device row from the in-memory table, then saves the
                                // device database.
                                DBDevice.DSApplication.DeviceTable.Rows.Remove(Node.Row);
                                DBDevice.Save();

                                // The node is queued in NetworkerNodeRemove rather than removed
                                // from Items here.
                                TTreeViewItem.NetworkerNodeRemove.Enqueue(Node);

                                // The confirmation message uses TXT323 and shows the saved
                                // description.
                                WRSMessageBox.Show(EEventlog.Info, Translate.TXT323, "Win Recorder Store", S);
                            }
                            
                        }
                    }
                }
            }
        }
    }
}
