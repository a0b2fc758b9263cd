/*
 * Records wireless request and reply exchanges and appends them to a shared text log from a
 * background thread. Each new TWirelessModbusLog becomes Current and pushes the previous Current
 * into a static queue, so an exchange is queued only when the next one starts, after its reply
 * fields have been filled in. Run creates a fresh queue, sets Working and starts LogManager, which
 * once a second drains the queue into WirelessModbusLog.txt under the common application data
 * folder. The thread ends once Stop clears Working or the wireless port is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;

namespace WinRecorderStore.Modbus
{
    [Serializable]
    public class TWirelessModbusLog
    {
        private List<byte> _Receive;
        private static Queue<TWirelessModbusLog> Logs { get; set; }

        public static TWirelessModbusLog Current { get; set; }

        /// <summary>
        /// True only while Working is set and Current is non-null, that is, while there is a
        /// started exchange to fill in.
        /// </summary>
        public static Boolean CANSave
        {
            get { return (Working == true) && (Current != null); }
        }
        public static Boolean Working { get; set; }

        public String DateSend { get; set; }
        public List<Byte> Send { get; set; }
        public String DateReceive { get; set; }
        public int ReceivePack { get; set; }
        public List<Byte> Receive
        {
            get { return _Receive; }
            set { _Receive = value; }
        }
        public Boolean Timeout { get; set; }

        /// <summary>
        /// The queue is created here if Run has not been called yet; Enqueue runs under the same
        /// lock that LogManager uses for Dequeue.
        /// </summary>
        public TWirelessModbusLog()
        {
            if (TWirelessModbusLog.Logs == null)
                TWirelessModbusLog.Logs = new Queue<TWirelessModbusLog>();

            if (TWirelessModbusLog.Current != null)
            {
                lock (TWirelessModbusLog.Logs)
                {
                    TWirelessModbusLog.Logs.Enqueue(TWirelessModbusLog.Current);
                }
            }
            TWirelessModbusLog.Current = this;

            // The send time is the long time string plus milliseconds padded to three digits, so 7
            // ms gives ".007"; DateReceive starts as a placeholder of the same shape.
            DateSend = DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString("000");
            Send = new List<byte>();
            Receive = new List<byte>();
            Timeout = false;
            DateReceive = "--:--:--.---";
        }

        /// <summary>
        /// Replaces the queue, so anything queued before this call is dropped, while Current is
        /// kept and gets queued by the next constructor.
        /// </summary>
        public static void Run()
        {
            TWirelessModbusLog.Logs = new Queue<TWirelessModbusLog>();
            TWirelessModbusLog.Working = true;
            Thread thr = new Thread(LogManager);
            thr.Start();
        }
        private static void LogManager()
        {
            while ((TWirelessModbusLog.Working == true) && (TConfigFile.Setup.WModbus.WCOM.IsOpen))
            {
                if (TWirelessModbusLog.Logs.Count > 0)
                {
                    try
                    {
                        using (FileStream file = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "WirelessModbusLog.txt", FileMode.Append, FileAccess.Write))
                        {
                            StreamWriter writer = new StreamWriter(file);
                            // Entries added while writing are drained too, before the file is
                            // closed and passed to SharedFile.
                            while (TWirelessModbusLog.Logs.Count > 0)
                            {
                                try
                                {
                                    TWirelessModbusLog Log;
                                    lock (TWirelessModbusLog.Logs)
                                    {
                                        Log = TWirelessModbusLog.Logs.Dequeue();
                                    }

                                    StringBuilder Txt = new StringBuilder();
                                    Txt.Append(Log.DateSend);
                                    Txt.Append(" ");
                                    Txt.Append("Send=");
                                    foreach (Byte b in Log.Send)
                                        Txt.Append(b.ToString("X2"));

                                    // Pads the send part to 50 characters so the receive column
                                    // lines up; a longer send part is left as it is.
                                    while (Txt.Length < 50)
                                        Txt.Append(" ");

                                    Txt.Append(Log.DateReceive);
                                    Txt.Append(" ");
                                    Txt.Append(String.Format("Receive[{0:D2}]=", Log.ReceivePack));
                                    // An empty reply counts as a timeout; otherwise every byte
                                    // except the last two is written as hex, so a 7-byte reply
                                    // prints 5 bytes.
                                    if ((Log.Timeout == true) || (Log.Receive.Count == 0))
                                        Txt.Append("Timeout");
                                    else
                                        for (int i = 0; i < Log.Receive.Count - 2; i++)
                                            Txt.Append(Log.Receive[i].ToString("X2"));

                                    writer.WriteLine(Txt.ToString());
                                    writer.Flush();
                                }
                                catch
                                {
                                    // A record that fails after Dequeue gets a marker line and is
                                    // not retried; draining continues with the next one.
                                    writer.WriteLine("Record Error");
                                    writer.Flush();
                                }
                            }
                        }
                        MyApplication.SharedFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "WirelessModbusLog.txt");
                    }
                    catch
                    {
                    }
                }
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }
        /// <summary>
        /// Only clears the flag; the thread sees it at its next loop check, which can be after a
        /// full drain and a one-second sleep.
        /// </summary>
        public static void Stop()
        {
            TWirelessModbusLog.Working = false;
        }
    }
}
