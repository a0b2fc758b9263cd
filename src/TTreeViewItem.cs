/*
 * Models one node of a device tree as a WPF binding source: a database row for a recorder, its
 * child nodes, live readings, alarm and parameter lists, and an archive time window from which
 * record lists are built. Static AddDevice builds a node from a device row, picks a branch from
 * the Type column, fills alarms and parameters for networked models, reads archive files to set
 * the archive bounds, then calls RefreshDataViews. The static branch nodes must be assigned before
 * AddDevice runs, and the static queues are shared by all instances. Start and Stop stay clamped
 * inside MinArchive..MaxArchive, and changing either sets NeedToRefresh. RefreshDataViews rebuilds
 * the lists only while that flag is set.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using WinRecorderStore.Database.Devices;
using WinRecorderStore.Multilanguage;
using WinRecorderStore.Database;
using System.Data;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;




namespace WinRecorderStore
{
	/// <summary>
	/// Serves both as a tree node, whose children in Items are enumerated through IEnumerable, and
	/// as a binding source through INotifyPropertyChanged; Text is its only dependency property.
	/// </summary>
	public sealed class TTreeViewItem : FrameworkElement, IEnumerable, INotifyPropertyChanged
	{
        #region ===== PROPERTIES =====

        /// <summary>
        /// Shared by all nodes; the DeviceStatus setter reads TXT328 from it for the message shown
        /// when a node leaves OFFLine.
        /// </summary>
        private static Multilanguage.TTranslate Translate = new Multilanguage.TTranslate(true);
        
        /// <summary>
        /// Static, so every node sees the same queue. The constructor creates this queue and the
        /// ones below only while they are still null, so the first node built creates them and
        /// later nodes reuse them.
        /// </summary>
        public static Queue<DataRow> NewDeviceList { get; set; }
        public static Boolean CanAddNewDevices { get; set; }

        /// <summary>
        /// Branch roots. AddDevice adds new nodes straight into NetworkerNode, TruckNode or
        /// StandAloneNode, so these must be assigned before the first AddDevice call or it throws
        /// NullReferenceException.
        /// </summary>
        public static TTreeViewItem ApplicationNode { get; set; }
        public static TTreeViewItem StandAloneNode { get; set; }
        public static TTreeViewItem TruckNode { get; set; }
        public static TTreeViewItem NetworkerNode { get; set; }
        /// <summary>
        /// Pending add and remove queues, one pair per branch, created by the constructor and
        /// shared across all nodes.
        /// </summary>
        public static Queue<TTreeViewItem> StandAloneNodeAdd { get; set; }
        public static Queue<TTreeViewItem> TruckNodeAdd { get; set; }
        public static Queue<TTreeViewItem> NetworkerNodeAdd { get; set; }
        public static Queue<TTreeViewItem> StandAloneNodeRemove { get; set; }
        public static Queue<TTreeViewItem> TruckNodeRemove { get; set; }
        public static Queue<TTreeViewItem> NetworkerNodeRemove { get; set; }

         #endregion

        

       #region ===== PROPERTIES =====



        public UIElement MyPanel { get; set; }

        public int TabIndex { get; set; }

        #endregion

       #region ===== CONSTRUCTOR =====

        public TTreeViewItem()
        {
            if (NewDeviceList == null)
            {
                NewDeviceList = new Queue<DataRow>();
            };
            if (StandAloneNodeAdd == null)
            {
                StandAloneNodeAdd = new Queue<TTreeViewItem>();
            };
            if (TruckNodeAdd == null)
            {
                TruckNodeAdd = new Queue<TTreeViewItem>();
            };
            if (NetworkerNodeAdd == null)
            {
                NetworkerNodeAdd = new Queue<TTreeViewItem>();
            };
            if (StandAloneNodeRemove == null)
            {
                StandAloneNodeRemove = new Queue<TTreeViewItem>();
            };
            if (TruckNodeRemove == null)
            {
                TruckNodeRemove = new Queue<TTreeViewItem>();
            };
            if (NetworkerNodeRemove == null)
            {
                NetworkerNodeRemove = new Queue<TTreeViewItem>();
            };
            // Items is created here and hooked up, so every node added to it gets its Parent set
            // to this node.
            Items = new ObservableCollection<TTreeViewItem>();
            Items.CollectionChanged += Items_CollectionChanged;

            // These assignments run through the setters and raise PropertyChanged, but no handler
            // can be attached yet, so nothing observes them.
            ModbusAddress = 0;
            HeightIcon = 40;
            WidthIcon = 40;
            // The placeholder texts stay visible until AddDevice overwrites them from the row.
            Main_ID = "Main ID??"; Sub_ID = "Sub ID??"; Firmware = "??.????.?";

            AlarmsList = new ObservableCollection<TListboxItemAlarm>();
            AlarmsList.CollectionChanged += AlarmsList_CollectionChanged;
            ParamsList = new List<TListViewParam>();

            // The order matters. MaxArchive is assigned before Stop because the Stop setter clamps
            // to _maxarchive, which still holds DateTime.MinValue at this point; assigning Stop
            // first would store MinValue. The block ends with the full window MinValue..MaxValue.
            MaxArchive = DateTime.MaxValue;
            Stop = DateTime.MaxValue;
            // _LastStart and _LastStop are written directly because they have no setters;
            // RefreshDataViews overwrites them with the window it applied.
            _LastStart = DateTime.MaxValue;
            MinArchive = DateTime.MinValue;
            Start = DateTime.MinValue;
            _LastStop = DateTime.MinValue;
            DeviceStatus = 0;
            AlarmRelayState = 1;
            // OffLineTime is reset after DeviceStatus is assigned, so any stamp that setter made
            // is cleared.
            OffLineTime = DateTime.MinValue;

            T1Chart = true;
            T1LimitChart = true;
            T2Chart = true;
            T2LimitChart = true;
            HrChart = true;
            HrLimitChart = true;

            this.TabIndex = -1;
        }

        /// <summary>
        /// Only Add actions are handled. A node that is removed, replaced or cleared from Items
        /// keeps its old Parent. This Parent is the property declared below, not WPF's logical-tree
        /// parent.
        /// </summary>
        void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
                foreach (TTreeViewItem item in e.NewItems)
                    item.Parent = this;
        }

        void AlarmsList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        #endregion

        #region ===== FOR INotifyPropertyChanged =====

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for one name. Names such as Description, DeviceEnable and Probe2
        /// are raised from other setters because those getters are computed from the field being
        /// changed.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion 

        #region ===== CLASS ITEM PROPERTIES =====
        #region =====        CLASS PROPERTIES        =====

        /// <summary>
        /// Unboxes the row's IDDevice cell, so that cell must hold a Guid. Without a Row it returns
        /// Guid.Empty.
        /// </summary>
        public Guid IDDevice
        {
            get
            {
                if (Row != null)
                    return (Guid)Row["IDDevice"];
                else
                    return Guid.Empty;
            }
        }

        #region Dependency Property
        /// <summary>
        /// Registered with OnTextChanged, so a value set through SetValue, including one set by a
        /// binding, is pushed back into the row.
        /// </summary>
        public static DependencyProperty TextProperty =
                    DependencyProperty.Register("Text", typeof(string), typeof(TTreeViewItem),
                        new PropertyMetadata(OnTextChanged));

        /// <summary>
        /// With a Row, the getter reads the row's Description, so the dependency value only matters
        /// for nodes without a row. The setter raises Description because that computed text embeds
        /// Text.
        /// </summary>
        public string Text
        {
            set
            {
                SetValue(TextProperty, value);
                NotifyPropertyChanged("Description");
            }
            get
            {
                if (Row != null)
                    return Row["Description"].ToString();
                else
                    return (string)GetValue(TextProperty);
            }
        }
        /// <summary>
        /// Runs only when the dependency value actually changes. It copies the new value into the
        /// row's Description column, saves through DBDevice.Save and raises Description. Nodes
        /// without a Row keep the value only in the dependency property.
        /// </summary>
        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ob = (TTreeViewItem)d;
            if (ob.Row != null)
            {
                if (ob.Row["Description"] != e.NewValue)
                {
                    ob.Row["Description"] = e.NewValue;
                    DBDevice.Save();
                    ob.NotifyPropertyChanged("Description");
                }
            }

        }
        private static bool TextValidateCallback(object value)
        {
            DBDevice.Save();
            return true;
        }
        #endregion Dependency Property

        /// <summary>
        /// The device row this node wraps. IDDevice and Text read from it, and RefreshDataViews
        /// reads TotalRecords from it once Records is set.
        /// </summary>
        public DataRow Row { get; set; }

        /// <summary>
        /// Tree-model parent, filled in by Items_CollectionChanged. Declared here, it hides
        /// FrameworkElement.Parent when accessed through a TTreeViewItem reference.
        /// </summary>
        public TTreeViewItem Parent { get; set; }

        private bool _IsExpended;
        /// <summary>
        /// Raises IsExpanded on every assignment, even when the value has not changed.
        /// </summary>
        public Boolean IsExpanded
        {
            set
            {

                _IsExpended = value;
                NotifyPropertyChanged("IsExpanded");
            }

            get
            {
                return _IsExpended;
            }
        }

        private bool _IsSelected;
        public Boolean IsSelected
        {
            set
            {
                _IsSelected = value;
                NotifyPropertyChanged("IsSelected");
            }

            get
            {
                return _IsSelected;
            }
        }

        /// <summary>
        /// Chooses the Description format and records which branch AddDevice placed the node in.
        /// </summary>
        public TTreViewItemType DeviceType { get; set; }

        public ObservableCollection<TTreeViewItem> Items { get; set; }

        public ImageSource Icon { get; set; }
        public double HeightIcon { get; set; }
        public double WidthIcon { get; set; }

        private byte _ModbusAddress;
        /// <summary>
        /// Clamped to 0..32 before it is stored, so 40 becomes 32. Raises Description because
        /// network nodes show the address there.
        /// </summary>
        public byte ModbusAddress
        {
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 32)
                {
                    value = 32;
                }
                _ModbusAddress = value;
                NotifyPropertyChanged("Description");
            }

            get
            {
                return _ModbusAddress;
            }
        }

        private String _Model;
        /// <summary>
        /// Raises Description because StandAlone and Truck nodes prefix their text with the model.
        /// </summary>
        public String Model
        {
            set
            {
                _Model = value;
                NotifyPropertyChanged("Description");
            }

            get
            {
                return _Model;
            }
        }

        public UInt16 ModelID { get; set; }

        /// <summary>
        /// System nodes show Text alone, StandAlone and Truck show "Model: Text", and every other
        /// type, including Network, shows the address padded to two digits. For example, address 5
        /// with text Cold room gives "NET05: Cold room".
        /// </summary>
        public String Description
        {
            get
            {
                switch (DeviceType)
                {
                    case TTreViewItemType.System:
                        return Text;
                    case TTreViewItemType.StandAlone:
                    case TTreViewItemType.Truck:
                        return String.Format("{0}: {1}", Model, Text);
                    default:
                        return String.Format("NET{0:D2}: {1}", ModbusAddress, Text);
                }
            }
        }

        public string Main_ID { get; set; }
        public string Sub_ID { get; set; }
        public string Firmware { get; set; }

        private DateTime _maxarchive;
        /// <summary>
        /// Sets the upper bound. When the current Stop lies after the new bound, it pulls _stop
        /// down directly and bypasses the Stop setter, so this path neither sets NeedToRefresh nor
        /// raises Stop.
        /// </summary>
        public DateTime MaxArchive
        {
            set
            {
                _maxarchive = value;
                if (value < Stop)
                {
                    _stop = value;
                }
            }
            get { return _maxarchive; }
        }

        private DateTime _stop;
        /// <summary>
        /// Marks the node for refresh and clamps the value to MaxArchive. If Start would then lie
        /// after Stop, it moves Start to Stop through Start's own setter. With archive 08:00..12:00
        /// and Start at 11:00, setting Stop to 13:00 stores 12:00; setting it to 10:00 stores 10:00
        /// and moves Start to 10:00.
        /// </summary>
        public DateTime Stop
        {
            set
            {
                NeedToRefresh = true;
                if (value > _maxarchive)
                {
                    value = _maxarchive;
                }
                _stop = value;

                if (Start > _stop)
                {
                    Start = _stop;
                }
                NotifyPropertyChanged("Stop");
            }
            get { return _stop; }
        }

        private DateTime _minarchive;
        /// <summary>
        /// Sets the lower bound. When Start lies before it, it raises _start directly, without the
        /// Start setter's refresh flag or notification.
        /// </summary>
        public DateTime MinArchive
        {
            set
            {
                _minarchive = value;
                if (Start < _minarchive)
                {
                    _start = _minarchive;
                }
            }
            get { return _minarchive; }
        }

        private DateTime _start;
        /// <summary>
        /// Mirror of Stop: marks refresh, clamps up to MinArchive and, if needed, pushes Stop up to
        /// Start. With archive 08:00..12:00, setting Start to 12:30 stores 12:30, Stop is then set
        /// to 12:30 and clamped to 12:00, and Stop's own check pulls Start back to 12:00.
        /// </summary>
        public DateTime Start
        {
            set
            {
                NeedToRefresh = true;
                if (value < _minarchive)
                {
                    value = _minarchive;
                }
                _start = value;

                if (Stop < Start)
                {
                    Stop = Start;
                }

                NotifyPropertyChanged("Start");
            }
            get { return _start; }
        }
        #region Siblings
        /// <summary>
        /// Hands TTreeViewItemEnum an array copied from Items at call time, so later changes to
        /// Items do not change that array.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new TTreeViewItemEnum(Items.ToArray<TTreeViewItem>());
        }
        #endregion

        #region ===== Class TListboxItemAlarm - alarms list =====

        /// <summary>
        /// Filled by AddNetworkAlarms; AlarmsValue decodes its bits against each entry's
        /// BitPosition.
        /// </summary>
        public ObservableCollection<TListboxItemAlarm> AlarmsList { get; set; }

        #endregion
        
        #region ===== Class TListViewParam - parameters list =====

        /// <summary>
        /// Filled by AddNetworkParams for networked models; other nodes keep it empty.
        /// </summary>
        public List<TListViewParam> ParamsList { get; set; }

        #endregion

        #region fileds for current device

        private DateTime _Date;
        public DateTime Date
        {
            set
            {
                _Date = value;
                NotifyPropertyChanged("Date");
            }
            get { return _Date; }
        }

        private int _DeviceStatus;
        /// <summary>
        /// OFFLine is the status that disables the node. Leaving it shows an info message, and
        /// every assignment of OFFLine stamps OffLineTime with the current time, even when the
        /// status was already OFFLine.
        /// </summary>
        public int DeviceStatus
        {
            set
            {
                if (_DeviceStatus == EDeviceStatus.OFFLine && value != EDeviceStatus.OFFLine)
                {
                    WRSMessageBox.Show(EEventlog.Info, Translate.TXT328, Description, Description);
                }

                _DeviceStatus = value;

                if (_DeviceStatus == EDeviceStatus.OFFLine)
                {
                    OffLineTime = DateTime.Now;
                } 
                // DeviceEnable is raised too because its getter depends on this status.
                NotifyPropertyChanged("DeviceStatus");
                NotifyPropertyChanged("DeviceEnable");
            }
            get { return _DeviceStatus; }
        }

        public DateTime OffLineTime { get; set; }

        private bool _WaitingProcessRequests;
        /// <summary>
        /// Raises DeviceEnable because waiting requests disable the node.
        /// </summary>
        public Boolean WaitingProcessRequests
        {
            set
            {
                _WaitingProcessRequests = value;
                NotifyPropertyChanged("DeviceEnable");
            }

            get
            {
                return _WaitingProcessRequests;
            }
        }
        public Boolean DeviceEnable
        {
            set { }

            // The node is enabled only when the status is not OFFLine and no requests are waiting.
            get { return _DeviceStatus != EDeviceStatus.OFFLine && !WaitingProcessRequests; }
        }

        private byte _DoorOpenState;
        public byte DoorOpenState
        {
            set
            {
                _DoorOpenState = value;
                NotifyPropertyChanged("DoorOpenState");
            }
            get { return _DoorOpenState; }
        }

        private Byte _RecordingState;
        public Byte RecordingState
        {
            set
            {
                _RecordingState = value;
                NotifyPropertyChanged("RecordingState");
            }
            get { return _RecordingState; }
        }

        private Byte _AlarmRelayState;
        public Byte AlarmRelayState
        {
            set
            {
                _AlarmRelayState = value;
                NotifyPropertyChanged("AlarmRelayState");
            }
            get { return _AlarmRelayState; }
        }

        private Byte _BatterySupplyState;
        public Byte BatterySupplyState
        {
            set
            {
                _BatterySupplyState = value;
                NotifyPropertyChanged("BatterySupplyState");
            }
            get { return _BatterySupplyState; }
        }

        private Byte _PendingRecordingState;
        public Byte PendingRecordingState
        {
            set
            {
                _PendingRecordingState = value;
                NotifyPropertyChanged("PendingRecordingState");
            }
            get { return _PendingRecordingState; }
        }

        private Int32 _Temperature1;
        /// <summary>
        /// Raw value in tenths. The setter raises the formatted text and Probe1, both derived from
        /// it.
        /// </summary>
        public Int32 Temperature1
        {

            set
            {
                _Temperature1 = value;
                NotifyPropertyChanged("Temperature1Value");
                NotifyPropertyChanged("Probe1");
            }

            get
            {
                return _Temperature1;
            }
        }

        /// <summary>
        /// Divides by 10 and keeps one decimal with at least one integer digit: 253 gives 25.3, 5
        /// gives 0.5 and -12 gives -1.2. The current culture's decimal separator is used.
        /// </summary>
        public string Temperature1Value
        {
            set
            {
            }

            get
            {
                return (Temperature1 / 10.0).ToString("#0.0");
            }
        }

        private Int32 _Temperature2;
        /// <summary>
        /// Also raises Probe2, which shows T2 when ShowT2 is set.
        /// </summary>
        public Int32 Temperature2
        {
            set
            {
                _Temperature2 = value;
                NotifyPropertyChanged("Temperature2Value");
                NotifyPropertyChanged("Probe2");
            }

            get
            {
                return _Temperature2;
            }
        }

        public string Temperature2Value
        {
            set
            {
            }

            get
            {
                return (Temperature2 / 10.0).ToString("#0.0");
            }
        }

        private Int32 _Humidity;
        /// <summary>
        /// Also raises Probe2, because Probe2 shows humidity when ShowT2 is off and ShowHr is on.
        /// </summary>
        public Int32 Humidity
        {
            set
            {
                _Humidity = value;
                NotifyPropertyChanged("HumidityValue");
                NotifyPropertyChanged("Probe2");
            }

            get
            {
                return _Humidity;
            }
        }

        public string HumidityValue
        {
            set
            {
            }

            get
            {
                return (Humidity / 10.0).ToString("#0.0");
            }
        }

        /// <summary>
        /// Appends the temperature unit from TConfigFile.Setup.TeUM, which is read on each get, so
        /// a change of unit appears on the next Probe1 notification.
        /// </summary>
        public String Probe1
        {
            get
            {
                return String.Format("{0} {1}", Temperature1Value, TConfigFile.Setup.TeUM);
            }
        }

        /// <summary>
        /// T2 wins when both flags are set, as for Truck and StandAlone nodes. Humidity, with a
        /// fixed Hr% unit, shows only when ShowHr is set without ShowT2. With neither flag the text
        /// is ---.
        /// </summary>
        public String Probe2
        {
            get
            {
                if (ShowT2)
                {
                    return String.Format("{0} {1}", Temperature2Value, TConfigFile.Setup.TeUM);
                }
                else if (ShowHr)
                {
                    return String.Format("{0} {1}", HumidityValue, "Hr%");
                }
                return "---";
            }
        }

        public String TeUM
        {
            get
            {
                return TConfigFile.Setup.TeUM;
            }
        }


        private Boolean _T1Chart;
        public Boolean T1Chart
        {
            set
            {
                _T1Chart = value;
            }
            get
            {
                return _T1Chart;
            }
        }

        /// <summary>
        /// These chart flags raise no change notification; the constructor sets them all to true.
        /// </summary>
        public Boolean T1LimitChart
        {
            set;
            get;
        }

        public Boolean T2Chart
        {
            set;
            get;
        }

        public Boolean T2LimitChart
        {
            set;
            get;
        }

        public Boolean HrChart
        {
            set;
            get;
        }

        public Boolean HrLimitChart
        {
            set;
            get;
        }


        private int _AlarmsValue;
        /// <summary>
        /// Stores the raw alarm word and sets DeviceStatus to 1 when any bit is set, 0 otherwise.
        /// It then updates the status of each AlarmsList entry and rebuilds AlarmsLabel.
        /// </summary>
        public int AlarmsValue
        {
            set
            {
                _AlarmsValue = value;

                DeviceStatus = Convert.ToInt32(value != 0x00);
                StringBuilder AL = new StringBuilder();

                int mask;

                foreach (var i in AlarmsList)
                {
                    // The mask is 2 to the power of BitPosition. With value 0x05 and entries at
                    // bits 0, 1 and 2, the statuses become 1, 0 and 1, and the label holds the
                    // labels of bits 0 and 2, each followed by a space. A bit with no entry still
                    // counts toward DeviceStatus but appears nowhere in the list.
                    mask = Convert.ToInt32(Math.Pow(2, i.BitPosition));
                    i.Status = Convert.ToByte((value & mask) == mask);
                    if (i.Status == 0x01)
                    {
                        AL.Append(String.Format("{0} ", i.Label));
                    }
                }
                AlarmsLabel = AL.ToString();
            }
            get { return _AlarmsValue; }
        }

        private String _AlarmsLabel;
        public String AlarmsLabel
        {
            set
            {
                _AlarmsLabel = value;
                NotifyPropertyChanged("AlarmsLabel");
            }
            get { return _AlarmsLabel; }
        }

        #endregion


        #region ===== CURRENT DISPLAYED ARCHIVE =====

        /// <summary>
        /// The window last applied by RefreshDataViews; written there and in the constructor.
        /// </summary>
        private DateTime _LastStart;
        private DateTime _LastStop;

        /// <summary>
        /// Builds a node from a device row, adds it to one branch according to its type, then loads
        /// its archive bounds and refreshes its record lists.
        /// </summary>
        public static void AddDevice(DataRow Device)
        {
            TTreeViewItem NewItem = new TTreeViewItem();

            NewItem.Row = Device;
            // Convert.ToByte throws OverflowException for an address above 255; values within byte
            // range are then clamped to 32 by the setter.
            NewItem.ModbusAddress = Convert.ToByte(Device["Address"]);
            // Model is taken from the Firmware column, and Firmware from the Release column.
            NewItem.Model = Device["Firmware"].ToString();
            NewItem.Firmware = Device["Release"].ToString();
            NewItem.Main_ID = Device["Main"].ToString();
            NewItem.Sub_ID = Device["Sub"].ToString();
            // Unboxed, so the Date cell must hold a DateTime or an InvalidCastException is thrown.
            NewItem.Date = (DateTime)Device["Date"];
            NewItem.TotalRecords = Convert.ToUInt64(Device["TotalRecords"]);


            // Unboxed, so the Type cell must hold a UInt16; any other stored type throws
            // InvalidCastException.
            UInt16 DeviceType = (UInt16)Device["Type"];

            // Each case sets ShowT2 and ShowHr before AddNetworkAlarms and AddNetworkParams run,
            // because both read these flags to decide which entries to add. A Type that matches no
            // case leaves the node without icon, flags or branch, yet the archive lookup below
            // still runs.
            switch (DeviceType)
            {
                case 3000:
                case 12288:
                    NewItem.DeviceType = TTreViewItemType.Network;
                    NewItem.ModelID = 12288;
                    NewItem.ShowT2 = true;
                    NewItem.Icon = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/2010-Logik-CRS-NET-Foto-40x40.png", UriKind.Relative));

                    AddNetworkAlarms(NewItem);
                    AddNetworkParams(NewItem, 12288);
                    NetworkerNode.Items.Add(NewItem);
                    break;
                // Differs from the case above by setting ShowHr instead of ShowT2. It builds its
                // parameters from the 12288 list, where the flags decide which entries are
                // visible.
                case 3001:
                case 12289:
                    NewItem.DeviceType = TTreViewItemType.Network;
                    NewItem.ModelID = 12289;
                    NewItem.ShowHr = true;
                    NewItem.Icon = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/2010-Logik-CRS-NET-Foto-40x40.png", UriKind.Relative));

                    AddNetworkAlarms(NewItem);
                    AddNetworkParams(NewItem, 12288);
                    NetworkerNode.Items.Add(NewItem);
                    break;
                // Truck and StandAlone models get no alarm or parameter lists, so AlarmsList and
                // ParamsList stay empty, and AlarmsValue then updates only DeviceStatus and an
                // empty label.
                case 16384:
                case 16388:
                    NewItem.DeviceType = TTreViewItemType.Truck;
                    NewItem.ModelID = (UInt16)Device["Type"];
                    NewItem.ShowT2 = true;
                    NewItem.ShowHr = true;
                    NewItem.Icon = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/2010-Logik-CRS1-Foto-40x40.png", UriKind.Relative));

                    TruckNode.Items.Add(NewItem);
                    break;
                case 16385:
                case 16389:
                    NewItem.DeviceType = TTreViewItemType.StandAlone;
                    NewItem.ModelID = (UInt16)Device["Type"];
                    NewItem.ShowT2 = true;
                    NewItem.ShowHr = true;
                    NewItem.Icon = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/2010-Logik-CRS1-Foto-40x40.png", UriKind.Relative));

                    StandAloneNode.Items.Add(NewItem);
                    break;
                case 16386:
                    NewItem.Icon = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/2010-Logik-CRR-Foto-40x40.png", UriKind.Relative));

                    NewItem.ModelID = 16386;
                    NewItem.ShowT2 = true;
                    NewItem.ShowHr = true;
                    // An address above 0 puts the node in the network branch with alarms and
                    // parameters; address 0 makes it a StandAlone node without them.
                    if (NewItem.ModbusAddress > 0)
                    {

                        NewItem.DeviceType = TTreViewItemType.Network;
                        // When the row has no description, Text is set to Sub_ID, which through
                        // OnTextChanged writes the row and saves the database.
                        if (NewItem.Text == String.Empty)
                        {
                            NewItem.Text = NewItem.Sub_ID;
                        }

                        AddNetworkAlarms(NewItem);
                        AddNetworkParams(NewItem, 16386);

                        NetworkerNode.Items.Add(NewItem);
                    }
                    else
                    {
                        NewItem.DeviceType = TTreViewItemType.StandAlone;
                        StandAloneNode.Items.Add(NewItem);
                    }
                    break;
                // Same as the 16386 case, but only ShowT2 is set, so alarm bits 7, 12 and 13 are
                // left out and the humidity parameters are hidden.
                case 16387:
                    NewItem.Icon = new BitmapImage(new Uri("/WinRecorderStore;component/Resources/2010-Logik-CRR-Foto-40x40.png", UriKind.Relative));

                    NewItem.ModelID = 16387;
                    NewItem.ShowT2 = true;
                    if (NewItem.ModbusAddress > 0)
                    {

                        NewItem.DeviceType = TTreViewItemType.Network;
                        if (NewItem.Text == String.Empty)
                        {
                            NewItem.Text = NewItem.Sub_ID;
                        }

                        AddNetworkAlarms(NewItem);
                        AddNetworkParams(NewItem, 16387);

                        NetworkerNode.Items.Add(NewItem);
                    }
                    else
                    {
                        NewItem.DeviceType = TTreViewItemType.StandAlone;
                        StandAloneNode.Items.Add(NewItem);
                    }
                    break;
            }



            // Archive files of this device, ordered by StartDate ascending. Dots are replaced with
            // colons before parsing, so a stored time 08.30.00 parses as 08:30:00. The query is
            // deferred and runs again for Count and for CopyToDataTable.
            var FileTableCommander = from BDevice in DBDevice.DSApplication.LGKFileTable
                                     where BDevice["IDDevice"].Equals(NewItem.IDDevice)
                                     orderby (DateTime.Parse(BDevice["StartDate"].ToString().Replace('.', ':'))) 
                                     select BDevice;

            // Records is looked up only when files exist. Without a matching entry in
            // DBDevice.ListDevices, Records stays null and RefreshDataViews below does nothing.
            if (FileTableCommander.Count() > 0)
            {
                foreach (var RDevice in DBDevice.ListDevices)
                {
                    if (RDevice.IDDevice.Equals(NewItem.IDDevice))
                    {
                        DataTable DT = FileTableCommander.CopyToDataTable();
                        NewItem.Records = RDevice;
                        // MinArchive comes from the first file's start and MaxArchive from the
                        // last file's end. Start and Stop still hold the constructor's full
                        // window, so these setters pull _start and _stop in to exactly the archive
                        // range.
                        NewItem.MinArchive = Convert.ToDateTime(DT.Rows[0]["StartDate"].ToString().Replace('.', ':'));
			            NewItem.MaxArchive = Convert.ToDateTime(DT.Rows[DT.Rows.Count - 1]["EndDate"].ToString().Replace('.', ':'));

                        break;
                    }
                }
            }

            // Set explicitly before the refresh, because RefreshDataViews returns at once while
            // the flag is false.
            NewItem.NeedToRefresh = true;
            NewItem.RefreshDataViews();
        }

        /// <summary>
        /// Adds alarm entries at fixed bit positions: 0 to 5, 8, 9, 14 and 18 always; 6, 10 and 11
        /// with ShowT2; 7, 12 and 13 with ShowHr. ShowT2 alone or ShowHr alone gives 13 entries,
        /// and both give 16. Bits 15 to 17 get no entry.
        /// </summary>
        private static void AddNetworkAlarms(TTreeViewItem NewItem)
        {
            TListboxItemAlarm NewAlarm;

            // The second argument is the bit position that AlarmsValue turns into a mask.
            NewAlarm = new TListboxItemAlarm("Alm00", 0, 214); NewItem.AlarmsList.Add(NewAlarm);
            NewAlarm = new TListboxItemAlarm("Alm01", 1, 215); NewItem.AlarmsList.Add(NewAlarm);
            NewAlarm = new TListboxItemAlarm("Alm02", 2, 216); NewItem.AlarmsList.Add(NewAlarm);
            NewAlarm = new TListboxItemAlarm("Alm03", 3, 217); NewItem.AlarmsList.Add(NewAlarm);
            NewAlarm = new TListboxItemAlarm("Alm04", 4, 218); NewItem.AlarmsList.Add(NewAlarm);
            NewAlarm = new TListboxItemAlarm("Alm05", 5, 219); NewItem.AlarmsList.Add(NewAlarm);
            if (NewItem.ShowT2)
            {
                NewAlarm = new TListboxItemAlarm("Alm06", 6, 220); NewItem.AlarmsList.Add(NewAlarm);
            }
            if (NewItem.ShowHr)
            {
                NewAlarm = new TListboxItemAlarm("Alm07", 7, 221); NewItem.AlarmsList.Add(NewAlarm);
            }
            NewAlarm = new TListboxItemAlarm("Alm08", 8, 222); NewItem.AlarmsList.Add(NewAlarm);
            NewAlarm = new TListboxItemAlarm("Alm09", 9, 223); NewItem.AlarmsList.Add(NewAlarm);
            if (NewItem.ShowT2)
            {
                NewAlarm = new TListboxItemAlarm("Alm10", 10, 224); NewItem.AlarmsList.Add(NewAlarm);
                NewAlarm = new TListboxItemAlarm("Alm11", 11, 225); NewItem.AlarmsList.Add(NewAlarm);
            }
            if (NewItem.ShowHr)
            {
                NewAlarm = new TListboxItemAlarm("Alm12", 12, 226); NewItem.AlarmsList.Add(NewAlarm);
                NewAlarm = new TListboxItemAlarm("Alm13", 13, 227); NewItem.AlarmsList.Add(NewAlarm);
            }
            NewAlarm = new TListboxItemAlarm("Alm14", 14, 228); NewItem.AlarmsList.Add(NewAlarm);
            NewAlarm = new TListboxItemAlarm("Alm18", 18, 229); NewItem.AlarmsList.Add(NewAlarm);
        }

        /// <summary>
        /// Adds the parameter list for a networked model. TnLow and TnHigh give the range passed to
        /// the temperature entries, and bnLow and bnHigh the range of the mode entry. Every handled
        /// case overwrites the defaults, and an unhandled Model adds nothing.
        /// </summary>
        private static void AddNetworkParams(TTreeViewItem NewItem, UInt16 Model)
        {

            Int16 TnLow = 0;
            Int16 TnHigh = 3000;
            Int16 bnLow = 0;
            Int16 bnHigh = 3;
            TListViewParam NewParam;
            Visibility TVisibility;

            switch (Model)
            {
                case 12288:
                case 12289:
                    TnLow = -500;
                    TnHigh = 500;
                    bnLow = 0;
                    bnHigh = 1;
                    // The fourth arguments run from 24 to 34 in entry order, the same sequence in
                    // every case. This model uses -500..500 for temperatures and 0..1 for the mode
                    // entry.
                    NewParam = new TListViewParam("P01", 230, "Min", 24, 1, 240, false, Visibility.Collapsed); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P02", 231, "Min", 25, 1, 240, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P03", 232, "OFF/ON", 26, bnLow, bnHigh, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P04", 233, "°C", 27, TnLow, TnHigh, true, Visibility.Visible); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P05", 234, "°C", 28, TnLow, TnHigh, true, Visibility.Visible); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);

                    // The two T2 entries follow ShowT2 and the two humidity entries follow ShowHr.
                    // Hidden entries are still added, only collapsed, so both models sharing this
                    // case get 11 entries.
                    if (NewItem.ShowT2)
                    {
                        TVisibility = Visibility.Visible;
                    }
                    else
                    {
                        TVisibility = Visibility.Collapsed;
                    }
                    NewParam = new TListViewParam("P06", 235, "°C", 29, TnLow, TnHigh, true, TVisibility); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P07", 236, "°C", 30, TnLow, TnHigh, true, TVisibility); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);

                    if (NewItem.ShowHr)
                    {
                        TVisibility = Visibility.Visible;
                    }
                    else
                    {
                        TVisibility = Visibility.Collapsed;
                    }
                    NewParam = new TListViewParam("P06", 237, "Hr%", 31, 0, 1000, true, TVisibility); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P07", 238, "Hr%", 32, 0, 1000, true, TVisibility); NewItem.ParamsList.Add(NewParam);


                    NewParam = new TListViewParam("P08", 239, "Min", 33, 1, 60, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P09", 240, "Min", 34, 0, 30, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                   
                    break;
                case 16386:
                    TnLow = -500;
                    TnHigh = 500;
                    bnLow = 0;
                    bnHigh = 3;
                    // Same layout as the case above, except that the first entry is a 1..6 setting
                    // and the mode entry spans 0..3 for four probe combinations.
                    NewParam = new TListViewParam("P02", 314, "", 24, 1, 6, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P03", 231, "Min", 25, 1, 240, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P04", 232, "[T1] - [T1+T2] - [T1+UR] - [T1+T2+UR]", 26, bnLow, bnHigh, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P05", 233, "°C", 27, TnLow, TnHigh, true, Visibility.Visible); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P06", 234, "°C", 28, TnLow, TnHigh, true, Visibility.Visible); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);

                    if (NewItem.ShowT2)
                    {
                        TVisibility = Visibility.Visible;
                    }
                    else
                    {
                        TVisibility = Visibility.Collapsed;
                    }
                    NewParam = new TListViewParam("P07", 235, "°C", 29, TnLow, TnHigh, true, TVisibility); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P08", 236, "°C", 30, TnLow, TnHigh, true, TVisibility); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);

                    if (NewItem.ShowHr)
                    {
                        TVisibility = Visibility.Visible;
                    }
                    else
                    {
                        TVisibility = Visibility.Collapsed;
                    }
                    NewParam = new TListViewParam("P09", 237, "Hr%", 31, 0, 1000, true, TVisibility); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P10", 238, "Hr%", 32, 0, 1000, true, TVisibility); NewItem.ParamsList.Add(NewParam);
                   

                    NewParam = new TListViewParam("P11", 239, "Min", 33, 1, 60, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P12", 240, "Min", 34, 0, 30, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    break;
                case 16387:
                    TnLow = 0;
                    TnHigh = 3000;
                    bnLow = 0;
                    bnHigh = 1;
                    // Uses a temperature range of 0..3000 and a two-choice mode entry; the
                    // humidity entries below are always collapsed for this model.
                    NewParam = new TListViewParam("P02", 314, "", 24, 1, 6, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P03", 231, "Min", 25, 1, 240, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P04", 232, "[T1] - [T1+T2]", 26, bnLow, bnHigh, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P05", 233, "°C", 27, TnLow, TnHigh, true, Visibility.Visible); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P06", 234, "°C", 28, TnLow, TnHigh, true, Visibility.Visible); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);

                    if (NewItem.ShowT2)
                    {
                        TVisibility = Visibility.Visible;
                    }
                    else
                    {
                        TVisibility = Visibility.Collapsed;
                    }
                    NewParam = new TListViewParam("P07", 235, "°C", 29, TnLow, TnHigh, true, TVisibility); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P08", 236, "°C", 30, TnLow, TnHigh, true, TVisibility); NewParam.IsTemperature = true; NewItem.ParamsList.Add(NewParam);

                    if (NewItem.ShowHr)
                    {
                        TVisibility = Visibility.Visible;
                    }
                    else
                    {
                        TVisibility = Visibility.Collapsed;
                    }
                    NewParam = new TListViewParam("P09", 237, "Hr%", 31, 0, 1000, true, Visibility.Collapsed); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P10", 238, "Hr%", 32, 0, 1000, true, Visibility.Collapsed); NewItem.ParamsList.Add(NewParam);

                    NewParam = new TListViewParam("P11", 239, "Min", 33, 1, 60, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    NewParam = new TListViewParam("P12", 240, "Min", 34, 0, 30, false, Visibility.Visible); NewItem.ParamsList.Add(NewParam);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Set by AddDevice for each model and read by Probe2, AddNetworkAlarms and
        /// AddNetworkParams; it must be set before those two builders run.
        /// </summary>
        public Boolean ShowT2 { get; set; }

        public Boolean ShowHr { get; set; }

        /// <summary>
        /// Per-device record store found in DBDevice.ListDevices; RefreshDataViews does nothing
        /// while it is null.
        /// </summary>
        public TDBRecordsDevice Records { get; set; }
        /// <summary>
        /// Read-only view over this device's archive file rows, latest download first.
        /// </summary>
        public DataView DVArchive { get; set; }

        public List<TDBRecords> DVMeasures { get; set; }
        public List<TDBRecords> DVAlarms { get; set; }
        public List<TDBRecords> DVParams { get; set; }
        public List<TDBRecords> DVLimits { get; set; }

        public List<TDBRecords> DVReport { get; set; }

        /// <summary>
        /// Set true once RefreshDataViews has rebuilt the lists.
        /// </summary>
        public Boolean UpdateChart { get; set; }

        /// <summary>
        /// Set by every Start and Stop assignment and cleared at the end of a RefreshDataViews call
        /// that finds records.
        /// </summary>
        public Boolean NeedToRefresh { get; set; }

        public ulong _TotalRecords;
        public ulong TotalRecords
        {
            set
            {
                _TotalRecords = value;
                NotifyPropertyChanged("TotalRecords");

            }
            get
            {
                return _TotalRecords;
            }
        }

        /// <summary>
        /// Rebuilds the archive bounds and record lists for the current Start..Stop window. It does
        /// nothing unless NeedToRefresh is set and Records is not null.
        /// </summary>
        public void RefreshDataViews()
        {
            if (NeedToRefresh == false)
            {
                return;
            }

            if (Records != null)
            {
                // Re-reads the count from the row through Convert.ToUInt32, so a stored count
                // above UInt32.MaxValue throws OverflowException.
                TotalRecords = Convert.ToUInt32(Row["TotalRecords"]);

                // Files are ordered here by DownloadDate descending, so MinArchive takes the last
                // row's StartDate and MaxArchive the first row's EndDate. With one file downloaded
                // at 10:00 covering 08:00-09:30 and another at 11:00 covering 09:30-10:45, the
                // bounds become 08:00..10:45.
                var FileTableCommander = from BDevice in DBDevice.DSApplication.LGKFileTable
                                         where BDevice["IDDevice"].Equals(IDDevice)
                                         orderby (Convert.ToDateTime(BDevice["DownloadDate"].ToString().Replace('.', ':'))) descending
                                         select BDevice;
                if (FileTableCommander.Count() > 0)
                {
                    foreach (var RDevice in DBDevice.ListDevices)
                    {
                        if (RDevice.IDDevice.Equals(IDDevice))
                        {
                            Records = RDevice;
                            DataTable DT = FileTableCommander.CopyToDataTable();
                            MinArchive = Convert.ToDateTime(DT.Rows[DT.Rows.Count - 1]["StartDate"].ToString().Replace('.', ':'));
			                MaxArchive = Convert.ToDateTime(DT.Rows[0]["EndDate"].ToString().Replace('.', ':'));

                           
                            // DVArchive is replaced only when files exist; otherwise the previous
                            // view remains.
                            DVArchive = new DataView(DT);
                            DVArchive.AllowDelete = false;
                            DVArchive.AllowEdit = false;
                            DVArchive.AllowNew = false;
                            break;
                        }
                    }
                }

                
                if (DVMeasures != null)
                {
                    GC.SuppressFinalize(DVMeasures);
                }
                if (DVAlarms != null)
                {
                    GC.SuppressFinalize(DVAlarms);
                }
                if (DVParams != null)
                {
                    GC.SuppressFinalize(DVParams);
                }
                if (DVLimits != null)
                {
                    GC.SuppressFinalize(DVLimits);
                }
                if (DVReport != null)
                {
                    GC.SuppressFinalize(DVReport);
                }


                // Selects the records inside the current window, bounds included, reading the
                // backing fields so that no setter runs.
                var selection =

                    Records.Rows.Where(Source => (Source.Date >= _start && Source.Date <= _stop));

                // With nothing in the window, all five lists become empty and the method returns
                // before Start, Stop, UpdateChart and NeedToRefresh are touched, so the flag stays
                // set and the next call tries again.
                if (selection.Count() == 0)
                {
                    DVMeasures = new List<TDBRecords>();
                    DVAlarms = new List<TDBRecords>();
                    DVParams = new List<TDBRecords>();
                    DVLimits = new List<TDBRecords>();
                    DVReport = new List<TDBRecords>();
                    return;
                }

                List<TDBRecords> selectionList = selection.ToList<TDBRecords>();

                // Split by record type: Param records with IDRecord below 64 go to DVParams, and
                // those at 64 and above go to DVLimits.
                DVMeasures = selectionList.Where(Source => Source.Type == TTypeRecord.Measure).ToList<TDBRecords>();
                DVAlarms = selectionList.Where(Source => Source.Type == TTypeRecord.Alarm).ToList<TDBRecords>();
                DVParams = selectionList.Where(Source => Source.Type == TTypeRecord.Param && Source.IDRecord < 64).ToList<TDBRecords>();
                DVLimits = selectionList.Where(Source => Source.Type == TTypeRecord.Param && Source.IDRecord >= 64).ToList<TDBRecords>();

                // Report rows are every measure, the alarms with IDRecord 2 to 7 or 16, and the
                // params with IDRecord 12 or 13.
                DVReport = selectionList.Where(Source => Source.Type == TTypeRecord.Measure || (Source.Type == TTypeRecord.Alarm && (Source.IDRecord >= 02 && Source.IDRecord <= 07 || Source.IDRecord == 16)) || (Source.Type == TTypeRecord.Param && (Source.IDRecord >= 12 && Source.IDRecord <= 13))).ToList<TDBRecords>();

                // Only these three lists raise change notification; DVLimits and DVReport do not.
                NotifyPropertyChanged("DVMeasures");
                NotifyPropertyChanged("DVAlarms");
                NotifyPropertyChanged("DVParams");

                // Narrows the window to the dates of the first and last selected records, in the
                // order Records.Rows yields them. These setters set NeedToRefresh again, so
                // clearing the flag must stay after them.
                Start = selectionList.First<TDBRecords>().Date;
                Stop = selectionList.Last<TDBRecords>().Date;

                _LastStart = Start;
                _LastStop = Stop;

                UpdateChart = true;
                NeedToRefresh = false;
            }
        }
        #endregion
        #endregion ===== CLASS ITEM PROPERTIES =====
       #endregion


    }

}
