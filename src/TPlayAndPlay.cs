/*
 * Scans one serial port for Modbus slaves at addresses 1 to 32 and adds each device that answers
 * with a valid frame to the device table. The constructor starts StartScan on a thread. For each
 * address, StartScan starts ReceiveBufferManager, writes a read request and starts TimeoutManager,
 * then waits until the reader sets NextDevice or the timeout thread sets TimeoutStop. For device
 * types 0x4002 and 0x4003 the reader sends a second request and blocks on WaitExtraData while
 * ReceiveExtraDataManager fills MainID and SubID, which are used to match existing rows. The
 * static ComPortFind lets the first port that answers stop the scans on every other port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows;
using System.ComponentModel;
using WinRecorderStore.Database;
using System.Threading;
using System.Runtime.InteropServices;
using System.Data;

namespace WinRecorderStore
{
    /// <summary>
    /// Each instance scans one port; PropertyChanged is raised only for Status, from the
    /// ModbusAddress setter.
    /// </summary>
    public class TPlayAndPlay:INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so shared by all instances: the first port to get a valid frame writes its name
        /// here, and every other port's loop stops at its next check. Callers must set it to
        /// string.Empty before scanning; null fails both tests in the loop condition, so no address
        /// is polled.
        /// </summary>
        static public string ComPortFind { get; set; }

        private SerialPort COM;
        /// <summary>
        /// Milliseconds allowed from WriteTimeStart for a first byte, used by TimeoutManager and by
        /// each try in ReceiveExtraDataManager.
        /// </summary>
        private int Timeout;
        /// <summary>
        /// Frame of the current request; the reader compares it against the echo and reuses it for
        /// the extra-info request.
        /// </summary>
        private List<Byte> SendBuffer;
        /// <summary>
        /// Set by DataReceived and cleared before every write; all wait loops poll it.
        /// </summary>
        private bool ReceiveData;
        /// <summary>
        /// Set by TimeoutManager when nothing arrived in time; it releases both StartScan's wait
        /// and ReceiveBufferManager.
        /// </summary>
        private bool TimeoutStop;
        /// <summary>
        /// Set by ReceiveBufferManager once a reply has been handled or rejected.
        /// </summary>
        private bool NextDevice;
        private DateTime WriteTimeStart;
        /// <summary>
        /// Updated on each DataReceived event so the reader can wait for 200 ms of silence.
        /// </summary>
        private DateTime LastReceiveDataTime;

        /// <summary>
        /// Apart from the baud rate, the port is fixed at 8 data bits, no parity and one stop bit;
        /// scanning begins as soon as the object is constructed.
        /// </summary>
        public TPlayAndPlay(string ComPort, int Timeout, bool NewDeviceSearch)
        {
            COM = new SerialPort(ComPort);
            COM.BaudRate = TConfigFile.Setup.BaudRate;
            COM.Parity = Parity.None;
            COM.DataBits = 8;
            COM.StopBits = StopBits.One;

            this.Timeout = Timeout;

            Thread th = new Thread(StartScan);
            th.Start();
        }

        public override string ToString()
        {
            return COM.PortName;
        }

        private void StartScan()
        {
            try
            {
                // If Open throws, the catch marks the scan as done without polling any address.
                COM.Open();
                COM.DataReceived += new SerialDataReceivedEventHandler(COM_DataReceived);
                ModbusAddress = 1;
                while (ModbusAddress < 33 && (ComPortFind == string.Empty || ComPortFind == COM.PortName))
                {
                    SendBuffer = new List<byte>();
                    // The post-increment puts the current address in the frame and then advances
                    // the property: the frame for address 1 leaves ModbusAddress at 2, and after
                    // address 32 it reaches 33, which ends the loop.
                    SendBuffer.Add(ModbusAddress++);
                    SendBuffer.Add(0x03);
                    // Function 0x03 reads 0x0018 (24) registers from 0x000A; the two zero bytes
                    // leave room at the end for the CRC.
                    SendBuffer.Add(0x00); SendBuffer.Add(0x0A); SendBuffer.Add(0x00); SendBuffer.Add(0x18);
                    SendBuffer.Add(0x00); SendBuffer.Add(0x00);
                    Modbus.ModbusManager.ModbusCRC(ref SendBuffer, true);
                    // Buffers and flags are reset before the write so that a stale byte or flag
                    // from the previous address cannot count as this address's answer.
                    COM.DiscardInBuffer();
                    COM.DiscardOutBuffer();
                    ReceiveData = false;
                    TimeoutStop = false;
                    NextDevice = false;
                    // The reader starts before the write so it is already waiting; TimeoutManager
                    // starts after WriteTimeStart is set, because it measures from that time.
                    Thread th1 = new Thread(ReceiveBufferManager);
                    th1.Start();
                    COM.Write(SendBuffer.ToArray(), 0, SendBuffer.Count);
                    WriteTimeStart = DateTime.Now;
                    Thread th2 = new Thread(TimeoutManager);
                    th2.Start();
                    // Waits in 100 ms steps until one of the two helper threads ends this address.
                    while (NextDevice == false && TimeoutStop == false)
                        Thread.Sleep(100);
                }
                // 33 is past the last address; Status then shows --- instead of a count.
                ModbusAddress = 33;
                COM.Close();
            }
            catch
            {
                ModbusAddress = 33;
                if (COM.IsOpen)
                    COM.Close();
            }

            // Set on both the normal and the failure path, so a caller waiting for the end always
            // sees it.
            Finished = true;
        }

        private void COM_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            LastReceiveDataTime = DateTime.Now;
            ReceiveData = true;
        }

        private void TimeoutManager()
        {
            // Polls every 10 ms until a byte arrives or Timeout milliseconds pass since the write.
            while (ReceiveData == false && DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < Timeout)
                Thread.Sleep(10);
            if (ReceiveData == false)
                TimeoutStop = true;
        }

        private void ReceiveBufferManager()
        {
            while (ReceiveData == false && TimeoutStop == false)
                Thread.Sleep(10);
            // On a timeout NextDevice stays false; TimeoutStop alone releases StartScan.
            if (TimeoutStop == true) return;
            
            // Waits until 200 ms pass without a new DataReceived event, so the whole frame is
            // buffered before the single Read.
            while (DateTime.Now.Subtract(LastReceiveDataTime).TotalMilliseconds < 200)
                Thread.Sleep(10);
            
            byte[] buffer = new byte[4096];
            try
            {
                // One Read takes whatever is buffered, up to 4096 bytes.
                Int32 len = COM.Read(buffer, 0, 4096);
                byte[] buffer1 = new byte[len];
                Array.Copy(buffer, 0, buffer1, 0, len);
                List<byte> ReceiveBuffer = new List<byte>();
                ReceiveBuffer.AddRange(buffer1);
                Int16 EchoLength = 0;
                // Counts the positions where the received bytes equal the sent frame; a full match
                // means the line echoed the request, and the echo is removed. Example: 8 echoed
                // bytes followed by a 53-byte reply (3 header, 48 data, 2 CRC) leaves the 53
                // bytes. A reply shorter than the frame throws here and ends as no device.
                for (int i = 0; i < SendBuffer.Count; i++)
                    EchoLength += Convert.ToByte(SendBuffer[i] == ReceiveBuffer[i]);
                if (EchoLength == SendBuffer.Count)
                    ReceiveBuffer.RemoveRange(0, EchoLength);
                if (ReceiveBuffer.Count > 0)
                {
                    ReceiveBuffer.Add(0x0); ReceiveBuffer.Add(0x0);
                    Modbus.ModbusManager.ModbusCRC(ref ReceiveBuffer, false);
                    // After this call the last two bytes are zero only for a frame whose CRC
                    // matches. Any other frame is taken as no answer from this address.
                    if (BitConverter.ToInt16(ReceiveBuffer.ToArray(), ReceiveBuffer.Count - 2) != 0)
                    {
                        NextDevice = true;
                        return;
                    }
                    // The first port with a valid frame is recorded as the one holding the bus.
                    if (ComPortFind == string.Empty)
                        ComPortFind = COM.PortName;

                    // The device type is built from bytes 3 and 4, the first register of the
                    // reply.
                    UInt16 DeviceType = Modbus.ModbusManager.GetUInt16(ReceiveBuffer[4], ReceiveBuffer[3]);

                    // Get Extra Info //
                    if (DeviceType == 0x4002 | DeviceType == 0X4003)
                    {
                        // Cleared first, because ReceiveExtraDataManager appends characters to
                        // them.
                        MainID = string.Empty;
                        SubID = string.Empty;

                        SendBuffer.Clear();
                        SendBuffer.Add(ReceiveBuffer[0]);
                        SendBuffer.Add(0x03);
                        // Second read of 0x0010 (16) registers from 0x0023 at the replying
                        // address; 16 registers give 0x20 data bytes, the count
                        // ReceiveExtraDataManager checks.
                        SendBuffer.Add(0x00); SendBuffer.Add(0x23); SendBuffer.Add(0x00); SendBuffer.Add(0x10);
                        SendBuffer.Add(0x00); SendBuffer.Add(0x00);
                        Modbus.ModbusManager.ModbusCRC(ref SendBuffer, true);

                        COM.DiscardInBuffer();
                        COM.DiscardOutBuffer();
                        ReceiveData = false;
                        COM.Write(SendBuffer.ToArray(), 0, SendBuffer.Count);
                        WriteTimeStart = DateTime.Now;
                        // The event exists before the reader starts, so its Set cannot be lost.
                        WaitExtraData = new ManualResetEvent(false);
                        WaitExtraData.Reset();
                        Thread th = new Thread(ReceiveExtraDataManager);
                        th.Start();
                        // Blocks until ReceiveExtraDataManager sets the event on one of its exit
                        // paths.
                        WaitExtraData.WaitOne();
                        // Setting the event is the reader's last use of it.
                        WaitExtraData.Close();
                    }

                    // The device counts as new unless a row already holds this address or, for
                    // types 0x4002 and 0x4003, a row has the same non-empty Main and Sub.
                    bool NewAddress = true;
                    foreach (DataRow DWrite in Database.Devices.DBDevice.DSApplication.DeviceTable)
                        if ((Byte)DWrite["Address"] == ReceiveBuffer[0])
                        {
                            NewAddress = false;
                            break;
                        }
                        else if (DeviceType == 0x4002 | DeviceType == 0X4003)
                            if (DWrite["Main"].ToString() == MainID && MainID != string.Empty
                                && DWrite["Sub"].ToString() == SubID && SubID != string.Empty)
                            {
                                // Same Main and Sub under another address: the row takes the new
                                // address and is saved, and its tree item, if found under the
                                // stand-alone node, is queued for removal there and for adding as
                                // a network item.
                                DWrite["Address"] = ReceiveBuffer[0];
                                Database.Devices.DBDevice.Save();
                                IEnumerable<TTreeViewItem> Source = TTreeViewItem.StandAloneNode.Items.Where(
                                    Source1 => Source1.Main_ID == MainID && Source1.Sub_ID == SubID);
                                if (Source.Count() > 0)
                                {
                                    TTreeViewItem ModbusNodesStandAlone = Source.First();
                                    ModbusNodesStandAlone.ModbusAddress = ReceiveBuffer[0];
                                    ModbusNodesStandAlone.DeviceType = TTreViewItemType.Network;
                                    TTreeViewItem.StandAloneNodeRemove.Enqueue(ModbusNodesStandAlone);
                                    TTreeViewItem.NetworkerNodeAdd.Enqueue(ModbusNodesStandAlone);
                                }
                                NewAddress = false;
                                break;
                            }
                    if (NewAddress == true)
                    {
                        DataRow add = Database.Devices.DBDevice.DSApplication.DeviceTable.NewRow();

                        // Create New Unique Identify
                        byte[] IDDeviceBytes = new byte[16];
                        // Random fills 16 bytes that become the Guid key.
                        Random rnd = new Random();
                        rnd.NextBytes(IDDeviceBytes);
                        // The same value keys both the new row and the ListDevices entry.
                        Guid IDDevice = new Guid(IDDeviceBytes);
                        add["IDDevice"] = IDDevice;

                        add["Type"] = DeviceType;
                        // 0x3000 and 0x3001 get CRS-NET, 0x4002 gets CRR and 0x4003 gets HTR with
                        // Main and Sub; any other type leaves Firmware unset.
                        switch (DeviceType)
                        {
                            case 0x3000: // 12288
                            case 0x3001: // 12289
                                add["Firmware"] = "CRS-NET";
                                break;
                            case 0x4002:
                                add["Firmware"] = "CRR";
                                add["Main"] = MainID;
                                add["Sub"] = SubID;
                                break;
                            case 0x4003:
                                add["Firmware"] = "HTR";
                                add["Main"] = MainID;
                                add["Sub"] = SubID;
                                break;
                        }
                        add["Address"] = ReceiveBuffer[0];
                        add["Date"] = DateTime.Now;

                        Database.Devices.DBDevice.DSApplication.DeviceTable.Rows.Add(add);
                        Database.Devices.DBDevice.Save();

                        // The saved row is also queued on NewDeviceList.
                        TTreeViewItem.NewDeviceList.Enqueue(add);

                        // Registra tan quanto um device da lista de device para realizar o rewrite
                        TDBRecordsDevice newDevice = new TDBRecordsDevice();
                        newDevice.IDDevice = IDDevice;
                        Database.Devices.DBDevice.ListDevices.Add(newDevice);
                    }
                }
            }
            catch
            {
            }
            // Reached after a handled reply and after any exception, including a reply shorter
            // than the sent frame, so the scan moves to the next address.
            NextDevice = true;
        }

        /// <summary>
        /// Filled by ReceiveExtraDataManager from the extra-info reply and compared with the Main
        /// and Sub columns.
        /// </summary>
        private string MainID;
        private string SubID;
        /// <summary>
        /// Created for each extra-info request and closed by the scanning thread after WaitOne
        /// returns.
        /// </summary>
        ManualResetEvent WaitExtraData;

        /// <summary>
        /// Runs on its own thread for one extra-info request and shares ReceiveData, WriteTimeStart
        /// and SendBuffer with the scan.
        /// </summary>
        private void ReceiveExtraDataManager()
        {
            // Each attempt waits up to Timeout from the last write, and after the third timeout
            // the read gives up. Giving up and an exception reply both clear Main and Sub and set
            // WaitExtraData so the scan can continue; so does a read that fails.
            int Retry = 0;
            while (true)
            {
                while (Retry < 3 && ReceiveData == false)
                {
                    while (DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < Timeout && ReceiveData == false)
                        Thread.Sleep(10);
                    if (ReceiveData == true)
                        break;
                    Retry++;
                    if (Retry >= 3)
                    {
                        MainID = string.Empty;
                        SubID = string.Empty;
                        WaitExtraData.Set();
                        return;
                    }
                    // A resend clears the buffers and the flag and restarts the timeout clock, as
                    // the first write did.
                    COM.DiscardInBuffer();
                    COM.DiscardOutBuffer();
                    ReceiveData = false;
                    COM.Write(SendBuffer.ToArray(), 0, SendBuffer.Count);
                    WriteTimeStart = DateTime.Now;
                }

                byte[] buffer;
                try
                {
                    List<byte> ReceiveBuffer = new List<byte>();
                    buffer = ReadCOMBuffer(ref ReceiveBuffer);
                    if (ReceiveBuffer.Count > 0)
                    {
                        ReceiveBuffer.Add(0x0); ReceiveBuffer.Add(0x0);
                        Modbus.ModbusManager.ModbusCRC(ref ReceiveBuffer, false);
                        // A bad CRC resends the request and waits again; this path does not
                        // advance Retry.
                        if (BitConverter.ToInt16(ReceiveBuffer.ToArray(), ReceiveBuffer.Count - 2) != 0)
                        {
                            COM.DiscardInBuffer();
                            COM.DiscardOutBuffer();
                            ReceiveData = false;
                            COM.Write(SendBuffer.ToArray(), 0, SendBuffer.Count);
                            WriteTimeStart = DateTime.Now;
                            continue;
                        }
                        // Rejects an exception reply (0x80 set in the function byte) or a byte
                        // count other than 0x20.
                        if (((buffer[1] & 0x80) == 0x80) || (buffer[2] != 0x20))
                        {
                            MainID = string.Empty;
                            SubID = string.Empty;
                            WaitExtraData.Set();
                            return;
                        }
                        // buffer is the array returned before the two check bytes were appended,
                        // so Length - 2 stops at the CRC. Bytes 3 to 18 form MainID and bytes 19
                        // onward form SubID, skipping zero bytes; a 37-byte reply gives 16 bytes
                        // to each.
                        for (int i = 3; i < buffer.Length - 2; i++)
                        {
                            byte Value = buffer[i];
                            if (i < 19)
                            {
                                if (Value != 0x0)
                                    MainID += Convert.ToChar(Value);
                            }
                            else
                            {
                                if (Value != 0x0)
                                    SubID += Convert.ToChar(Value);
                            }
                        }
                        WaitExtraData.Set();
                    }
                    else
                        WaitExtraData.Set();
                }
                catch
                {
                    // A port error or an empty read still releases the scan thread.
                    WaitExtraData.Set();
                }
                return;
            }
        }

        /// <summary>
        /// Polls BytesToRead every 4 ms and stops after five checks in a row without change, about
        /// 20 ms of quiet, then reads everything buffered. A leading 0x00 is dropped; if no bytes
        /// arrived, indexing element 0 throws, which the caller's catch handles.
        /// </summary>
        private byte[] ReadCOMBuffer(ref List<byte> ReceiveBuffer)
        {
            int QuietChecks = 0, LastNumBytes = 0;
            while (QuietChecks < 5)
            {
                Thread.Sleep(4);
                if (LastNumBytes != COM.BytesToRead)
                {
                    QuietChecks = 0;
                    LastNumBytes = COM.BytesToRead;
                }
                else QuietChecks++;
            }

            byte[] buffer = new byte[COM.BytesToRead];
            COM.Read(buffer, 0, buffer.Length);
            ReceiveBuffer.AddRange(buffer);
            if (ReceiveBuffer[0] == 0x0) ReceiveBuffer.RemoveAt(0);
            return ReceiveBuffer.ToArray();
        }

        byte _modbusaddress;
        /// <summary>
        /// Setting it raises Status, because the Status text is built from it.
        /// </summary>
        byte ModbusAddress
        {
            get
            {
                return _modbusaddress;
            }
            set
            {
                _modbusaddress = value;

                NotifyPropertyChanged("Status");
            }
        }
        /// <summary>
        /// Set by StartScan once the port is closed or has failed to open.
        /// </summary>
        public bool Finished { get; set; }
        public string ComPortName { get { return COM.PortName; } }
        /// <summary>
        /// Below 33 this shows the port name, tabs and ModbusAddress as two digits out of 32, such
        /// as COM1 then 05 / 32; at 33 it shows --- instead.
        /// </summary>
        public string Status
        {
            get
            {
                if (ModbusAddress < 33)
                    return string.Format("{0}\t\t\t{1:D2} / 32", COM.PortName, ModbusAddress);
                return string.Format("{0}\t\t\t---", COM.PortName);
            }
        }

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
        }

        #endregion
    }

}
