/*
 * Drives the tracker panel: it shows and toggles the wireless connection state, lists the devices
 * under the truck node and deletes a selected device after a backup of the database. The
 * constructor picks the connection icon from the stored flag and binds the grids to the shared
 * setup and wireless objects, and the toggle handlers keep label, icon and stored flag in step.
 * Deleting asks for confirmation, an optional password and a zip location, and removes the device
 * file and row only after the zip has been written. TPassword is a plain serializable pair of an
 * enable flag and a password.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.IO;
using System.Windows.Threading;
using WinRecorderStore.Database;
using WinRecorderStore.Database.Devices;

namespace WinRecorderStore
{
    [Serializable]
    public class TPassword
    {
        public Boolean Enable { get; set; }
        public String Password { get; set; }
    }
    /// <summary>
    /// Interaction logic for UTrackerPanel.xaml
    /// </summary>
    public partial class UTrackerPanel : UserControl
    {
        /// <summary>
        /// Source object for the connection label, which is bound to its TXT327 or TXT282 property
        /// rather than given fixed text.
        /// </summary>
        WinRecorderStore.Multilanguage.TTranslate Translate = new Multilanguage.TTranslate(true);
        public UTrackerPanel()
        {
            InitializeComponent();
            if (!TConfigFile.Setup.WirelessIsConnected)
                ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-disconnect.png", UriKind.Relative));
            else
                ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-connect.png", UriKind.Relative));

            ComboBoxComPort.ItemsSource = TConfigFile.Setup.Modbus.COMPortList();

            GDMain.DataContext = TConfigFile.Setup;
            GDWirelessStatus.DataContext = TConfigFile.Setup.WModbus;
            LBDevicesStatus.ItemsSource = TTreeViewItem.TruckNode.Items;
        }

        private void btLGKFileImport_Click(object sender, RoutedEventArgs e)
        {
            LGKFileScan scan = new LGKFileScan();
            scan.ShowDialog();
        }

        private void btPlugPlay_Click(object sender, RoutedEventArgs e)
        {
            WinRecorderStore.Modbus.WirelessModbusPlugPlay pla = new Modbus.WirelessModbusPlugPlay();
            pla.ShowDialog();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void TBConnected_Checked(object sender, RoutedEventArgs e)
        {
            Binding Connected = new Binding();
            Connected.Path = new PropertyPath("TXT327");
            Connected.Source = Translate;
            TBConnection.SetBinding(TextBlock.TextProperty, Connected);

            ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-connect.png", UriKind.Relative));

            // Stored last, as in NetworkPanel: a port that fails to open unchecks the toggle, and
            // Unchecked then sets the label and icon back.
            TConfigFile.Setup.WirelessIsConnected = true;
        }
        private void TBConnected_Unchecked(object sender, RoutedEventArgs e)
        {
            // Here the flag is cleared first, the reverse of Checked, and then the icon, label and
            // toggle colour are reset.
            TConfigFile.Setup.WirelessIsConnected = false;
            ConnectionImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/RS232-disconnect.png", UriKind.Relative));

            Binding Connected = new Binding();
            Connected.Path = new PropertyPath("TXT282");
            Connected.Source = Translate;
            TBConnection.SetBinding(TextBlock.TextProperty, Connected);

            ToggleButtonConnected.Background = new SolidColorBrush(Color.FromRgb(0, 105, 175));
        }

        private void LBDevicesStatus_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (LBDevicesStatus.SelectedIndex >= 0)
            {
                // The wait cursor is not reset in this handler; the selection is made by expanding
                // the parent node and selecting the tree item.
                MyApplication.MYCursor = System.Windows.Input.Cursors.Wait;
                TTreeViewItem Item = LBDevicesStatus.SelectedItem as TTreeViewItem;
                Item.Parent.IsExpanded = true;
                Item.IsSelected = true;
            }
        }
        private void BtDelete_Click(object sender, RoutedEventArgs e)
        {
            if (LBDevicesStatus.SelectedIndex != -1)
            {
                // Nothing is deleted unless the user answers Yes, passes the optional password
                // step and confirms the save dialog.
                MessageBoxResult Resault = MessageBox.Show(Translate.TXT322, "Win Recorder Store", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (Resault == MessageBoxResult.Yes)
                {
                    if (TConfigFile.Setup.EnablePassword)
                    {
                        FPassword PW = new FPassword();
                        Boolean? PWRes = PW.ShowDialog();
                        // Only an explicit false cancels; a true or null dialog result lets the
                        // deletion go on.
                        if ((PWRes == false) && (PWRes != null))
                            return;
                    }

                    SaveFileDialog svF = new SaveFileDialog();
                    Translate.CreateDataBinding(svF, "Title", 144);
                    svF.Filter = "Zip File (*.zip)|*.zip|All file (*.*)|*.*";


                    // Month and day are not zero-padded, so month 3 and day 14 append "314" after
                    // the year.
                    svF.FileName = string.Format("WRS_DB_BACKUP_{0}{1}{2}.zip", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    Boolean? Res = svF.ShowDialog();
                    if ((Res == true) && (Res != null))
                    {
                        String SourceDBFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Database\\";

                        // With no Database folder, no backup is made and nothing is deleted.
                        if (Directory.Exists(SourceDBFileName) == true)
                        {
                            // The zip holds Setup.xml if it exists and every file directly inside
                            // the Database folder, each stored under its bare file name.
                            using (System.IO.Compression.ZipStorer zip = System.IO.Compression.ZipStorer.Create(svF.FileName, "WinRecorderStoreBackup"))
                            {
                                String SetupFilename = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Setup.xml";
                                if (File.Exists(SetupFilename) == true)
                                    zip.AddFile(System.IO.Compression.ZipStorer.Compression.Deflate, SetupFilename, System.IO.Path.GetFileName(SetupFilename), "");

                                //Backup File DB
                                foreach (String FileDB in Directory.GetFiles(SourceDBFileName))
                                    zip.AddFile(System.IO.Compression.ZipStorer.Compression.Deflate, FileDB, System.IO.Path.GetFileName(FileDB), "");
                            }
                            // Called after the using block, so the zip is closed before it is
                            // shared.
                            MyApplication.SharedFile(svF.FileName);

                            // The backup date is saved once the zip has been written.
                            TConfigFile.Setup.LastBackupDate = DateTime.Now.ToString();
                            TConfigFile.Setup.Save();
                            
                            TTreeViewItem Device = LBDevicesStatus.SelectedItem as TTreeViewItem;
                            // The description is read before the removal so the confirmation
                            // message can still show it.
                            String ItemDesc = Device.Description;
                            if (Device != null)
                            {
                                // The device file sits in the Database folder just backed up and
                                // is named from IDDevice with the .dxz extension.
                                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Database\\" + Device.IDDevice.ToString() + ".dxz");
                                // Saving DBDevice persists the row removal; the item is not taken
                                // out of the tree here but queued on TruckNodeRemove.
                                DBDevice.DSApplication.DeviceTable.Rows.Remove(Device.Row);
                                DBDevice.Save();

                                TTreeViewItem.TruckNodeRemove.Enqueue(Device);
                                WRSMessageBox.Show(EEventlog.Info, Translate.TXT323, "Win Recorder Store", ItemDesc);
                            }
                        }
                    }
                }
                // Runs even when the user cancelled at any step: the first remaining device is
                // reselected, or the delete button is disabled when the list is empty.
                if (TTreeViewItem.TruckNode.Items.Count > 0)
                    LBDevicesStatus.SelectedIndex = 0;
                else
                    BtDelete.IsEnabled = false;
            }
        }

        private void LBDevicesStatus_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The delete button is enabled exactly while a device is selected.
            if (LBDevicesStatus.SelectedIndex >= 0)
            {
                BtDelete.IsEnabled = true;
            }
            else
            {
                BtDelete.IsEnabled = false;
            }
        }
    }
}
