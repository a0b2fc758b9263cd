/*
 * Keeps a log of Modbus exchanges. Each new instance pushes the previous current record onto a
 * shared static queue and becomes the current record itself. Run starts a background thread that,
 * about once a second, appends the queued records as text lines to ModbusLog.txt in the common
 * application data folder. It keeps doing so while Working is true and the configured COM port is
 * open, and passes the file to MyApplication.SharedFile after each batch. Stop clears Working, so
 * the loop ends after its current pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;

namespace WinRecorderStore.Modbus {
	[Serializable]
  public class TModbusLog
  {	
		/// <summary>
		/// ÉçÉOä«óùä÷êîÇílóp
		/// </summary>
		private static Queue<TModbusLog> Logs { get; set; }
		
		/// <summary>
		/// ä«óùíÜÇÃÉÇÉWÉÖÅ[Éã
		/// </summary>
		public static TModbusLog Current { get; set; }

		/// <summary>
		/// COÉJÅ[ÉhÉçÉOÇãLò^íÜ
		/// </summary>
		public static bool Working { get; set; }
		
		/// <summary>
		/// é¿çsì˙é˙
		/// </summary>
		public string DateSend { get; set; }

		/// <summary>
		/// é¿çsåãâ 
		/// </summary>
		public List<byte> Send { get; set; }
		
		/// <summary>
		/// é¿çsì˙é˙
		/// </summary>
		public string DateReceive { get; set; }

		/// <summary>
		/// å¸êM
		/// </summary>
		public int ReceivePack { get; set; }

		/// <summary>
		/// åãâ 
		/// </summary>
		private List<byte> _Receive;
		public List<byte> Receive {
			get {
				return _Receive;
			}
			set {
				_Receive = value;
			}
		}

		/// <summary>
		/// É^ÉCÉÄÉAÉEÉg
		/// </summary>
		public bool Timeout { get; set; }

    /// <summary>
		/// ÉRÉìÉXÉgÉâÉNÉ^
		/// </summary>
		public TModbusLog () {
			//ó†ÇÃÉIÉuÉWÉFÉNÉgÇ™ÇªÇ±Ç…ë∂ç›Ç∑ÇÈÇ©
			if(Logs == null) { Logs = new Queue<TModbusLog>(); }
			// A record is queued only when a newer one replaces it, so the latest record stays in
			// Current and is not written until another instance is created.
			if(Current != null) {
                lock(Logs) { Logs.Enqueue(Current); }
            }
			// The time of day has three-digit milliseconds appended. DateTime.Now is read twice,
			// so the two parts come from separate reads.
			DateSend = DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString("000");
			Send = new List<byte>();
			Receive = new List<byte>();
			Timeout = false;
			Current = this;
			// This placeholder stays in the log line unless a receive time is set later.
			DateReceive = "--:--:--.---";
		}

		/// <summary>
		/// ééÇ›ÇÃÉRÉ}ÉìÉhÇ»Ç«ÇÃèàóùäJén
		/// </summary>
		public static void Run() {
			// Run replaces the queue, so any records already queued are dropped.
			Logs = new Queue<TModbusLog>();
			Working = true;
			Thread LogManager = new Thread(TModbusLog.LogManager);
			LogManager.Start();
			return;
		}
		/// <summary>
		/// ÉçÉOíÜÅiÇªÇ±ílÇ™É[ÉçÇ©Ç≈Ç†ÇÍÇŒãLò^èIóπÅj
		/// </summary>
		private static void LogManager() {
			// The loop exits when Stop clears Working or the port closes, and any records still
			// queued are left unwritten.
			while(Working && TConfigFile.Setup.Modbus.COM.IsOpen){
				if(Logs.Count > 0) {	//ÉçÉOñ{ÇÕÅAÇªÇÍÇ…åãâ ííÇ◊Ç´Ç»ÇÁÇ∞
					try {
                        // The file is opened in append mode once per batch. If opening fails, the
                        // outer catch skips the batch and the records stay queued.
                        using(FileStream File = System.IO.File.Open(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "ModbusLog.txt", FileMode.Append, FileAccess.Write)) {
                            StreamWriter Write = new StreamWriter(File);
                            while(Logs.Count > 0) {
                                try {
                                    TModbusLog ModbusLog;
                                    lock(Logs) { ModbusLog = Logs.Dequeue(); }
                                    //ÉçÉOÉfÅ[É^ê∂ê¨
                                    System.Text.StringBuilder sb = new StringBuilder();
                                    //é¿çséûäEÉRÉ}ÉìÉhñºÇ◊Ç´Ç  Çπ
									sb.Append(ModbusLog.DateSend);	//é¿çséû
                                    sb.Append(" ");
                                    sb.Append("Send=");
								foreach (byte bc in ModbusLog.Send) {
									sb.Append(bc.ToString("X2"));
								}
                                    // Pads the send part to 50 characters so the receive part
                                    // lines up. A longer send part is not cut.
                                    while(sb.Length < 50) {
                                        sb.Append(" ");
                                    }
									sb.Append(ModbusLog.DateReceive);	//é¿çséû
									sb.Append(" ");
									sb.Append(string.Format("Receive[{0:D2}]=", ModbusLog.ReceivePack));
									// A timeout and an empty receive buffer both print the word
									// Timeout.
									if(ModbusLog.Timeout || ModbusLog.Receive.Count == 0) {
										sb.Append("Timeout");
									}else{
										// The last two received bytes are left out: seven bytes
										// print five, and one byte prints nothing.
										for (int i = 0; i < ModbusLog.Receive.Count - 2; i++) {
											sb.Append(ModbusLog.Receive[i].ToString("X2"));
										}
									}

                                    Write.WriteLine(sb.ToString());
                                    Write.Flush();
                                }catch {
                                    Write.WriteLine("Record Error");
                                    Write.Flush();
                                }
                            }
                        }
                        //ã§óLãyÇŸêgì‡Ç≈ÉVÉFÉAÅ[
                        MyApplication.SharedFile(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "ModbusLog.txt");
                    }catch {
                    }
                }
                Thread.Sleep(TimeSpan.FromSeconds(1));
            }
        }
		
		/// <summary>
		/// ÉçÉOê∂ê¨èIóπ
		/// </summary>
		public static void Stop() {
			Working = false;
		}
	}
}
