using System;
using System.Data;
using System.IO;

namespace WinRecorderStore.Database
{
    /// <summary>
    /// The event log: one event a row of the first table, columns ID, Type (byte, EEventlog),
    /// Date, Source and Description. It is saved in the database folder at each new event.
    /// </summary>
    public static class DBEventLog
    {
        public static DataSet DSEventLog { get; set; }

        private static string FileName
        {
            get { return MyApplication.DatabasePath + "EventLog.xml"; }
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
                    DSEventLog.ReadXml(FileName);
                }
            }
        }

        public static void Add(EEventlog Type, string Source, string Description)
        {
            lock (DSEventLog)
            {
                DSEventLog.Tables[0].Rows.Add(null, (byte)Type, DateTime.Now, Source, Description);
                DSEventLog.WriteXml(FileName);
            }
            MyApplication.SharedFile(FileName);
        }
    }
}
