/*
 * A WPF panel that shows one tree item and sends Modbus commands for it through the shared
 * configuration's Modbus object. On load it binds the item to the grid and hides the status,
 * alarm, command and address controls unless the item is a network device; two multichannel models
 * also hide the main and sub ID fields. Deleting memory and loading defaults ask for a password
 * first when passwords are enabled. Item must be assigned before the control loads, or nothing is
 * bound.
 */
using System.Windows;
using System.Windows.Controls;

using WinRecorderStore.Modbus;

namespace WinRecorderStore
{
	/// <summary>
	/// Logica di interazione per UDevicePanelMain.xaml
	/// </summary>
	public partial class UDevicePanelMain : UserControl
	{
		public UDevicePanelMain()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			if (Item == null) return;

			GridMain.DataContext = Item;
			// Setting Text here raises TextChanged, which writes the same value back to Item.Text.
			TextBoxTextData.Text = Item.Text;

			if (Item.DeviceType != TTreViewItemType.Network)
			{
				BorderStatus.Visibility = Visibility.Collapsed;
				BorderAlarms.Visibility = Visibility.Collapsed;
				BorderCommands.Visibility = Visibility.Collapsed;
				TextBlockModbusAddress.Visibility = Visibility.Collapsed;
				TextBoxModbusAddressData.Visibility = Visibility.Collapsed;
			}
			else
			{
				LBAlarms.DataContext = Item;
				LBAlarms.Items.Refresh();

				// ModelID is cast to the enum; any other model keeps the ID fields visible.
				switch ((TModbusModels)Item.ModelID)
				{
					case TModbusModels.MultyChannel1_3_4:
					case TModbusModels.MultyChannel2_5_6:
						TextBlockMainID.Visibility = Visibility.Collapsed;
						TextBlockMainIDData.Visibility = Visibility.Collapsed;
						TextBlockSubID.Visibility = Visibility.Collapsed;
						TextBlockSubIDData.Visibility = Visibility.Collapsed;
						break;
				}
			}
		}

		public TTreeViewItem Item { get; set; }

        private void BtStart_Click(object sender, RoutedEventArgs e)
        {
			TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Start_Recording);
        }

        private void BtStop_Click(object sender, RoutedEventArgs e)
        {
			TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Stop_Recording);
        }

        private void BtResetAlarm_Click(object sender, RoutedEventArgs e)
        {
			TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Reset_Alarm);
        }

        private void BtDeleteMemory_Click(object sender, RoutedEventArgs e)
        {
			if(TConfigFile.Setup.EnablePassword)
			{
				FPassword passwordDlg = new FPassword();

				// ShowDialog returns a nullable bool, so only an explicit false cancels; a null
				// result still sends the command.
				if (passwordDlg.ShowDialog() == false) return;
			}
			TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Delete_Data_Memory);
        }

        private void BtLoadDefault_Click(object sender, RoutedEventArgs e)
        {
			if (TConfigFile.Setup.EnablePassword)
			{
				FPassword passwordDlg = new FPassword();

				if (passwordDlg.ShowDialog() == false) return;
			}

			TConfigFile.Setup.Modbus.SendCommand(Item, EModbusCommand.Load_Default_Params);
        }

        private void BtPartialDownload_Click(object sender, RoutedEventArgs e)
        {
			TConfigFile.Setup.Modbus.PartialDownloadRecord(Item);

			// The download is started first, then the tree selection moves to the networker node
			// before the modal download window opens.
			TTreeViewItem.NetworkerNode.IsSelected = true;

			FLGKDownload flgk = new FLGKDownload();

			flgk.ShowDialog();
        }

        private void BtTotalDownload_Click(object sender, RoutedEventArgs e)
        {
			TConfigFile.Setup.Modbus.TotalDownloadRecord(Item);

			TTreeViewItem.NetworkerNode.IsSelected = true;

			FLGKDownload flgk = new FLGKDownload();

			flgk.ShowDialog();
        }

        private void TextBoxTextData_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Copies the text to the item on every change, with no validation.
            Item.Text = TextBoxTextData.Text;
        }
    }
}
