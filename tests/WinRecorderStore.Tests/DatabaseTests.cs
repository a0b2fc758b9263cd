/*
 * Tests the device database: device and import tables kept by DBDevice, record imports, per-device
 * record files and the TFileDatabase container. Each test starts from the empty temporary folder
 * that TestFolder sets up. AddDevice adds a device in two places, as a DeviceTable row and as an
 * entry of DBDevice.ListDevices, and the import tests use both. Record dates are minutes from
 * Origin; for example, offset 60 must date to 2000-01-01 01:00.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using WinRecorderStore.Database;
using WinRecorderStore.Database.Devices;
using Xunit;

namespace WinRecorderStore.Tests
{
    public class DatabaseTests : TestFolder
    {
        static readonly DateTime Origin = new DateTime(2000, 1, 1);

        /// <summary>
        /// Runs after TestFolder has pointed the database folder at a fresh folder, so the Load at
        /// its start finds no saved files. 16385 is 0x4001, the same model value that
        /// LGKFileTests.Build writes into its header.
        /// </summary>
        Guid AddDevice()
        {
            DBDevice.Load();
            DataRow Row = DBDevice.DSApplication.DeviceTable.NewRow();
            Row["IDDevice"] = Guid.NewGuid();
            Row["Type"] = (UInt16)16385;
            Row["Firmware"] = "CRS1";
            Row["Address"] = (byte)0;
            Row["Date"] = new DateTime(2026, 3, 4, 5, 6, 7);
            DBDevice.DSApplication.DeviceTable.Rows.Add(Row);
            DBDevice.ListDevices.Add(new TDBRecordsDevice() { IDDevice = (Guid)Row["IDDevice"] });
            return (Guid)Row["IDDevice"];
        }

        /// <summary>
        /// Only channel 0 is marked present. The import test expects an absent channel to be stored
        /// as -32768.
        /// </summary>
        static TRecordBase Measure(int OffsetDate, short Value, bool Error)
        {
            TRecordBase Record = new TRecordBase() { OffsetDate = OffsetDate, Type = TTypeRecord.Measure };
            Record.Data[0] = Value;
            Record.DataPresent[0] = true;
            Record.DataError[0] = Error;
            return Record;
        }

        [Fact]
        public void SaveThenLoadKeepsBothTables()
        {
            Guid ID = AddDevice();
            DataRow Import = DBDevice.DSApplication.LGKFileTable.NewRow();
            Import["IDDevice"] = ID;
            Import["StartDate"] = "2026-03-01 10:00:00";
            Import["EndDate"] = "2026-03-02 10:00:00";
            Import["DownloadDate"] = "2026-03-03 10:00:00";
            DBDevice.DSApplication.LGKFileTable.Rows.Add(Import);
            DBDevice.Save();

            DBDevice.Load();

            DataRow Device = Assert.Single(DBDevice.DSApplication.DeviceTable);
            Assert.Equal(ID, Device["IDDevice"]);
            Assert.Equal((UInt16)16385, Device["Type"]);
            // AddDevice never set Description or TotalRecords, so these two asserts check the
            // defaults that a save and load give.
            Assert.Equal("", Device["Description"]);
            Assert.Equal((UInt64)0, Device["TotalRecords"]);
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), Device["Date"]);
            // Import dates are kept as text, not as DateTime.
            Assert.Equal("2026-03-02 10:00:00", Assert.Single(DBDevice.DSApplication.LGKFileTable)["EndDate"]);
            Assert.Equal(ID, Assert.Single(DBDevice.ListDevices).IDDevice);
        }

        [Fact]
        public void ImportsMergeNewRecordsInDateOrder()
        {
            Guid ID = AddDevice();
            // The records are passed out of date order, 120 before 60. The one at 60 carries an
            // error flag, which must come back as Data0Alarm.
            DBDevice.DSApplication.ImportRecords(ID, new List<TRecordBase> { Measure(120, 250, false), Measure(60, 310, true) });

            List<TDBRecords> Rows = DBDevice.ListDevices[0].Rows;
            Assert.Equal(new[] { 60, 120 }, Rows.Select(Row => Row.OffsetDate));
            Assert.Equal(Origin.AddMinutes(60), Rows[0].Date);
            Assert.Equal(310, Rows[0].Data0);
            Assert.True(Rows[0].Data0Alarm);
            Assert.False(Rows[1].Data0Alarm);
            // Channel 1 was never present in Measure's records, so it reads as -32768.
            Assert.Equal(-32768, Rows[0].Data1);

            // A second download overlaps the first: only the record not held yet is added.
            DBDevice.DSApplication.ImportRecords(ID, new List<TRecordBase> { Measure(120, 250, false), Measure(90, 260, false) });

            Assert.Equal(new[] { 60, 90, 120 }, DBDevice.ListDevices[0].Rows.Select(Row => Row.OffsetDate));
            // 2 records from the first import plus the 1 new one gives 3; the repeated record at
            // 120 is not counted twice.
            Assert.Equal((UInt64)3, DBDevice.DSApplication.DeviceTable.Rows[0]["TotalRecords"]);
            DataRow Second = DBDevice.DSApplication.LGKFileTable.Last();
            Assert.Equal(2, DBDevice.DSApplication.LGKFileTable.Rows.Count);
            // The second import's range covers the records passed to it, duplicate included: 90
            // minutes after Origin is 01:30 and 120 minutes is 02:00.
            Assert.Equal("2000-01-01 01:30:00", Second["StartDate"]);
            Assert.Equal("2000-01-01 02:00:00", Second["EndDate"]);

            // Both files were saved: a load gives the same records and tables.
            DBDevice.Load();
            Assert.Equal(3, DBDevice.ListDevices[0].Rows.Count);
            Assert.Equal(2, DBDevice.DSApplication.LGKFileTable.Rows.Count);

            // A file's header limits come as parameter records 64 to 69, with no DataPresent set:
            // they keep their values.
            TLGKFile LGKFile = new TLGKFile("A.LGK", LGKFileTests.Build());
            LGKFile.Explode();
            DBDevice.DSApplication.ImportRecords(ID, LGKFile.Records);
            // The expected values are Par from LGKFileTests with its first entry left out.
            Assert.Equal(new short[] { 300, 0, 800, 100, 900, 100 },
                DBDevice.ListDevices[0].Rows.Where(Row => Row.Type == TTypeRecord.Param).Select(Row => Row.Data0));
        }

        [Fact]
        public void RecordsFileKeepsRowsAndThePreviousFileAsBackup()
        {
            TDBRecordsDevice Device = new TDBRecordsDevice() { IDDevice = Guid.NewGuid() };
            // TestFolder only names the folder, so the folder is created here before Device.Save
            // writes into it.
            Directory.CreateDirectory(Folder);
            Device.Rows.Add(new TDBRecords() { OffsetDate = 5, Date = Origin.AddMinutes(5), Type = TTypeRecord.Alarm, IDRecord = 3, Data0 = 1, Data1 = -32768, Data2Alarm = true });
            Device.Save();
            Device.Rows.Add(new TDBRecords() { OffsetDate = 6, Type = TTypeRecord.Param, IDRecord = 64, Data0 = 300 });
            // Saving a second time must keep the first file as the .dxz.bkp copy checked below.
            Device.Save();

            Assert.True(File.Exists(Folder + Device.IDDevice + ".dxz.bkp"));
            TDBRecordsDevice Loaded = new TDBRecordsDevice() { IDDevice = Device.IDDevice };
            Loaded.Load();
            Assert.Equal(2, Loaded.Rows.Count);
            TDBRecords First = Loaded.Rows[0];
            // The whole first row is compared at once, including the byte IDRecord and the alarm
            // flag of channel 2.
            Assert.Equal((5, Origin.AddMinutes(5), TTypeRecord.Alarm, (byte)3, (short)1, (short)-32768, true),
                (First.OffsetDate, First.Date, First.Type, First.IDRecord, First.Data0, First.Data1, First.Data2Alarm));
            Assert.Equal(300, Loaded.Rows[1].Data0);
        }

        [Fact]
        public void FileDatabaseKeepsItsStream()
        {
            Directory.CreateDirectory(Folder);
            TFileDatabase Saved = new TFileDatabase();
            byte[] Content = Encoding.UTF8.GetBytes("<DBDevice />");
            Saved.XMLDatabase.Write(Content, 0, Content.Length);
            Saved.Save(Folder + "file.dxz");

            TFileDatabase Loaded = new TFileDatabase();
            Loaded.Load(Folder + "file.dxz");

            // The cast means Load must leave XMLDatabase as a MemoryStream holding exactly the
            // bytes that were saved.
            Assert.Equal(Content, ((MemoryStream)Loaded.XMLDatabase).ToArray());
        }
    }
}
