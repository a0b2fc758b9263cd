/*
 * Lists the stand-alone devices and opens the dialog that scans for .LGK files. A double click on
 * a device selects its node in the tree and first expands the node's parent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WinRecorderStore
{
    /// <summary>
    /// Interaction logic for UStandAloneUSB.xaml
    /// </summary>
    public partial class UStandAloneUSB : UserControl
    {
        public UStandAloneUSB()
        {
            InitializeComponent();
            // The list shows the tree node's own collection, so devices added to the node appear
            // here too.
            LBDevicesStatus.ItemsSource = TTreeViewItem.StandAloneNode.Items;
        }

        private void btLGKFileImport_Click(object sender, RoutedEventArgs e)
        {
            // Stand-alone devices reach the program through the .LGK files on the USB drives.
            LGKFileScan scan = new LGKFileScan();
            scan.ShowDialog();
        }

        private void LBDevicesStatus_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // SelectedIndex is -1 when the double click hits no item.
            if (LBDevicesStatus.SelectedIndex >= 0)
            {
                MyApplication.MYCursor = Cursors.Wait;
                TTreeViewItem Item = LBDevicesStatus.SelectedItem as TTreeViewItem;
                // The parent is expanded before the item is selected.
                Item.Parent.IsExpanded = true;
                Item.IsSelected = true;
            }
        }
    }
}
