/*
 * Keeps timestamped records, each with three tenth-scaled short readings and an alarm flag per
 * reading, grouped per device and stored as one zip archive for that device. The archive holds a
 * single XML entry. Load reads the archive, deserializes it into a temporary instance and copies
 * IDDevice and Rows from it. Save first turns any existing archive into a .bkp copy, then writes a
 * new one. Both build the file name from IDDevice, so that property must be set before either
 * call.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace WinRecorderStore.Database
{
    [Serializable()]
    public class TDBRecords
    {
        #region Public Properties
        [XmlAttribute()]
        public int OffsetDate {
            get;
            set;
        }

        [XmlAttribute()]
        public DateTime Date {
            get;
            set;
        }

        [XmlAttribute()]
        public Byte Type {
            get;
            set;
        }

        [XmlAttribute()]
        public Byte IDRecord {
            get;
            set;
        }

        /// <summary>
        /// Readings are stored as tenths of a unit, so a stored 235 stands for 23.5.
        /// </summary>
        [XmlAttribute()]
        public short Data0 {
            get;
            set;
        } // campo null -> Data0 = -32768

        [XmlAttribute()]
        public short Data1 {
            get;
            set;
        } // campo null -> Data1 = -32768

        [XmlAttribute()]
        public short Data2 {
            get;
            set;
        } // campo null -> Data2 = -32768

        [XmlAttribute()]
        public Boolean Data0Alarm {
            get;
            set;
        }

        [XmlAttribute()]
        public Boolean Data1Alarm {
            get;
            set;
        }

        [XmlAttribute()]
        public Boolean Data2Alarm {
            get;
            set;
        }

        /// <summary>
        /// The sentinel is not checked here, so a missing reading gives -3276.8; the string
        /// properties below check for it.
        /// </summary>
        [XmlIgnore()]
        public Double Data0Double {
            get {
                return Data0 / 10.0;
            }
        }

        /// <summary>
        /// With "###.0", 235 gives "23.5", 5 gives ".5" because # drops a leading zero, and -12
        /// gives "-1.2".
        /// </summary>
        [XmlIgnore()]
        public String Data0DoubleString {
            get {
                return Data0 != -32768 ? Data0Double.ToString("###.0") : "---";
            }
        }

        [XmlIgnore()]
        public Double Data1Double {
            get {
                return Data1 / 10.0;
            }
        }

        [XmlIgnore()]
        public String Data1DoubleString {
            get {
                return Data1 != -32768 ? Data1Double.ToString("###.0") : "---";
            }
        }

        [XmlIgnore()]
        public Double Data2Double {
            get {
                return Data2 / 10.0;
            }
        }

        [XmlIgnore()]
        public String Data2DoubleString {
            get {
                return Data2 != -32768 ? Data2Double.ToString("###.0") : "---";

            }
        }

        /// <summary>
        /// Returns the same text as Data0DoubleString, working out the division inline.
        /// </summary>
        [XmlIgnore()]
        public String Data0String {
            get {
                return Data0 != -32768 ? (Data0 / 10.0).ToString("###.0") : "---";
            }
        }

        [XmlIgnore()]
        public String Data1String {
            get {
                return Data1 != -32768 ? (Data1 / 10.0).ToString("###.0") : "---";
            }
        }

        [XmlIgnore()]
        public String Data2String {
            get {
                return Data2 != -32768 ? (Data2 / 10.0).ToString("###.0") : "---";
            }
        }

        /// <summary>
        /// Shows the short date in the current culture, then hour and minute padded to two digits.
        /// At 9:05 the time part is "09:05", and seconds are dropped.
        /// </summary>
        [XmlIgnore()]
        public String DateString {
            get {
                return string.Format("{0} {1:D2}:{2:D2}",
                    Date.ToShortDateString(),
                    Date.Hour,
                    Date.Minute);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild records.
        /// </summary>
        public TDBRecords() { /* Blank Constructor for LoadAndSave XML */ }
        #endregion Constructor
    }

    [Serializable()]
    public class TDBRecordsDevice : IDisposable
    {
        public TDBRecordsDevice()
        {
            // Rows starts empty rather than null, which Copy relies on when it calls AddRange on a
            // fresh instance.
            Rows = new List<TDBRecords>();
        }

        /// <summary>
        /// Does nothing when the file does not exist, so the current IDDevice and Rows stay as they
        /// are.
        /// </summary>
        public void Load()
        {
            XmlSerializer s;
            MemoryStream mstr;
            ZipStorer zip;
            string nfs;
            TDBRecordsDevice po;

            // The GUID in its default hyphenated form is appended directly to DatabasePath and
            // followed by the .dxz extension.
            nfs = MyApplication.DatabasePath + IDDevice.ToString() + ".dxz";

            if (File.Exists(nfs) == true)
            {
                try
                {
                    mstr = new MemoryStream();
                    zip = ZipStorer.Open(nfs, FileAccess.Read);
                    // Only the first archive entry is read, and Save always writes a single entry.
                    // An empty archive throws here; the message is shown and the object keeps its
                    // previous data. The archive is closed either way, so the file is not left
                    // locked.
                    try
                    {
                        zip.ExtractFile(zip.ReadCentralDir()[0], mstr);
                    }
                    finally
                    {
                        zip.Close();
                    }
                    // The stream is rewound after extraction so the deserializer reads the XML
                    // from its start.
                    mstr.Seek(0, SeekOrigin.Begin);
                    s = new XmlSerializer(typeof(TDBRecordsDevice));
                    po = (s.Deserialize(mstr) as TDBRecordsDevice);
                    // The fields are copied from a separate deserialized instance because
                    // XmlSerializer cannot fill an existing object.
                    IDDevice = po.IDDevice;
                    Rows = po.Rows;
                    mstr.Close();
                    mstr.Dispose();
                    s = null;
                    mstr = null;
                    zip = null;
                }
                catch (Exception err)
                {
                    // Errors are shown to the user and not rethrown, so a caller cannot tell a
                    // failed load from a successful one.
                    WRSMessageBox.Show(EEventlog.Error, err.Message, "WinRecorderStore", "DBDevice");
                }
            }
        }

        public void Save()
        {
            XmlSerializer s;
            MemoryStream mstr;
            ZipStorer zip;
            string nfs;

            nfs = MyApplication.DatabasePath + IDDevice.ToString() + ".dxz";

            // Backup
            try
            {
                // Each backup step has its own try, so a failure is reported and the save still
                // goes ahead.
                if (File.Exists(nfs + ".bkp") == true)
                {
                    MyApplication.SharedFile(nfs + ".bkp");
                    File.Delete(nfs + ".bkp");
                }
            }
            catch (Exception err)
            {
                WRSMessageBox.Show(EEventlog.Error, err.Message, "WinRecorderStore", "DBDevice");
            }

            try
            {
                if (File.Exists(nfs) == true)
                {
                    // Moving the current archive aside keeps exactly one earlier generation as the
                    // .bkp file.
                    File.Move(nfs, nfs + ".bkp");
                    MyApplication.SharedFile(nfs + ".bkp");
                }
            }
            catch (Exception err)
            {
                WRSMessageBox.Show(EEventlog.Error, err.Message, "WinRecorderStore", "DBDevice");
            }

            // Save
            mstr = new MemoryStream();
            s = new XmlSerializer(typeof(TDBRecordsDevice));
            s.Serialize(mstr, this);
            // Rewinds the stream after serializing so the archive entry receives the whole XML.
            mstr.Position = 0;
            mstr.Seek(0, SeekOrigin.Begin);
            zip = ZipStorer.Create(nfs, "Win Recorder Store Database");
            // The entry name is not checked on Load, which simply takes the first entry.
            zip.AddStream(ZipStorer.Compression.Deflate, "Database.xml", mstr, DateTime.Now, "File Data");
            zip.Close();
            MyApplication.SharedFile(nfs);
            mstr.Close();
            mstr.Dispose();
            mstr = null;
            s = null;
        }

        /// <summary>
        /// Makes a shallow copy. The list is new but holds the same TDBRecords objects, so editing
        /// a row affects both copies, while adding or removing rows affects only one.
        /// </summary>
        public TDBRecordsDevice Copy()
        {
            TDBRecordsDevice t = new TDBRecordsDevice();
            t.IDDevice = new Guid(IDDevice.ToByteArray());
            t.Rows.AddRange(Rows);
            return t;
        }

        #region Public Properties
        public Guid IDDevice {
            get;
            set;
        }

        public List<TDBRecords> Rows {
            get;
            set;
        }
        #endregion Public Properties

        #region Methods
        /// <summary>
        /// The new record is not added to Rows; the caller must add it.
        /// </summary>
        public TDBRecords NewRow()
        {
            return new TDBRecords();
        }
        #endregion Methods

        #region IDisposable Members
        /// <summary>
        /// Only suppresses finalization; no resources are released.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Members

    }
}
