/*
 * Keeps the device database: a DataSet with a device table and an import log table, stored as XML
 * through TFileDatabase, plus a static list holding the records of each device. Load rebuilds the
 * tables from the file and then builds one records object per device row, so ListDevices and
 * DeviceTable stay in step. ImportLGKFile finds or creates the device row and its records object,
 * then hands the records to ImportRecords. ImportRecords merges them, updates the device's count,
 * logs the import and saves both the device's records and this database. All of this runs under
 * one static lock, which ImportRecords takes again on the same thread when called from
 * ImportLGKFile; Monitor allows this.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WinRecorderStore.Database.Devices
{
    /// <summary>
    /// The device database: one row a device in DeviceTable, one row an import in LGKFileTable.
    /// The records of each device are in ListDevices, one TDBRecordsDevice a device row.
    /// </summary>
    public partial class DBDevice : DataSet
    {
        /// <summary>
        /// The single instance that the static Load and Save read and write; imports run on it too.
        /// </summary>
        public static DBDevice DSApplication = new DBDevice();
        /// <summary>
        /// Searched linearly by IDDevice; ImportRecords throws when a device it is given has no
        /// entry here.
        /// </summary>
        public static List<TDBRecordsDevice> ListDevices = new List<TDBRecordsDevice>();

        /// <summary>
        /// Imports run on worker threads: this lock guards the tables and the records.
        /// </summary>
        private static readonly object DataLock = new object();

        private static string FileName
        {
            get { return MyApplication.DatabasePath + "DBDevice.dxz"; }
        }

        public DBDevice()
        {
            DataSetName = "DBDevice";
            DeviceTable = new DeviceTableDataTable();
            Tables.Add(DeviceTable);
            LGKFileTable = new LGKFileTableDataTable();
            Tables.Add(LGKFileTable);
        }

        public DeviceTableDataTable DeviceTable { get; private set; }
        public LGKFileTableDataTable LGKFileTable { get; private set; }

        public static void Load()
        {
            lock (DataLock)
            {
                Directory.CreateDirectory(MyApplication.DatabasePath);
                // Clearing before ReadXml keeps a reload from appending rows to the ones already
                // held; ListDevices is cleared with it so the loop below rebuilds it to match the
                // rows just read.
                DSApplication.Clear();
                ListDevices.Clear();
                if (File.Exists(FileName))
                {
                    TFileDatabase DBFile = new TFileDatabase();
                    DBFile.Load(FileName);
                    DBFile.XMLDatabase.Position = 0;
                    DSApplication.ReadXml(DBFile.XMLDatabase);
                    DBFile.Close();
                }
                // With no file the table is empty, so ListDevices stays empty.
                foreach (DataRow Device in DSApplication.DeviceTable)
                {
                    TDBRecordsDevice Records = new TDBRecordsDevice();
                    Records.IDDevice = (Guid)Device["IDDevice"];
                    Records.Load();
                    ListDevices.Add(Records);
                }
            }
        }

        public static void Save()
        {
            lock (DataLock)
            {
                TFileDatabase DBFile = new TFileDatabase();
                // The whole DataSet, both tables, is written on each save.
                DSApplication.WriteXml(DBFile.XMLDatabase);
                DBFile.Save(FileName);
                DBFile.Close();
            }
        }

        /// <summary>
        /// Finds the file's device by its Main and Sub ID, both non-empty, as plug and play
        /// matches rows, or adds it, then merges the file's records. A new device is queued for
        /// the tree once its records are in.
        /// </summary>
        public void ImportLGKFile(TLGKFile LGKFile)
        {
            lock (DataLock)
            {
                THeaderFile Header = LGKFile.HeaderFile;
                // A header with an empty Main or Sub ID matches no row, so each import of such a
                // file adds another device.
                DataRow Device = DeviceTable.FirstOrDefault(Row => Row["Main"].ToString() == Header.MainID && Header.MainID != string.Empty
                    && Row["Sub"].ToString() == Header.SubID && Header.SubID != string.Empty);
                bool NewDevice = Device == null;
                if (NewDevice)
                {
                    Device = DeviceTable.NewRow();
                    Device["IDDevice"] = Guid.NewGuid();
                    Device["Type"] = Header.Hw_Model;
                    Device["Firmware"] = Header.FirmawareTag;
                    // Example: revision 2 and 5 give "2.5".
                    Device["Release"] = string.Format("{0}.{1}", Header.RevisionMajor, Header.RevisionMinor);
                    Device["Main"] = Header.MainID;
                    Device["Sub"] = Header.SubID;
                    Device["Address"] = 0;
                    Device["Date"] = DateTime.Now;
                    DeviceTable.Rows.Add(Device);

                    TDBRecordsDevice Records = new TDBRecordsDevice();
                    Records.IDDevice = (Guid)Device["IDDevice"];
                    // Added before ImportRecords, which looks the device up in ListDevices and
                    // throws without it.
                    ListDevices.Add(Records);
                }
                ImportRecords((Guid)Device["IDDevice"], LGKFile.Records);
                if (NewDevice)
                {
                    // Queued only after the records are merged, so the queued device already
                    // carries its records and its TotalRecords.
                    TTreeViewItem.NewDeviceList.Enqueue(Device);
                }
            }
        }

        public void ImportLGKBuffer(TTreeViewItem Device, List<TRecordBase> Records)
        {
            // Takes no lock itself; ImportRecords takes it.
            ImportRecords(Device.IDDevice, Records);
        }

        /// <summary>
        /// Adds to the device the records it does not hold yet (same OffsetDate, Type and
        /// IDRecord), keeps its rows in date order, and logs the import in LGKFileTable.
        /// </summary>
        public void ImportRecords(Guid IDDevice, List<TRecordBase> Records)
        {
            // This also keeps Min and Max below, which throw on an empty list, from running; an
            // empty batch is neither saved nor logged.
            if (Records.Count == 0)
            {
                return;
            }
            lock (DataLock)
            {
                // First throws when the ID is not in ListDevices.
                TDBRecordsDevice Device = ListDevices.First(Source => Source.IDDevice.Equals(IDDevice));
                HashSet<long> Held = new HashSet<long>(Device.Rows.Select(Row => RecordKey(Row.OffsetDate, Row.Type, Row.IDRecord)));
                DateTime Origin = new DateTime(2000, 1, 1);
                List<TDBRecords> Added = new List<TDBRecords>();
                foreach (TRecordBase Record in Records)
                {
                    // Add returns false for a key already held or already seen earlier in this
                    // batch, so duplicates inside one file are dropped too.
                    if (Held.Add(RecordKey(Record.OffsetDate, Record.Type, Record.IDRecord)))
                    {
                        TDBRecords Row = Device.NewRow();
                        Row.OffsetDate = Record.OffsetDate;
                        // OffsetDate counts minutes from Origin: 90 gives Origin plus 1 h 30 min.
                        Row.Date = Origin.AddMinutes(Record.OffsetDate);
                        Row.Type = Record.Type;
                        Row.IDRecord = Record.IDRecord;
                        // -32768 marks a missing value; for a type other than Measure, Data0 is
                        // copied whether it is flagged present or not.
                        Row.Data0 = Record.DataPresent[0] || Record.Type != TTypeRecord.Measure ? Record.Data[0] : (short)-32768;
                        Row.Data1 = Record.DataPresent[1] ? Record.Data[1] : (short)-32768;
                        Row.Data2 = Record.DataPresent[2] ? Record.Data[2] : (short)-32768;
                        Row.Data0Alarm = Record.DataError[0];
                        Row.Data1Alarm = Record.DataError[1];
                        Row.Data2Alarm = Record.DataError[2];
                        Added.Add(Row);
                    }
                }
                // OrderBy is stable, so among rows with equal OffsetDate the rows already held
                // stay ahead of the new ones.
                Device.Rows = Device.Rows.Concat(Added).OrderBy(Row => Row.OffsetDate).ToList();

                // First throws if no device row has this ID.
                DeviceTable.First(Row => Row["IDDevice"].Equals(IDDevice))["TotalRecords"] = (UInt64)Device.Rows.Count;

                DataRow Import = LGKFileTable.NewRow();
                Import["IDDevice"] = IDDevice;
                // The range covers every record of the batch, including duplicates that were not
                // added.
                Import["StartDate"] = DateText(Origin.AddMinutes(Records.Min(Record => Record.OffsetDate)));
                Import["EndDate"] = DateText(Origin.AddMinutes(Records.Max(Record => Record.OffsetDate)));
                Import["DownloadDate"] = DateText(DateTime.Now);
                LGKFileTable.Rows.Add(Import);

                // The records are saved before the database, which then holds the new
                // TotalRecords.
                Device.Save();
                Save();
            }
        }

        private static long RecordKey(int OffsetDate, byte Type, byte IDRecord)
        {
            // Type and IDRecord take 8 bits each below OffsetDate, so distinct triples give
            // distinct keys: offset 1, type 2 and id 3 give 65536 + 512 + 3 = 66051.
            return ((long)OffsetDate << 16) | ((long)Type << 8) | IDRecord;
        }

        /// <summary>
        /// Readers replace '.' with ':' and parse in the current culture: this form survives that
        /// in every culture.
        /// </summary>
        private static string DateText(DateTime Date)
        {
            return Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public class DeviceTableDataTable : TypedTableBase<DeviceTableRow>
        {
            public DeviceTableDataTable()
            {
                TableName = "DeviceTable";
                Columns.Add("IDDevice", typeof(Guid));
                Columns.Add("Type", typeof(UInt16));
                Columns.Add("Firmware", typeof(string));
                Columns.Add("Release", typeof(string));
                Columns.Add("Main", typeof(string));
                Columns.Add("Sub", typeof(string));
                // The defaults fill Description and TotalRecords on the rows ImportLGKFile creates
                // without setting them.
                Columns.Add("Description", typeof(string)).DefaultValue = "";
                Columns.Add("Address", typeof(Byte));
                Columns.Add("Date", typeof(DateTime));
                Columns.Add("TotalRecords", typeof(UInt64)).DefaultValue = (UInt64)0;
            }

            protected override Type GetRowType()
            {
                return typeof(DeviceTableRow);
            }

            /// <summary>
            /// With GetRowType, this makes NewRow on this table return DeviceTableRow objects.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new DeviceTableRow(builder);
            }
        }

        public class DeviceTableRow : DataRow
        {
            internal DeviceTableRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class LGKFileTableDataTable : TypedTableBase<LGKFileTableRow>
        {
            public LGKFileTableDataTable()
            {
                TableName = "LGKFileTable";
                Columns.Add("IDDevice", typeof(Guid));
                // These dates are stored as text in the DateText form, not as DateTime.
                Columns.Add("StartDate", typeof(string));
                Columns.Add("EndDate", typeof(string));
                Columns.Add("DownloadDate", typeof(string));
            }

            protected override Type GetRowType()
            {
                return typeof(LGKFileTableRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new LGKFileTableRow(builder);
            }
        }

        public class LGKFileTableRow : DataRow
        {
            internal LGKFileTableRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
