/*
 * Runs the main window of a WPF program that stores recorder devices in a tree and shows each
 * opened node in its own tab. The constructor sets paths, the optional logo, languages and
 * configuration, and fills the tree from the device table. It then starts a one-second timer. On
 * each tick the timer drains the static queues kept by TTreeViewItem and checks the weekly
 * download schedule. Tree and tab selection mirror each other through two handlers guarded by
 * LockSelect. An item's TabIndex records its tab position, and a negative value means it has no
 * tab, so the panel is built again on its next selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WinRecorderStore.Database;
using WinRecorderStore.Database.Devices;
using WinRecorderStore.Modbus;
using WinRecorderStore.Multilanguage;

namespace WinRecorderStore
{
	/// <summary>
	/// Logica di interazione per WinRecorderStoreForm.xaml
	/// </summary>
	public partial class WinRecorderStoreForm : Window
	{
		#region New variables

		private TTranslate Translate = new TTranslate();

		#endregion

		#region New events
		public WinRecorderStoreForm()
		{
			// Required to initialize variables
			InitializeComponent();

			MyApplication.MYCursor = Cursors.Arrow;

			// The path ends with a directory separator, so a file name can be appended directly.
			MyApplication.DatabasePath =
			  Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Database" + Path.DirectorySeparatorChar;

			TbLink.Text = MyApplication.TextLink;

			// The logo is replaced only when Custom\logo.png exists beside the executable;
			// otherwise ImageLogo keeps the source it already has.
			if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Custom" + Path.DirectorySeparatorChar + "logo.png"))
			{
				var appUri = new Uri(AppDomain.CurrentDomain.BaseDirectory + "Custom" + Path.DirectorySeparatorChar + "logo.png", UriKind.RelativeOrAbsolute);
				var bitmapImage = new BitmapImage(appUri);
				ImageLogo.Source = bitmapImage;
			}

			DBEventLog.Load();

			// The static root references are assigned before any AddDevice call below, and the
			// timer's removal and add queues act on these same nodes.
			TTreeViewItem.CanAddNewDevices = true;
			TTreeViewItem.ApplicationNode = ApplicationNode;
			TTreeViewItem.StandAloneNode = StandAloneNode;
			TTreeViewItem.TruckNode = TruckNode;
			TTreeViewItem.NetworkerNode = NetworkNode;

			// --- Load languages 
			TTranslate.LoadLanguages();

			// --- Add title to main window 

			Assembly assembly = Assembly.GetExecutingAssembly();
			AssemblyName assemblyName = assembly.GetName();
			Title = Title + " " + assemblyName.Version.ToString();

			//---Load setup
			new TConfigFile();
			// The new TConfigFile instance is discarded, so it is made only for its construction;
			// settings are then read through the static Setup.
			TConfigFile.Setup.Load();

			DBDevice.Load();

			// Each row of the loaded device table is handed to AddDevice.
			foreach (DataRow DR in DBDevice.DSApplication.DeviceTable.Rows)
			{
				TTreeViewItem.AddDevice(DR);
			}

			// One direct call fills the clock text and drains the queues before the first
			// one-second interval elapses.
			TimeApplication_Tick(null, null);

			//--- Fill list
			DispatcherTimer dTimer = new DispatcherTimer();
			// A DispatcherTimer raises Tick on the UI thread, so the handler may change controls
			// and tree items directly.
			dTimer.Interval = TimeSpan.FromSeconds(1);
			dTimer.Tick += TimeApplication_Tick;
			dTimer.Start();

			//---Load networks
			lock (NetworkNode)
			{
				// This runs after the device rows are added, so it registers every item under
				// NetworkNode at that point.
				foreach (TTreeViewItem Item in NetworkNode.Items)
				{
					TConfigFile.Setup.Modbus.DeviceList.Add(Item);
				}
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			MyApplication.ApplicationLoad = true;

			if (MyApplication.SS != null)
			{
				MyApplication.SS.Close();
			}
		}
		#endregion

		#region New methods
		private void TimeApplication_Tick(object sender, EventArgs e)
		{
			// Hour and minute are zero-padded to two digits, so 9 and 5 show as 09:05.
			tbTimeApplication.Text = String.Format("{0} {1:D2}:{2:D2}", DateTime.Now.ToLocalTime().ToLongDateString(), DateTime.Now.Hour, DateTime.Now.Minute);

			// The cursor is re-applied from MyApplication.MYCursor on every tick, so a change made
			// elsewhere shows within a second.
			Cursor = MyApplication.MYCursor;

			// The loop stops as soon as CanAddNewDevices turns false, and the remaining queued
			// rows wait for a later tick.
			if ((TTreeViewItem.NewDeviceList.Count > 0) && TTreeViewItem.CanAddNewDevices)
			{
				Cursor = Cursors.Wait;
				while ((TTreeViewItem.NewDeviceList.Count > 0) && TTreeViewItem.CanAddNewDevices)
				{
					TTreeViewItem.AddDevice(TTreeViewItem.NewDeviceList.Dequeue());
				}
				Cursor = Cursors.Arrow;
			}

			while (TTreeViewItem.StandAloneNodeRemove.Count > 0)
			{
				TTreeViewItem Item = TTreeViewItem.StandAloneNodeRemove.Dequeue();
				// Only an item whose tab sits after the first position has its tab looked up and
				// removed; the tree entry is removed in either case.
				if (Item.TabIndex > 0)
				{
					TabItem tmpTabItem = null;
					foreach (TabItem T in TabControlMain.Items)
					{
						if ((T != null) && (T.Tag.Equals(Item)))
						{
							tmpTabItem = T;
						}
					}
					if (tmpTabItem != null)
					{
						TabControlMain.Items.Remove(tmpTabItem);
						// The later tabs move down by one; their items' TabIndex follows.
						for (int I = 0; I < TabControlMain.Items.Count; I++)
						{
							((TTreeViewItem)((TabItem)TabControlMain.Items[I]).Tag).TabIndex = I;
						}
					}
				}
				TTreeViewItem.StandAloneNode.Items.Remove(Item);
			}

			while (TTreeViewItem.TruckNodeRemove.Count > 0)
			{
				TTreeViewItem.TruckNode.Items.Remove(TTreeViewItem.TruckNodeRemove.Dequeue());
			}

			while (TTreeViewItem.NetworkerNodeRemove.Count > 0)
			{
				TTreeViewItem.NetworkerNode.Items.Remove(TTreeViewItem.NetworkerNodeRemove.Dequeue());
			}

			// Network additions are applied after the removals in the same tick.
			while (TTreeViewItem.NetworkerNodeAdd.Count > 0)
			{
				TTreeViewItem.NetworkerNode.Items.Add(TTreeViewItem.NetworkerNodeAdd.Dequeue());
			}

			//--- Check if automatic download is needed
			if ((DateTime.Now.Hour == TConfigFile.Setup.Hour) && (DateTime.Now.Minute == TConfigFile.Setup.Minute))
			{
				if (NewDownload == false)
				{
					// The latch is set before AutomaticDownload because ShowDialog runs a nested
					// message loop in which ticks keep arriving. The latch is also set on days
					// whose flag is off.
					NewDownload = true;
					switch (DateTime.Now.DayOfWeek)
					{
						case DayOfWeek.Sunday:
							if (TConfigFile.Setup.Sunday)
							{
								AutomaticDownload();
							}
							break;

						case DayOfWeek.Monday:
							if (TConfigFile.Setup.Monday)
							{
								AutomaticDownload();
							}
							break;

						case DayOfWeek.Tuesday:
							if (TConfigFile.Setup.Tuesday)
							{
								AutomaticDownload();
							}
							break;

						case DayOfWeek.Wednesday:
							if (TConfigFile.Setup.Wednesday)
							{
								AutomaticDownload();
							}
							break;

						case DayOfWeek.Thursday:
							if (TConfigFile.Setup.Thursday)
							{
								AutomaticDownload();
							}
							break;

						case DayOfWeek.Friday:
							if (TConfigFile.Setup.Friday)
							{
								AutomaticDownload();
							}
							break;

						case DayOfWeek.Saturday:
							if (TConfigFile.Setup.Saturday)
							{
								AutomaticDownload();
							}
							break;
					}
				}
			}
			else
			{
				NewDownload = false;
			}
		}

		private void AutomaticDownload()
		{
			// Nothing happens when the network node has no children. Otherwise a partial download
			// is queued for each enabled item, the network node is selected, and the download
			// dialog is shown modally.
			if (NetworkNode.Items.Count > 0)
			{
				foreach (TTreeViewItem Item in NetworkNode.Items)
				{
					if (Item.DeviceEnable)
					{
						TConfigFile.Setup.Modbus.PartialDownloadRecord(Item);
					}
				}

				TTreeViewItem.NetworkerNode.IsSelected = true;
				FLGKDownload F = new FLGKDownload();
				F.ShowDialog();
			}
		}

		/// <summary>
		/// NewDownload latches the automatic download for the current scheduled minute.
		/// </summary>
		private bool NewDownload = false;
		/// <summary>
		/// LockSelect stops the two selection handlers from re-entering each other, since each one
		/// changes the other control's selection.
		/// </summary>
		private bool LockSelect = false;

		private void TabControlMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// SelectedIndex is -1 while no tab is selected, and then there is no item to sync.
			if (TabControlMain.SelectedIndex == -1) { return; }
			if (LockSelect) { return; }

			LockSelect = true;

			TabItem tmpTabItem = TabControlMain.SelectedItem as TabItem;
			TTreeViewItem Item = tmpTabItem.Tag as TTreeViewItem;
			Item.IsSelected = true;

			LockSelect = false;

		}

		/// <summary>
		/// Each of the four root nodes gets its panel and tab on first selection. Any other item of
		/// a type other than System has its data views refreshed before a DevicePanel is built from
		/// it. The matching tab is then selected.
		/// </summary>
		private void TVMain_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			if (LockSelect) { return; }

			LockSelect = true;

			if (TVMain.SelectedItem.Equals(ApplicationNode))
			{
				if (ApplicationNode.TabIndex < 0)
				{
					ApplicationNode.MyPanel = new ApplicationPanel();
					DrawMainItems(ApplicationNode);
				}
				TabControlMain.SelectedIndex = ApplicationNode.TabIndex;
			}
			else if (TVMain.SelectedItem.Equals(StandAloneNode))
			{
				if (StandAloneNode.TabIndex < 0)
				{
					StandAloneNode.MyPanel = new UStandAloneUSB();
					DrawMainItems(StandAloneNode);
				}
				TabControlMain.SelectedIndex = StandAloneNode.TabIndex;
			}
			else if (TVMain.SelectedItem.Equals(TruckNode))
			{
				if (TruckNode.TabIndex < 0)
				{
					TruckNode.MyPanel = new UTrackerPanel();
					DrawMainItems(TruckNode);
				}
				TabControlMain.SelectedIndex = TruckNode.TabIndex;
			}
			else if (TVMain.SelectedItem.Equals(NetworkNode))
			{
				if (NetworkNode.TabIndex < 0)
				{
					NetworkNode.MyPanel = new NetworkPanel();
					DrawMainItems(NetworkNode);
				}
				TabControlMain.SelectedIndex = NetworkNode.TabIndex;
			}
			else
			{
				// An item of type System gets no tab and leaves the tab selection unchanged.
				if (((TTreeViewItem)TVMain.SelectedItem).DeviceType != TTreViewItemType.System)
				{
					TTreeViewItem tmpItem = (TTreeViewItem)TVMain.SelectedItem;
					if (tmpItem.TabIndex < 0)
					{
						// MYCursor stays AppStarting after this handler, and the tick re-applies
						// it until MYCursor is changed again.
						MyApplication.MYCursor = Cursors.AppStarting;
						Cursor = Cursors.AppStarting;

						tmpItem.NeedToRefresh = true;
						tmpItem.RefreshDataViews();

						tmpItem.MyPanel = new DevicePanel(tmpItem);
						DrawMainItems(tmpItem);
					}
					TabControlMain.SelectedIndex = tmpItem.TabIndex;
				}
			}
			LockSelect = false;
		}

		/// <summary>
		/// Builds a tab whose header holds a 32x32 icon and a text bound to the item's Description,
		/// with the item's panel as content and the item in Tag.
		/// </summary>
		private void DrawMainItems(TTreeViewItem Item)
		{
			TabItem tmpTabItem = new TabItem();

			WrapPanel tmpWrapPanelHeder = new WrapPanel();

			Image tmpIconHead = new Image();
			tmpIconHead.Source = Item.Icon;
			tmpIconHead.Height = 32;
			tmpIconHead.Width = 32;
			tmpIconHead.VerticalAlignment = VerticalAlignment.Center;
			tmpWrapPanelHeder.Children.Add(tmpIconHead);

			TextBlock tbHeader = new TextBlock();
			tbHeader.VerticalAlignment = VerticalAlignment.Center;
			tbHeader.Margin = new Thickness(5, 0, 0, 0);
			Binding tmpBTBHeader = new Binding();
			tmpBTBHeader.Path = new PropertyPath("Description");
			tmpBTBHeader.Source = Item;
			tbHeader.SetBinding(TextBlock.TextProperty, tmpBTBHeader);
			tmpWrapPanelHeder.Children.Add(tbHeader);

			tmpTabItem.Header = tmpWrapPanelHeder;

			tmpTabItem.Content = Item.MyPanel;

			// TabIndex is the count before Add, which is the index the new tab receives; with two
			// tabs open, it is 2.
			Item.TabIndex = TabControlMain.Items.Count;
			tmpTabItem.Tag = Item;

			// A close icon is added only for tabs after the first, so the first tab opened can't
			// be closed here.
			if (Item.TabIndex > 0)
			{
				Image tmpPanelImage = new Image();
				tmpPanelImage.Height = 16;
				tmpPanelImage.Width = 16;
				tmpPanelImage.Margin = new Thickness(5.0, 0, 0, 0);
				tmpPanelImage.Source = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/Delete-icon.png", UriKind.Relative));
				tmpPanelImage.MouseDown += CloseImage_MouseDown;

				tmpWrapPanelHeder.Children.Add(tmpPanelImage);
			}

			TabControlMain.Items.Add(tmpTabItem);
		}

		/// <summary>
		/// Walks Image, WrapPanel, TabItem through Parent, which matches the header layout built in
		/// DrawMainItems. It removes the tab, renumbers the remaining items and resets the closed
		/// item.
		/// </summary>
		private void CloseImage_MouseDown(object sender, MouseButtonEventArgs e)
		{
			Image tmpPanelImage = sender as Image;
			WrapPanel tmpWrapPanel = tmpPanelImage.Parent as WrapPanel;
			TabItem tmpTabItem = tmpWrapPanel.Parent as TabItem;
			TTreeViewItem Item = tmpTabItem.Tag as TTreeViewItem;

			TabControlMain.Items.Remove(tmpTabItem);
			// The later tabs move down by one; their items' TabIndex follows.
			for (int I = 0; I < TabControlMain.Items.Count; I++)
			{
				((TTreeViewItem)((TabItem)TabControlMain.Items[I]).Tag).TabIndex = I;
			}
			// With -1, the next tree selection of this item builds a fresh panel and tab.
			Item.TabIndex = -1;
			GC.SuppressFinalize(Item.MyPanel);
			Item.MyPanel = null;

			if (Item.DVAlarms != null)
			{
				Item.DVAlarms.Clear();
			}
			if (Item.DVLimits != null)
			{
				Item.DVLimits.Clear();
			}
			if (Item.DVMeasures != null)
			{
				Item.DVMeasures.Clear();
			}
			if (Item.DVParams != null)
			{
				Item.DVParams.Clear();
			}
			if (Item.DVReport != null)
			{
				Item.DVReport.Clear();
			}
			// The flags are raised and Start and Stop reset to the widest DateTime range, so a
			// reopened tab starts from a fresh state.
			Item.NeedToRefresh = true;
			Item.UpdateChart = true;
			Item.Start = DateTime.MinValue;
			Item.Stop = DateTime.MaxValue;

			//--- Clean memory
			GC.Collect();
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			// Each port's status method is called only while that port is open, and the shutdown
			// flag is set afterwards.
			if (TConfigFile.Setup.Modbus.COM.IsOpen)
			{
				TConfigFile.Setup.Modbus.COMPortStatus();
			}

			if (TConfigFile.Setup.WModbus.WCOM.IsOpen)
			{
				TConfigFile.Setup.WModbus.WCOMPortStatus();
			}

			MyApplication.ApplicationShutDown = true;
		}

		private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// Starts the executable named here with MyApplication.Link as its argument.
			Process tmpPrc = new Process();
			tmpPrc.StartInfo.FileName = "iexplore.exe";
			tmpPrc.StartInfo.Arguments = MyApplication.Link;
			tmpPrc.Start();
		}
		#endregion

		private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// F1 opens the Help folder under the common application data folder in Explorer, using
			// the /e switch.
			if (e.Key == Key.F1)
			{
				Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\EXPLORER.EXE",
				  "/e," + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Help\\");
			}
		}

		private void Image_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Clicking this image opens the same Help folder as F1.
			Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\EXPLORER.EXE",
			  "/e," + Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Help\\");
		}
	}
}
