using System;
using System.Data;
using System.IO;

namespace WinRecorderStore.Database
{
    /// <summary>
    /// The event log: one event a row of the first table, columns ID, Type (byte, EEventlog),
    /// Date, Source and Description. It is saved in the database folder at each new event,
    /// through TFileDatabase as DBDevice is, so backups and restores take it with the devices.
    /// </summary>
    public static class DBEventLog
    {
        public static DataSet DSEventLog { get; set; }

        private static string FileName
        {
            get { return MyApplication.DatabasePath + "DBEventLog.dxz"; }
        }

        static DBEventLog()
        {
            DSEventLog = new DataSet("DBEventLog");
            DataTable Events = DSEventLog.Tables.Add("EventLog");
            DataColumn ID = Events.Columns.Add("ID", typeof(int));
            ID.AutoIncrement = true;
            Events.Columns.Add("Type", typeof(byte));
            Events.Columns.Add("Date", typeof(DateTime));
            Events.Columns.Add("Source", typeof(string));
            Events.Columns.Add("Description", typeof(string));
        }

        public static void Load()
        {
            Directory.CreateDirectory(MyApplication.DatabasePath);
            lock (DSEventLog)
            {
                DSEventLog.Clear();
                if (File.Exists(FileName))
                {
                    TFileDatabase DBFile = new TFileDatabase();
                    DBFile.Load(FileName);
                    DBFile.XMLDatabase.Position = 0;
                    DSEventLog.ReadXml(DBFile.XMLDatabase);
                    DBFile.Close();
                }
            }
        }

        public static void Add(EEventlog Type, string Source, string Description)
        {
            lock (DSEventLog)
            {
                DSEventLog.Tables[0].Rows.Add(null, (byte)Type, DateTime.Now, Source, Description);
                TFileDatabase DBFile = new TFileDatabase();
                DSEventLog.WriteXml(DBFile.XMLDatabase);
                DBFile.Save(FileName);
                DBFile.Close();
            }
        }
    }
}
