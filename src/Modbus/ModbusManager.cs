/*
 * Drives a Modbus RTU master over one serial port: it polls each networked recorder for status
 * and, on request, writes parameters, sends commands and downloads stored records. COMPortStatus
 * opens the port and starts Polling on its own thread. For each exchange, Polling builds a frame
 * with ModbusCRC, writes it with WriteCOMBuffer, starts a receive thread and blocks on NextMessage
 * until that thread sets it. SendBuffer, SendsNumber, CurrentDevice, ReceiveData, WriteTimeStart
 * and DownloadStep are shared between the sending and receiving threads, so they are set before
 * each receive thread starts. Public request methods enqueue a device and raise SuspendPooling,
 * which makes Polling drain the queues. Downloaded bytes are decoded on a further thread, checked
 * against limits and imported into the device database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using WinRecorderStore.Database;
using WinRecorderStore.Multilanguage;
using System.Threading;

namespace WinRecorderStore.Modbus
{
    /// <summary>
    /// UI-facing request methods only enqueue work. The frames themselves are written from the
    /// polling thread and the receive threads it starts.
    /// </summary>
    public class ModbusManager
    {
        private TTranslate Translate = new TTranslate(true);

        /// <summary>
        /// Sets the defaults: 19200 baud, 8 data bits, no parity, one stop bit, 3000 ms reply
        /// timeout, 2 s polling interval, 2 minute offline recheck and 3 attempts. The port is not
        /// opened here; COMPortStatus opens it.
        /// </summary>
        public ModbusManager()
        {
            COM = new SerialPort();
            COM.BaudRate = 19200;
            COM.Parity = Parity.None;
            COM.DataBits = 8;
            COM.StopBits = StopBits.One;
            // SerialPort raises DataReceived only once at least five bytes are waiting. A Modbus
            // exception reply (address, function, code, two CRC bytes) is five bytes long.
            COM.ReceivedBytesThreshold = 5;

            // The handler runs on the SerialPort event thread. It only records the arrival time
            // and raises ReceiveData for the threads that spin on it.
            COM.DataReceived += COM_DataReceived;
            Timeout = 3000;
            PollingTime = 2;
            // If no port is found, COMPortName keeps its default until the caller sets it.
            String[] Ports = COMPortList();
            if (Ports.Count() > 0)
                COMPortName = Ports[0];

            DeviceList = new List<TTreeViewItem>();
            ParamsListToProcess = new Queue<TTreeViewItem>();
            CommandListToProcess = new Queue<TModbusCommand>();
            DownloadList = new Queue<TTreeViewItem>();
            TotalDownloadList = new Queue<TTreeViewItem>();
            SuspendPooling = false;
            CheckOFFLineTime = 2;
            Attempts = 3;
        }

        /// <summary>
        /// Frame of the current exchange. It is kept in a field so the receive thread can resend
        /// the same bytes after a timeout.
        /// </summary>
        private List<byte> SendBuffer;
        /// <summary>
        /// Moment the last write finished. Reply timeouts and the polling interval are both
        /// measured from it.
        /// </summary>
        private DateTime WriteTimeStart;
        /// <summary>
        /// Cleared by WriteCOMBuffer just before each write and set by COM_DataReceived. The
        /// receive methods wait on it to tell a reply from a timeout.
        /// </summary>
        private bool ReceiveData;
        private void COM_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // This timestamp is what SuspendPoolingLifeTime compares against its 10 second window.
            LastReceiveDataTime = DateTime.Now;
            this.ReceiveData = true;
            if (TModbusLog.Working)
                TModbusLog.Current.DateReceive = DateTime.Now.ToLongTimeString() + "." + DateTime.Now.Millisecond.ToString("000");
        }
        /// <summary>
        /// Timeout in milliseconds
        /// </summary>
        public int Timeout { get; set; }
        /// <summary>
        /// Polling time in second
        /// </summary>
        public int PollingTime { get; set; }
        /// <summary>
        /// Number of attempts
        /// </summary>
        public short Attempts { get; set; }
        /// <summary>
        /// OFF--line time in minutes, the devices in OFF line state will be checked once the this time is over
        /// </summary>
        public int CheckOFFLineTime { get; set; }

        public SerialPort COM { get; set; }
        public string[] COMPortList()
        {
            return SerialPort.GetPortNames();
        }
        public string COMPortName { get; set; }

        public List<TTreeViewItem> DeviceList { get; set; }
        /// <summary>
        /// Device addressed by the exchange in progress. The receive threads write its status,
        /// values and WaitingProcessRequests flag.
        /// </summary>
        private TTreeViewItem CurrentDevice { get; set; }

        /// <summary>
        /// Handle of the last polling receive thread. Each poll starts a new one.
        /// </summary>
        private Thread TReceivePolling;
        /// <summary>
        /// Released by a receive thread when its exchange ends. A new event is created for each
        /// exchange before the write, so a Set left over from an earlier exchange cannot release
        /// the next wait.
        /// </summary>
        private ManualResetEvent NextMessage;
        /// <summary>
        /// Number of timed-out tries of the current frame. It is reset to 0 before each first write
        /// and compared with Attempts.
        /// </summary>
        private byte SendsNumber;
        DateTime LastReceiveDataTime;
        private bool _SuspendPooling;
        /// <summary>
        /// While true, Polling stops starting new device polls and processes the request queues
        /// instead.
        /// </summary>
        public bool SuspendPooling
        {
            get { return _SuspendPooling; }
            set
            {
                _SuspendPooling = value;
            }
        }
        /// <summary>
        /// Blocks while SuspendPooling is set and data arrived less than 10 seconds ago, then
        /// clears the flag. While the event log form is active, the timestamp is renewed every 100
        /// ms, so the wait continues for as long as that form stays active.
        /// </summary>
        private void SuspendPoolingLifeTime()
        {
            while (_SuspendPooling && (DateTime.Now.Subtract(LastReceiveDataTime).TotalSeconds < 10))
            {
                if (MyApplication.IsEventLogFormActive)
                    LastReceiveDataTime = DateTime.Now;
                Thread.Sleep(100);
            }
            _SuspendPooling = false;
        }
        /// <summary>
        /// Computes the Modbus RTU CRC-16 (initial 0xFFFF, reflected polynomial 0xA001) over every
        /// byte except the last two and writes it into those two bytes. The list needs at least two
        /// bytes. Senders append two zero placeholders first. Receivers append two zeros to a whole
        /// received frame, so the CRC also covers the frame's own CRC bytes and comes out 0 when
        /// the frame is intact.
        /// </summary>
        public static void ModbusCRC(ref List<byte> Buffer, bool isSend)
        {
            int CRCFull = 0xFFFF;
            int CRCHigh, CRCLow;
            // The loop stops two bytes short so the placeholders are not part of the checksum. For
            // example, a Count of 8 hashes bytes 0 to 5 and writes into 6 and 7.
            for (int i = 0; i < Buffer.Count - 2; i++)
            {
                CRCFull ^= Buffer[i];
                for (int j = 0; j < 8; j++)
                {
                    // A set low bit shifts out and is folded back with 0xA001. This is the
                    // bit-reversed form of the 0x8005 polynomial used by Modbus.
                    if ((CRCFull & 1) == 1)
                    {
                        CRCFull >>= 1;
                        CRCFull ^= 0xA001;
                    }
                    else
                        CRCFull >>= 1;
                }
            }
            // On a little-endian machine, GetBytes puts the low byte first. It goes into the
            // earlier slot, matching the low-byte-first CRC order of Modbus RTU.
            byte[] Temp = BitConverter.GetBytes(CRCFull);
            CRCLow = Temp[0];
            CRCHigh = Temp[1];
            Buffer[Buffer.Count - 2] = Convert.ToByte(CRCLow);
            Buffer[Buffer.Count - 1] = Convert.ToByte(CRCHigh);
        }
        /// <summary>
        /// Toggles the connection. An open port has its command and partial-download queues
        /// cleared, is closed, and its logging stops. A closed port is opened with COMPortName, a
        /// new Polling thread is started, and logging begins if the setup asks for it. If opening
        /// fails, IsConnected is cleared and the exception message is shown.
        /// </summary>
        public void COMPortStatus()
        {
            if (COM.IsOpen)
            {
                CommandListToProcess.Clear();
                DownloadList.Clear();
                COM.Close();
                SuspendPooling = false;
                // Releases a polling or request loop blocked in WaitOne so it can see the closed
                // port and leave its loop.
                if (NextMessage != null)
                    NextMessage.Set();
                if (TModbusLog.Working)
                    TModbusLog.Stop();
            }
            else
                try
                {
                    COM.PortName = COMPortName;
                    COM.Open();
                    // Polling keeps running while COM.IsOpen, so closing the port through this
                    // method is what ends the thread.
                    Thread TModbus = new Thread(Polling);
                    TModbus.Start();
                    if (TConfigFile.Setup.ModbusLogRequest)
                        TModbusLog.Run();
                }
                catch (System.IO.IOException Ex)
                {
                    TConfigFile.Setup.IsConnected = false;
                    WRSMessageBox.Show(EEventlog.Warning, Ex.Message, "WinRecorderStore", "Modbus Module");
                }
                catch (Exception Ex)
                {
                    TConfigFile.Setup.IsConnected = false;
                    WRSMessageBox.Show(EEventlog.Error, Ex.Message, "WinRecorderStore", "Modbus Module");
                }
        }
        /// <summary>
        /// Waits up to Timeout ms after the last write for any data. On silence it marks the device
        /// offline, ends a running download by setting DownloadStep to -1 with a warning, and flags
        /// the current log entry as a timeout.
        /// </summary>
        private void TimeoutManager()
        {
            while (!this.ReceiveData && DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < Timeout)
                Thread.Sleep(10);
            if (!this.ReceiveData)
            {
                CurrentDevice.DeviceStatus = EDeviceStatus.OFFLine;
                if (DownloadStep > 0)
                {
                    DownloadStep = -1;
                    WRSMessageBox.Show(EEventlog.Warning, Translate.TXT286, Translate.TXT285, CurrentDevice.Description);
                }
                if (TModbusLog.Working)
                    TModbusLog.Current.Timeout = true;
            }
        }
        /// <summary>
        /// Writes a frame only when the port is open. A closed port sends nothing and leaves
        /// ReceiveData and WriteTimeStart unchanged.
        /// </summary>
        private void WriteCOMBuffer(ref List<byte> SendBuffer)
        {
            if (COM.IsOpen)
            {
                // Stale bytes from an earlier exchange are dropped, so the next read holds only
                // the reply to this frame.
                COM.DiscardInBuffer();
                COM.DiscardOutBuffer();
                // Cleared before the write, so a DataReceived event raised by the reply sets it
                // again.
                this.ReceiveData = false;
                COM.Write(SendBuffer.ToArray(), 0, SendBuffer.Count);
                // Stamped after Write returns, so the timeout counts from the end of the
                // transmission.
                WriteTimeStart = DateTime.Now;
                if (TModbusLog.Working)
                {
                    TModbusLog LogInfo = new TModbusLog();
                    LogInfo.Send = SendBuffer;
                }
            }
        }
        /// <summary>
        /// Waits until the input buffer has stopped growing for five checks in a row, 4 ms apart
        /// (about 20 ms of quiet), then reads every waiting byte. It appends them to ReceiveBuffer
        /// and returns them as an array. With a steady stream, the quiet counter keeps resetting
        /// and the read waits.
        /// </summary>
        private byte[] ReadCOMBuffer(ref List<byte> ReceiveBuffer)
        {
            int QuietChecks = 0;
            int LastNumBytes = 0;
            while (QuietChecks < 5)
            {
                Thread.Sleep(4);
                if (LastNumBytes != COM.BytesToRead)
                {
                    QuietChecks = 0;
                    LastNumBytes = COM.BytesToRead;
                    if (TModbusLog.Working)
                    {
                        TModbusLog.Current.Receive = ReceiveBuffer;
                        TModbusLog.Current.ReceivePack++;
                    }
                }
                else
                    QuietChecks++;
            }
            byte[] buffer = new byte[COM.BytesToRead];
            COM.Read(buffer, 0, buffer.Length);
            ReceiveBuffer.AddRange(buffer);
            // A single 0 byte at the start is dropped so index 0 is the slave address. If nothing
            // was read, the index throws and the callers' catch blocks take it.
            if (ReceiveBuffer[0] == 0)
                ReceiveBuffer.RemoveAt(0);
            return ReceiveBuffer.ToArray();
        }
        /// <summary>
        /// Main loop of the polling thread. It waits until the application has loaded and gives up
        /// at once, clearing IsConnected, when the network node has no devices. While the port is
        /// open it polls each due device in turn. It then idles until PollingTime seconds have
        /// passed since the last write, serving the request queues whenever SuspendPooling is
        /// raised.
        /// </summary>
        private void Polling()
        {
            while (!MyApplication.ApplicationLoad)
                Thread.Sleep(200);
            if (TTreeViewItem.NetworkerNode.Items.Count == 0)
            {
                TConfigFile.Setup.IsConnected = false;
                return;
            }
            while (COM.IsOpen)
            {
                foreach (TTreeViewItem Item in TTreeViewItem.NetworkerNode.Items)
                {
                    // A queued request ends the round early. The remaining devices are polled in
                    // the next round.
                    if (SuspendPooling)
                        break;
                    DateTime Now = DateTime.Now;
                    // Devices whose OffLineTime is less than CheckOFFLineTime minutes back are
                    // skipped. With the default 2, a device set 1.5 minutes ago is left out; one
                    // set 2 or more minutes ago is polled.
                    TimeSpan difference = Now.Subtract(Item.OffLineTime);
                    if (difference.TotalMinutes < CheckOFFLineTime)
                        continue;
                    CurrentDevice = Item;

                    if (!COM.IsOpen)
                        break;
                    Item.WaitingProcessRequests = false;
                    // Read Holding Registers (function 3) of 25 registers starting at address 10.
                    // The two trailing zeros are CRC placeholders filled by ModbusCRC.
                    SendBuffer = new List<byte>();
                    SendBuffer.Add(Item.ModbusAddress);
                    SendBuffer.Add(03);
                    SendBuffer.Add(0);
                    SendBuffer.Add(10);
                    SendBuffer.Add(0);
                    SendBuffer.Add(25);
                    SendBuffer.Add(0);
                    SendBuffer.Add(0);
                    ModbusCRC(ref SendBuffer, true);

                    // The order matters. The counter and a fresh event must exist before the write
                    // and before the receive thread that reads them starts. WaitOne then holds
                    // this loop until that thread has finished the exchange.
                    SendsNumber = 0;
                    NextMessage = new ManualResetEvent(false);
                    NextMessage.Reset();
                    WriteCOMBuffer(ref SendBuffer);
                    TReceivePolling = new Thread(ReceivePollingBufferManager);
                    TReceivePolling.Start();
                    NextMessage.WaitOne();
                }
                // Example: with PollingTime 2, if the round's last write ended at t, the loop
                // sleeps in 100 ms steps until t + 2 s. While SuspendPooling is set, it keeps
                // draining queues past that time.
                while ((DateTime.Now.Subtract(WriteTimeStart).TotalSeconds < PollingTime || SuspendPooling) && COM.IsOpen)
                {
                    if (SuspendPooling)
                    {
                        // Queues are drained in a fixed order: parameters, commands, partial
                        // downloads, total downloads. Each manager also loops internally until its
                        // queue is empty.
                        while (ParamsListToProcess.Count > 0)
                            ParamsManager();
                        while (CommandListToProcess.Count > 0)
                            SendCommandManager();
                        while (DownloadList.Count > 0)
                            PartialDownloadRecordManager();
                        while (TotalDownloadList.Count > 0)
                            TotalDownloadRecordManager();
                        // The flag is cleared only when all four queues are empty. A request
                        // enqueued during the drain keeps the loop in this branch.
                        if (ParamsListToProcess.Count == 0 && CommandListToProcess.Count == 0 && DownloadList.Count == 0 && TotalDownloadList.Count == 0)
                            SuspendPooling = false;
                    }
                    else
                        Thread.Sleep(100);
                }
            }
        }
        /// <summary>
        /// Finishes one poll exchange on its own thread. It waits for a reply and resends on
        /// timeout. It marks the device offline after Attempts silent tries, checks the reply CRC,
        /// then decodes status, firmware, measurements, parameters and clock into CurrentDevice
        /// before setting NextMessage.
        /// </summary>
        private void ReceivePollingBufferManager()
        {
            // Example with Attempts 3 and Timeout 3000: the caller writes once; after 3 s of
            // silence SendsNumber becomes 1 and the frame is resent; then 2 and another resend;
            // then 3, and the device goes offline. That makes three writes in about 9 s.
            while (SendsNumber < Attempts && !this.ReceiveData)
            {
                while (DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < Timeout && !this.ReceiveData)
                    Thread.Sleep(10);
                if (!this.ReceiveData)
                {
                    SendsNumber++;
                    if (SendsNumber >= Attempts)
                    {
                        // The warning is shown only on the transition into OFFLine, not on every
                        // later failed poll of a device already offline.
                        if (CurrentDevice.DeviceStatus != EDeviceStatus.OFFLine)
                            WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, CurrentDevice.Description, CurrentDevice.Description);
                        CurrentDevice.DeviceStatus = EDeviceStatus.OFFLine;
                        NextMessage.Set();
                        return;
                    }
                    WriteCOMBuffer(ref SendBuffer);
                }
            }
            byte[] Receive;
            try
            {
                List<byte> ReceiveBuffer = new List<byte>();
                Receive = ReadCOMBuffer(ref ReceiveBuffer);
                if (ReceiveBuffer.Count > 0)
                {
                    // Two zeros are appended so ModbusCRC hashes the whole received frame,
                    // including its CRC. The stored result is 0 for an intact frame.
                    ReceiveBuffer.Add(0);
                    ReceiveBuffer.Add(0);
                    ModbusCRC(ref ReceiveBuffer, false);
                    if (BitConverter.ToInt16(ReceiveBuffer.ToArray(), ReceiveBuffer.Count - 2) != 0)
                    {
                        // A bad CRC clears ReceiveData and runs the method again, waiting or
                        // resending with the same SendsNumber. That call sets NextMessage, so this
                        // one returns without setting it.
                        ReceiveData = false;
                        this.ReceivePollingBufferManager();
                        return;
                    }
                    // In Modbus, bit 0x80 in the function code byte marks an exception reply. The
                    // device is shown as Error and no data is read.
                    if ((Receive[1] & 0x80) == 0x80)
                        CurrentDevice.DeviceStatus = EDeviceStatus.Error;
                    else //Manage response
                    {
                        CurrentDevice.DeviceStatus = EDeviceStatus.Recording;
                        // Receive[0] is the address, [1] the function and [2] the byte count, so
                        // data starts at [3]. Example: [5]=2, [6]=7, [7]=0x01, [8]=0x0A gives
                        // "2.07 [Modbus Protocol 0x010A]".
                        CurrentDevice.Firmware = String.Format("{0}.{1} [Modbus Protocol 0x{2:X2}{3:X2}]", Receive[5], Receive[6].ToString("00"), Receive[7], Receive[8]);
                        // The door flag is inverted: DoorOpenState is 1 when bit 0 of the status
                        // byte is 0. Bits 1 to 4 map directly to recording, alarm relay, battery
                        // supply and pending recording.
                        CurrentDevice.DoorOpenState = Convert.ToByte(Convert.ToByte(((Receive[10] & 0x01)) == 1) == 0);
                        CurrentDevice.RecordingState = Convert.ToByte(((Receive[10] & 0x02)) == 2);
                        CurrentDevice.AlarmRelayState = Convert.ToByte(((Receive[10] & 0x04)) == 4);
                        CurrentDevice.BatterySupplyState = Convert.ToByte(((Receive[10] & 0x08)) == 8);
                        CurrentDevice.PendingRecordingState = Convert.ToByte(((Receive[10] & 0x10)) == 0x10);
                        // Registers arrive high byte first, so the later wire byte is passed as
                        // the low byte. Bytes 11 to 14 form a 32-bit value with [14] least
                        // significant.
                        CurrentDevice.AlarmsValue = GetInt32(Receive[14], Receive[13], Receive[12], Receive[11]);
                        // Example: [15]=0x00 and [16]=0xFA give 250. Conversion to Fahrenheit
                        // follows only when the setup asks for it; humidity is never converted.
                        CurrentDevice.Temperature1 = GetInt16(Receive[16], Receive[15]);
                        CurrentDevice.Temperature2 = GetInt16(Receive[18], Receive[17]);
                        if (TConfigFile.Setup.IsFahrenheit)
                        {
                            CurrentDevice.Temperature1 = TConfigFile.CelsiusToFahrenheit(CurrentDevice.Temperature1);
                            CurrentDevice.Temperature2 = TConfigFile.CelsiusToFahrenheit(CurrentDevice.Temperature2);
                        }
                        CurrentDevice.Humidity = GetInt16(Receive[20], Receive[19]);
                        // Parameter values start at byte 31, two bytes each, high byte first. For
                        // nine parameters, bytes 31 to 48 are read.
                        short i = 31;
                        foreach (TListViewParam Param in CurrentDevice.ParamsList)
                        {
                            Param.ActualValue = GetInt16(Receive[i + 1], Receive[i]);
                            i += 2;
                        }
                        // Parameter 2 selects the extra channels shown. For model 0x4002 its value
                        // works as a two-bit mask: bit 0 shows T2 and bit 1 shows humidity. Values
                        // outside 0 to 3, and other models, leave the flags unchanged.
                        switch (CurrentDevice.ModelID)
                        {
                            case 0x3000:
                                CurrentDevice.ShowT2 = (CurrentDevice.ParamsList[2].ActualValue == 1);
                                break;
                            case 0x3001:
                                CurrentDevice.ShowHr = (CurrentDevice.ParamsList[2].ActualValue == 1);
                                break;
                            case 0x4002:
                                switch (CurrentDevice.ParamsList[2].ActualValue)
                                {
                                    case 0:
                                        CurrentDevice.ShowT2 = false;
                                        CurrentDevice.ShowHr = false;
                                        break;
                                    case 1:
                                        CurrentDevice.ShowT2 = true;
                                        CurrentDevice.ShowHr = false;
                                        break;
                                    case 2:
                                        CurrentDevice.ShowT2 = false;
                                        CurrentDevice.ShowHr = true;
                                        break;
                                    case 3:
                                        CurrentDevice.ShowT2 = true;
                                        CurrentDevice.ShowHr = true;
                                        break;
                                }
                                break;
                            case 0x4003:
                                CurrentDevice.ShowT2 = (CurrentDevice.ParamsList[2].ActualValue == 1);
                                break;
                        }
                        // The clock bytes are day [21], month [22], two-digit year [23], hour
                        // [25], minute [26] and second [27]. Byte [24] is skipped; in the frame
                        // ParamsManager writes, that slot holds the day of week.
                        CurrentDevice.Date = TimeZoneInfo.ConvertTime(new DateTime(2000 + Receive[23], Receive[22], Receive[21], Receive[25], Receive[26], Receive[27]), TimeZoneInfo.Local);
                    }
                }
            }
            catch
            {
            }
            // Reached after a decoded reply and after a swallowed exception alike, so the polling
            // loop is released in both cases.
            NextMessage.Set();
        }

        /// <summary>
        /// Send all parameters to device
        /// </summary>
        public void SendParams(TTreeViewItem Item)
        {
            // An offline device is refused with a warning and nothing is queued. With the port
            // closed, the request is dropped without a message.
            if (Item.DeviceStatus == EDeviceStatus.OFFLine)
            {
                WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, Item.Description, Item.Description);
                return;
            }
            if (COM.IsOpen)
            {
                lock (ParamsListToProcess)
                {
                    ParamsListToProcess.Enqueue(Item);
                }
                // Makes the polling loop break off its round and drain the queue. It is set after
                // the enqueue, so the loop cannot find the queue empty and clear it again.
                SuspendPooling = true;
                // The flag is cleared by ReceiveParamsManager when the write exchange ends.
                Item.WaitingProcessRequests = true;
            }
        }
        /// <summary>
        /// Shared between UI callers and the polling thread. Enqueue and Dequeue are done under a
        /// lock on the queue itself.
        /// </summary>
        Queue<TTreeViewItem> ParamsListToProcess;
        /// <summary>
        /// Sends a Write Multiple Registers frame (function 16) for each queued device, starting at
        /// register 19. The frame holds five registers of date, time and fixed bytes, followed by
        /// one register per parameter. Each send waits on NextMessage for ReceiveParamsManager
        /// before the next device.
        /// </summary>
        private void ParamsManager()
        {
            while (ParamsListToProcess.Count > 0)
            {
                TTreeViewItem Item;
                lock (ParamsListToProcess)
                {
                    Item = ParamsListToProcess.Dequeue();
                }
                CurrentDevice = Item;
                SendBuffer = new List<byte>();
                SendBuffer.Add(Item.ModbusAddress);
                SendBuffer.Add(16);
                SendBuffer.Add(0);
                SendBuffer.Add(19);
                // Quantity is the parameter count plus the five header registers, sent high byte
                // first. The byte count takes only the low byte of twice that. Example: nine
                // parameters give quantity 14 (0x00, 0x0E), byte count 28, and 10 + 18 = 28
                // payload bytes.
                UInt16 RecordCount = Convert.ToUInt16(Item.ParamsList.Count + 5);
                byte[] HexByte = BitConverter.GetBytes(RecordCount);
                SendBuffer.Add(HexByte[1]);
                SendBuffer.Add(HexByte[0]);
                HexByte = BitConverter.GetBytes(RecordCount * 2);
                SendBuffer.Add(HexByte[0]);
                // Device clock as day, month, two-digit year, day of week (Sunday = 0), hour,
                // minute and second. This is the same layout ReceivePollingBufferManager decodes
                // at bytes 21 to 27.
                SendBuffer.Add(Convert.ToByte(DateTime.Now.Day));
                SendBuffer.Add(Convert.ToByte(DateTime.Now.Month));
                SendBuffer.Add(Convert.ToByte(DateTime.Now.Year - 2000));
                SendBuffer.Add(Convert.ToByte(DateTime.Now.DayOfWeek));
                SendBuffer.Add(Convert.ToByte(DateTime.Now.Hour));
                SendBuffer.Add(Convert.ToByte(DateTime.Now.Minute));
                SendBuffer.Add(Convert.ToByte(DateTime.Now.Second));
                SendBuffer.Add(1);
                SendBuffer.Add(0);
                SendBuffer.Add(0);

                short Index;
                short Value;
                for (Index = 0; Index < Item.ParamsList.Count; Index++)
                {
                    Value = Item.ParamsList[Index].NewValue;
                    // Temperature parameters are edited in Fahrenheit when the setup asks for it,
                    // and are converted back to Celsius before sending.
                    if (Item.ParamsList[Index].IsTemperature && TConfigFile.Setup.IsFahrenheit)
                        Value = Convert.ToInt16(TConfigFile.FahrenheitToCelsius(Value));
                    // Example on a little-endian machine: 300 is 0x012C, so 0x01 is added before
                    // 0x2C.
                    HexByte = BitConverter.GetBytes(Value);
                    SendBuffer.Add(HexByte[1]);
                    SendBuffer.Add(HexByte[0]);
                }
                SendBuffer.Add(0);
                SendBuffer.Add(0);
                ModbusCRC(ref SendBuffer, true);

                SendsNumber = 0;
                NextMessage = new ManualResetEvent(false);
                NextMessage.Reset();
                WriteCOMBuffer(ref SendBuffer);
                Thread TReceiveParams = new Thread(ReceiveParamsManager);
                TReceiveParams.Start();
                NextMessage.WaitOne();
            }
        }
        /// <summary>
        /// Same timeout and resend scheme as the polling receive. After a valid CRC, the device is
        /// set to Recording. An echoed function code 0x10 is reported as success; any other code is
        /// reported with a warning.
        /// </summary>
        private void ReceiveParamsManager()
        {
            while (SendsNumber < Attempts && !this.ReceiveData)
            {
                while (DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < Timeout && !this.ReceiveData)
                    Thread.Sleep(10);
                if (!this.ReceiveData)
                {
                    SendsNumber++;
                    if (SendsNumber >= Attempts)
                    {
                        if (CurrentDevice.DeviceStatus != EDeviceStatus.OFFLine)
                            WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, CurrentDevice.Description, CurrentDevice.Description);
                        CurrentDevice.DeviceStatus = EDeviceStatus.OFFLine;
                        NextMessage.Set();
                        return;
                    }
                    WriteCOMBuffer(ref SendBuffer);
                }
            }
            try
            {
                List<byte> ReceiveBuffer = new List<byte>();
                ReadCOMBuffer(ref ReceiveBuffer);
                if (ReceiveBuffer.Count > 0)
                {
                    ReceiveBuffer.Add(0);
                    ReceiveBuffer.Add(0);
                    ModbusCRC(ref ReceiveBuffer, false);
                    if (BitConverter.ToInt16(ReceiveBuffer.ToArray(), ReceiveBuffer.Count - 2) != 0)
                    {
                        ReceiveData = false;
                        this.ReceiveParamsManager();
                        return;
                    }
                    CurrentDevice.DeviceStatus = EDeviceStatus.Recording;
                    if (ReceiveBuffer[1] == 0x10)
                    {
                        WRSMessageBox.Show(EEventlog.Info, Translate.TXT20, Translate.TXT21, CurrentDevice.Description);
                    }
                    else
                        WRSMessageBox.Show(EEventlog.Warning, Translate.TXT22, Translate.TXT23, CurrentDevice.Description);
                }
            }
            catch
            {
            }
            // Clears the busy flag set by SendParams, then releases ParamsManager for the next
            // queued device.
            CurrentDevice.WaitingProcessRequests = false;
            NextMessage.Set();
        }
        /// <summary>
        /// Same offline check and queuing as SendParams, but queues a TModbusCommand that pairs the
        /// device with the command code.
        /// </summary>
        public void SendCommand(TTreeViewItem CRS_Net, EModbusCommand Command)
        {
            if (CRS_Net.DeviceStatus == EDeviceStatus.OFFLine)
            {
                WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, CRS_Net.Description, CRS_Net.Description);
                return;
            }
            if (COM.IsOpen)
            {
                lock (CommandListToProcess)
                {
                    CommandListToProcess.Enqueue(new TModbusCommand(CRS_Net, Command));
                }
                SuspendPooling = true;
                CRS_Net.WaitingProcessRequests = true;
            }
        }
        Queue<TModbusCommand> CommandListToProcess;
        /// <summary>
        /// Writes the command code as one register (byte count 2, high byte first) at the command
        /// register, using function 16. Each command waits for ReceiveCommandBufferManager before
        /// the next.
        /// </summary>
        private void SendCommandManager()
        {
            while (CommandListToProcess.Count > 0)
            {
                TModbusCommand Command;
                lock (CommandListToProcess)
                {
                    Command = CommandListToProcess.Dequeue();
                }
                CurrentDevice = Command.QUALARA_NET;

                SendBuffer = new List<byte>();
                SendBuffer.Add(Command.QUALARA_NET.ModbusAddress);
                SendBuffer.Add(16);
                SendBuffer.Add(0);
                SendBuffer.Add(23);  //<---- COMMAND AREA
                SendBuffer.Add(0);
                SendBuffer.Add(1);
                SendBuffer.Add(2);
                // Example on a little-endian machine: a command value of 5 gives bytes 0x00, 0x05,
                // written in that order.
                byte[] HexByte = BitConverter.GetBytes(Convert.ToInt16(Command.Command));
                SendBuffer.Add(HexByte[1]);
                SendBuffer.Add(HexByte[0]);
                SendBuffer.Add(0);
                SendBuffer.Add(0);
                ModbusCRC(ref SendBuffer, true);

                SendsNumber = 0;
                NextMessage = new ManualResetEvent(false);
                NextMessage.Reset();
                WriteCOMBuffer(ref SendBuffer);
                Thread TReceiveCommand = new Thread(ReceiveCommandBufferManager);
                TReceiveCommand.Start();
                NextMessage.WaitOne();
            }
        }
        /// <summary>
        /// Same timeout and resend scheme as the other receive methods. It then reads the reply to
        /// a command write and updates the device status.
        /// </summary>
        private void ReceiveCommandBufferManager()
        {
            while (SendsNumber < Attempts && !this.ReceiveData)
            {
                while (DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < Timeout && !this.ReceiveData)
                    Thread.Sleep(10);
                if (!this.ReceiveData)
                {
                    SendsNumber++;
                    if (SendsNumber >= Attempts)
                    {
                        if (CurrentDevice.DeviceStatus != EDeviceStatus.OFFLine)
                            WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, CurrentDevice.Description, CurrentDevice.Description);
                        CurrentDevice.DeviceStatus = EDeviceStatus.OFFLine;
                        NextMessage.Set();
                        return;
                    }
                    WriteCOMBuffer(ref SendBuffer);
                }
            }
            try
            {
                List<byte> ReceiveBuffer = new List<byte>();
                ReadCOMBuffer(ref ReceiveBuffer);

                if (ReceiveBuffer.Count > 0)
                {
                    byte ErrorCode;
                    ReceiveBuffer.Add(0);
                    ReceiveBuffer.Add(0);
                    ModbusCRC(ref ReceiveBuffer, false);
                    if (BitConverter.ToInt16(ReceiveBuffer.ToArray(), ReceiveBuffer.Count - 2) != 0)
                    {
                        ReceiveData = false;
                        this.ReceiveCommandBufferManager();
                        return;
                    }
                    // 0x90 is function 16 with the Modbus exception bit set. Exception code 0x02
                    // (illegal data address) shows a warning and keeps the status; other codes set
                    // Error.
                    if (ReceiveBuffer[1] == 0x90)
                    {
                        ErrorCode = ReceiveBuffer[2];
                        switch (ErrorCode)
                        {
                            case 0x02:
                                WRSMessageBox.Show(EEventlog.Warning, Translate.TXT24, Translate.TXT25, CurrentDevice.Description);
                                break;
                            default:
                                CurrentDevice.DeviceStatus = EDeviceStatus.Error;
                                break;

                        }
                    }
                    else //Manage response
                        CurrentDevice.DeviceStatus = EDeviceStatus.Recording;
                }
            }
            catch
            {
            }
            CurrentDevice.WaitingProcessRequests = false;
            NextMessage.Set();
        }
        #region Internal Downloading Routine

        /// <summary>
        /// Devices waiting for a download of new records (partial) or of all records (total). Both
        /// are drained by the polling thread.
        /// </summary>
        public Queue<TTreeViewItem> DownloadList { get; set; }
        public Queue<TTreeViewItem> TotalDownloadList { get; set; }

        /// <summary>
        /// Refuses offline devices with a warning. Otherwise it marks the device busy and for
        /// refresh, and queues it for PartialDownloadRecordManager.
        /// </summary>
        public void PartialDownloadRecord(TTreeViewItem CRS_Net)
        {
            if (CRS_Net.DeviceStatus == EDeviceStatus.OFFLine)
            {
                WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, CRS_Net.Description, CRS_Net.Description);
                return;
            }
            if (COM.IsOpen)
            {
                CRS_Net.WaitingProcessRequests = true;
                lock (DownloadList)
                {
                    DownloadList.Enqueue(CRS_Net);
                }
                SuspendPooling = true;
                CRS_Net.NeedToRefresh = true;
            }
        }
        /// <summary>
        /// Same as PartialDownloadRecord, but queues the device for TotalDownloadRecordManager.
        /// </summary>
        public void TotalDownloadRecord(TTreeViewItem CRS_Net)
        {
            if (CRS_Net.DeviceStatus == EDeviceStatus.OFFLine)
            {
                WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, CRS_Net.Description, CRS_Net.Description);
                return;
            }
            if (COM.IsOpen)
            {
                CRS_Net.WaitingProcessRequests = true;
                lock (TotalDownloadList)
                {
                    TotalDownloadList.Enqueue(CRS_Net);
                }
                SuspendPooling = true;
                CRS_Net.NeedToRefresh = true;
            }
        }
        /// <summary>
        /// Download state shared with ReceiveDownloadBufferManager and DecoderDownloadBuffer.
        /// DownloadStep is -1 on failure, 0 when done, 1 after the begin command, 2 after the end
        /// command, and 3 or more while reading.
        /// </summary>
        TTreeViewItem DeviceDownload;
        int DownloadStep;
        /// <summary>
        /// DownloadBuffer collects record bytes across read replies. SendBuffer2 is the retry frame
        /// for reads. NoDataToDownload suppresses the completion message. DownloadPointer holds the
        /// pointer from the previous read reply.
        /// </summary>
        List<byte> DownloadBuffer;
        List<byte> SendBuffer2;
        bool NoDataToDownload;
        int DownloadPointer;
        /// <summary>
        /// For each queued device: sends the begin-partial-download command, then repeats register
        /// reads until the receive thread moves DownloadStep down to 2, then sends End_Download. A
        /// timeout at any step sets DownloadStep to -1. That skips the remaining steps for this
        /// device, and the loop moves on to the next one.
        /// </summary>
        private void PartialDownloadRecordManager()
        {
            while (DownloadList.Count > 0)
            {
                lock (DownloadList)
                {
                    DeviceDownload = DownloadList.Dequeue();
                }
                CurrentDevice = DeviceDownload;
                // Step 1 tells the receive thread that this reply answers the begin command. A
                // valid reply moves the step to 3.
                DownloadStep = 1;
                SendBuffer = new List<byte>();
                SendBuffer.Add(DeviceDownload.ModbusAddress);
                SendBuffer.Add(16);
                SendBuffer.Add(0);
                SendBuffer.Add(23);  //<---- COMMAND AREA
                SendBuffer.Add(0);
                SendBuffer.Add(1);
                SendBuffer.Add(2);
                byte[] HexByte = BitConverter.GetBytes(Convert.ToInt16(EModbusCommand.Begin_Partial_Download));
                SendBuffer.Add(HexByte[1]);
                SendBuffer.Add(HexByte[0]);
                SendBuffer.Add(0);
                SendBuffer.Add(0);
                ModbusCRC(ref SendBuffer, true);

                SendsNumber = 0;
                NextMessage = new ManualResetEvent(false);
                NextMessage.Reset();
                WriteCOMBuffer(ref SendBuffer);
                Thread TReceiveDownload = new Thread(ReceiveDownloadBufferManager);
                TReceiveDownload.Start();
                NextMessage.WaitOne();

                // A failed begin command leaves -1, so neither reads nor the end command are sent.
                if (DownloadStep >= 0)
                {
                    DownloadBuffer = new List<byte>();
                    NoDataToDownload = false;
                    DownloadPointer = 0;
                    // SendBuffer reads 66 registers from address 3 and SendBuffer2 from address 4.
                    // The first try of each read uses SendBuffer; resends after a timeout use
                    // SendBuffer2.
                    while (DownloadStep > 2)
                    {
                        SendBuffer = new List<byte>();
                        SendBuffer.Add(DeviceDownload.ModbusAddress);
                        SendBuffer.Add(03);
                        SendBuffer.Add(3);
                        SendBuffer.Add(0);
                        SendBuffer.Add(0);
                        SendBuffer.Add(66);
                        SendBuffer.Add(0);
                        SendBuffer.Add(0);
                        ModbusCRC(ref SendBuffer, true);
                        SendBuffer2 = new List<byte>();
                        SendBuffer2.Add(DeviceDownload.ModbusAddress);
                        SendBuffer2.Add(03);
                        SendBuffer2.Add(4);
                        SendBuffer2.Add(0);
                        SendBuffer2.Add(0);
                        SendBuffer2.Add(66);
                        SendBuffer2.Add(0);
                        SendBuffer2.Add(0);
                        ModbusCRC(ref SendBuffer2, true);

                        // Each pass sends one read and waits. The receive thread increments the
                        // step, sets it to 2 when no more data comes, or sets -1 on timeout. Both
                        // 2 and -1 end this loop.
                        while (DownloadStep > 2)
                        {
                            SendsNumber = 0;
                            NextMessage = new ManualResetEvent(false);
                            NextMessage.Reset();
                            WriteCOMBuffer(ref SendBuffer);
                            TReceiveDownload = new Thread(ReceiveDownloadBufferManager);
                            TReceiveDownload.Start();
                            NextMessage.WaitOne();
                        }
                    }
                    // Reached with step 2. The end command reply is handled by the step 2 case in
                    // ReceiveDownloadBufferManager, which sets the step to 0.
                    if (DownloadStep != -1)
                    {

                        SendBuffer = new List<byte>();
                        SendBuffer.Add(DeviceDownload.ModbusAddress);
                        SendBuffer.Add(16);
                        SendBuffer.Add(0);
                        SendBuffer.Add(23);  //<---- COMMAND AREA
                        SendBuffer.Add(0);
                        SendBuffer.Add(1);
                        SendBuffer.Add(2);
                        HexByte = BitConverter.GetBytes(Convert.ToInt16(EModbusCommand.End_Download));
                        SendBuffer.Add(HexByte[1]);
                        SendBuffer.Add(HexByte[0]);
                        SendBuffer.Add(0);
                        SendBuffer.Add(0);
                        ModbusCRC(ref SendBuffer, true);

                        SendsNumber = 0;
                        NextMessage = new ManualResetEvent(false);
                        NextMessage.Reset();
                        WriteCOMBuffer(ref SendBuffer);
                        TReceiveDownload = new Thread(ReceiveDownloadBufferManager);
                        TReceiveDownload.Start();
                        NextMessage.WaitOne();
                    }
                }
            }
        }
        /// <summary>
        /// Same sequence as PartialDownloadRecordManager, starting with the begin-total-download
        /// command instead.
        /// </summary>
        private void TotalDownloadRecordManager()
        {
            while (TotalDownloadList.Count > 0)
            {
                lock (TotalDownloadList)
                {
                    DeviceDownload = TotalDownloadList.Dequeue();
                }
                CurrentDevice = DeviceDownload;
                DownloadStep = 1;
                SendBuffer = new List<byte>();
                SendBuffer.Add(DeviceDownload.ModbusAddress);
                SendBuffer.Add(16);
                SendBuffer.Add(0);
                SendBuffer.Add(23);  //<---- COMMAND AREA
                SendBuffer.Add(0);
                SendBuffer.Add(1);
                SendBuffer.Add(2);
                byte[] HexByte = BitConverter.GetBytes(Convert.ToInt16(EModbusCommand.Begin_Total_Download));
                SendBuffer.Add(HexByte[1]);
                SendBuffer.Add(HexByte[0]);
                SendBuffer.Add(0);
                SendBuffer.Add(0);
                ModbusCRC(ref SendBuffer, true);

                SendsNumber = 0;
                NextMessage = new ManualResetEvent(false);
                NextMessage.Reset();
                WriteCOMBuffer(ref SendBuffer);
                Thread TReceiveDownload = new Thread(ReceiveDownloadBufferManager);
                TReceiveDownload.Start();
                NextMessage.WaitOne();

                if (DownloadStep >= 0)
                {
                    DownloadBuffer = new List<byte>();
                    NoDataToDownload = false;
                    DownloadPointer = 0;
                    while (DownloadStep > 2)
                    {
                        SendBuffer = new List<byte>();
                        SendBuffer.Add(DeviceDownload.ModbusAddress);
                        SendBuffer.Add(03);
                        SendBuffer.Add(3);
                        SendBuffer.Add(0);
                        SendBuffer.Add(0);
                        SendBuffer.Add(66);
                        SendBuffer.Add(0);
                        SendBuffer.Add(0);
                        ModbusCRC(ref SendBuffer, true);
                        SendBuffer2 = new List<byte>();
                        SendBuffer2.Add(DeviceDownload.ModbusAddress);
                        SendBuffer2.Add(03);
                        SendBuffer2.Add(4);
                        SendBuffer2.Add(0);
                        SendBuffer2.Add(0);
                        SendBuffer2.Add(66);
                        SendBuffer2.Add(0);
                        SendBuffer2.Add(0);
                        ModbusCRC(ref SendBuffer2, true);

                        while (DownloadStep > 2)
                        {
                            SendsNumber = 0;
                            NextMessage = new ManualResetEvent(false);
                            NextMessage.Reset();
                            WriteCOMBuffer(ref SendBuffer);
                            TReceiveDownload = new Thread(ReceiveDownloadBufferManager);
                            TReceiveDownload.Start();
                            NextMessage.WaitOne();
                        }
                    }
                    if (DownloadStep != -1)
                    {

                        SendBuffer = new List<byte>();
                        SendBuffer.Add(DeviceDownload.ModbusAddress);
                        SendBuffer.Add(16);
                        SendBuffer.Add(0);
                        SendBuffer.Add(23);  //<---- COMMAND AREA
                        SendBuffer.Add(0);
                        SendBuffer.Add(1);
                        SendBuffer.Add(2);
                        HexByte = BitConverter.GetBytes(Convert.ToInt16(EModbusCommand.End_Download));
                        SendBuffer.Add(HexByte[1]);
                        SendBuffer.Add(HexByte[0]);
                        SendBuffer.Add(0);
                        SendBuffer.Add(0);
                        ModbusCRC(ref SendBuffer, true);

                        SendsNumber = 0;
                        NextMessage = new ManualResetEvent(false);
                        NextMessage.Reset();
                        WriteCOMBuffer(ref SendBuffer);
                        TReceiveDownload = new Thread(ReceiveDownloadBufferManager);
                        TReceiveDownload.Start();
                        NextMessage.WaitOne();
                    }
                }
            }
        }
        /// <summary>
        /// Receive side of every download exchange, driven by DownloadStep. It handles the begin
        /// and end replies, appends record bytes from read replies, and starts decoding once a read
        /// returns no data. It sets NextMessage when done so the download loop can continue.
        /// </summary>
        private void ReceiveDownloadBufferManager()
        {
            while (SendsNumber < Attempts && !this.ReceiveData)
            {
                while (DateTime.Now.Subtract(WriteTimeStart).TotalMilliseconds < Timeout && !this.ReceiveData)
                    Thread.Sleep(10);
                if (!this.ReceiveData)
                {
                    SendsNumber++;
                    if (SendsNumber >= Attempts)
                    {
                        if (CurrentDevice.DeviceStatus != EDeviceStatus.OFFLine)
                            WRSMessageBox.Show(EEventlog.Warning, Translate.TXT302, CurrentDevice.Description, CurrentDevice.Description);
                        CurrentDevice.DeviceStatus = EDeviceStatus.OFFLine;
                        // Setting -1 stops the download loops and skips the End_Download command
                        // for this device.
                        DownloadStep = -1;
                        NextMessage.Set();
                        return;
                    }
                    // During reading steps, a resend uses the second read frame rather than
                    // repeating the first.
                    if (DownloadStep > 2)
                        WriteCOMBuffer(ref SendBuffer2);
                    else
                        WriteCOMBuffer(ref SendBuffer);
                }
            }
            try
            {
                List<byte> ReceiveBuffer = new List<byte>();
                ReadCOMBuffer(ref ReceiveBuffer);
                if (ReceiveBuffer.Count > 0)
                {
                    ReceiveBuffer.Add(0);
                    ReceiveBuffer.Add(0);
                    ModbusCRC(ref ReceiveBuffer, false);
                    if (BitConverter.ToInt16(ReceiveBuffer.ToArray(), ReceiveBuffer.Count - 2) != 0)
                    {
                        ReceiveData = false;
                        ReceiveDownloadBufferManager();
                        return;
                    }

                    // Steps 1 and 2 are the replies to the begin and end commands. They need no
                    // payload, only a valid CRC.
                    switch (DownloadStep)
                    {
                        case 1:
                            DownloadStep = 3;
                            NextMessage.Set();
                            return;
                        case 2:
                            if (!NoDataToDownload)
                                WRSMessageBox.Show(EEventlog.Info, Translate.TXT301, CurrentDevice.Description, CurrentDevice.Description);
                            DownloadStep = 0;
                            NextMessage.Set();
                            CurrentDevice.WaitingProcessRequests = false;
                            return;
                    }

                    // Bytes 3 to 6 hold a 32-bit pointer with byte 3 least significant. Example:
                    // 0x10, 0x00, 0x00, 0x00 gives 16.
                    int Ptr = GetInt32(ReceiveBuffer[3], ReceiveBuffer[4], ReceiveBuffer[5], ReceiveBuffer[6]);
                    // A nonzero pointer equal to the previous one, or a pointer of 0xFFFF, adds no
                    // data and only advances the step. Otherwise a byte count above 4 means
                    // records follow the pointer.
                    if ((DownloadPointer == Ptr && Ptr != 0) || Ptr == 0xFFFF)
                        DownloadStep++;
                    else if (ReceiveBuffer[2] > 4)
                    {
                        // Example: a byte count of 132 (66 registers) leaves 128 record bytes from
                        // index 7, which is 16 records of 8 bytes.
                        DownloadBuffer.AddRange(ReceiveBuffer.GetRange(7, ReceiveBuffer[2] - 4));
                        DownloadStep++;
                    }
                    else //All info are in BUFFER
                    {
                        // Step 3 means the very first read brought no records, so "no data" is
                        // reported and the later completion message is suppressed.
                        if (DownloadStep == 3)
                        {
                            NoDataToDownload = true;
                            CurrentDevice.WaitingProcessRequests = false;
                            WRSMessageBox.Show(EEventlog.Warning, Translate.TXT300, CurrentDevice.Description, CurrentDevice.Description);
                        }
                        // Decoding runs on its own thread while this thread returns and the end
                        // command is sent. Step 2 ends the read loop.
                        Thread TDecoderDownloadBuffer = new Thread(DecoderDownloadBuffer);
                        TDecoderDownloadBuffer.Start();
                        DownloadStep = 2;
                    }
                    // The stored pointer lets the next reply be recognised as repeating the same
                    // position.
                    DownloadPointer = Ptr;
                    NextMessage.Set();
                }
            }
            catch
            {
                // A short reply or a closed port still releases the waiting download loop.
                NextMessage.Set();
            }
        }
        /// <summary>
        /// Turns the downloaded bytes into TRecordBase groups. It appends the device's current
        /// limit parameters as records with the newest date, then walks from newest to oldest,
        /// flagging measurements outside the limits in force. The result is imported into the
        /// database, and the device's records view is refreshed.
        /// </summary>
        private void DecoderDownloadBuffer()
        {
            
            // Device and buffer are copied into locals first, because the download loop reassigns
            // these fields for the next queued device while this thread runs.
            TTreeViewItem Device = DeviceDownload;
            byte[] Receive = DownloadBuffer.ToArray();
            int i = 0;
            List<TRecordBase> ActualRecord = new List<TRecordBase>();
            TRecordBase LastGroup = new TRecordBase();
            int SampleDate;
            byte TypeRecord;
            
            // Each record is 8 bytes: a 4-byte date in BitConverter order and a type byte.
            // Measures then carry a channel byte and a 2-byte value. Other types carry an ID byte
            // and a 2-byte value, or for alarms one value byte plus one skipped byte. A trailing
            // partial record makes BitConverter throw on this thread.
            while (i < Receive.Length)
            {
                SampleDate = BitConverter.ToInt32(Receive, i);
                i += 4;
                TypeRecord = Receive[i++];
                if (TypeRecord == TTypeRecord.Measure)
                {
                    // Only consecutive analog records with the same date merge, one channel per
                    // record. A record of another type in between starts a new group. Channels 0
                    // and 1 are temperatures; channel 2 is humidity and is never converted.
                    if (SampleDate == LastGroup.OffsetDate && LastGroup.Type == TTypeRecord.Measure) //Same date and type
                    {
                        byte CH = Receive[i++];
                        Int16 Value = BitConverter.ToInt16(Receive, i);
                        if (TConfigFile.Setup.IsFahrenheit && CH != 2)
                            Value = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Value));
                        LastGroup.Data[CH] = Value;
                        LastGroup.DataPresent[CH] = true;
                        i += 2;
                    }
                    else
                    {
                        LastGroup = new TRecordBase();
                        LastGroup.OffsetDate = SampleDate;
                        LastGroup.Type = TypeRecord;
                        byte CH = Receive[i++];
                        Int16 Value = BitConverter.ToInt16(Receive, i);
                        if (TConfigFile.Setup.IsFahrenheit && CH != 2)
                            Value = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Value));
                        LastGroup.Data[CH] = Value;
                        LastGroup.DataPresent[CH] = true;
                        i += 2;
                        ActualRecord.Add(LastGroup);
                    }
                }
                else
                {
                    // Non-measure records always start a group of their own, and a following
                    // measure with the same date starts a new group.
                    LastGroup = new TRecordBase();
                    LastGroup.OffsetDate = SampleDate;
                    LastGroup.Type = TypeRecord;
                    LastGroup.IDRecord = Receive[i++];
                    if (LastGroup.Type == TTypeRecord.Alarm) //Digital
                    {
                        LastGroup.Data[0] = Receive[i++];
                        LastGroup.DataPresent[0] = true;
                        i++;
                    }
                    else
                    {
                        short Value = BitConverter.ToInt16(Receive, i);
                        // Only the listed record IDs hold temperatures and are converted when the
                        // setup shows Fahrenheit.
                        if (TConfigFile.Setup.IsFahrenheit)
                            switch (LastGroup.IDRecord)
                            {
                                case 0x01:
                                case 0x02:
                                case 0x03:
                                case 0x04:
                                case 0x40:
                                case 0x41:
                                case 0x42:
                                case 0x43:
                                    Value = Convert.ToInt16(TConfigFile.CelsiusToFahrenheit(Value));
                                    break;
                            }
                        LastGroup.Data[0] = Value;
                        LastGroup.DataPresent[0] = true;
                        i += 2;
                    }
                    ActualRecord.Add(LastGroup);
                }
            }
            // Nothing is imported when the buffer holds no complete record.
            if (ActualRecord.Count == 0)
                return;
            // Six parameter records dated with the newest sample carry the current limits from
            // parameters 3 to 8. IDs 0x40/0x41 are max/min for channel 0, 0x42/0x43 for channel 1,
            // and 0x44/0x45 for channel 2.
            SampleDate = ActualRecord[ActualRecord.Count - 1].OffsetDate;
            LastGroup = new TRecordBase();
            LastGroup.OffsetDate = SampleDate;
            LastGroup.Type = TTypeRecord.Param;
            LastGroup.IDRecord = 0x40;
            LastGroup.Data[0] = Device.ParamsList[3].ActualValue;
            ActualRecord.Add(LastGroup);

            LastGroup = new TRecordBase();
            LastGroup.OffsetDate = SampleDate;
            LastGroup.Type = TTypeRecord.Param;
            LastGroup.IDRecord = 0x41;
            LastGroup.Data[0] = Device.ParamsList[4].ActualValue;
            ActualRecord.Add(LastGroup);

            LastGroup = new TRecordBase();
            LastGroup.OffsetDate = SampleDate;
            LastGroup.Type = TTypeRecord.Param;
            LastGroup.IDRecord = 0x42;
            LastGroup.Data[0] = Device.ParamsList[5].ActualValue;
            ActualRecord.Add(LastGroup);

            LastGroup = new TRecordBase();
            LastGroup.OffsetDate = SampleDate;
            LastGroup.Type = TTypeRecord.Param;
            LastGroup.IDRecord = 0x43;
            LastGroup.Data[0] = Device.ParamsList[6].ActualValue;
            ActualRecord.Add(LastGroup);

            LastGroup = new TRecordBase();
            LastGroup.OffsetDate = SampleDate;
            LastGroup.Type = TTypeRecord.Param;
            LastGroup.IDRecord = 0x44;
            LastGroup.Data[0] = Device.ParamsList[7].ActualValue;
            ActualRecord.Add(LastGroup);

            LastGroup = new TRecordBase();
            LastGroup.OffsetDate = SampleDate;
            LastGroup.Type = TTypeRecord.Param;
            LastGroup.IDRecord = 0x45;
            LastGroup.Data[0] = Device.ParamsList[8].ActualValue;
            ActualRecord.Add(LastGroup);

            // The limits start from the current parameters. Walking backwards, the appended
            // records set them again before any measurement is checked.
            short[] MaxValue = new short[3];
            short[] MinValue = new short[3];
            MaxValue[0] = Device.ParamsList[3].ActualValue;
            MinValue[0] = Device.ParamsList[4].ActualValue;

            MaxValue[1] = Device.ParamsList[5].ActualValue;
            MinValue[1] = Device.ParamsList[6].ActualValue;

            MaxValue[2] = Device.ParamsList[7].ActualValue;
            MinValue[2] = Device.ParamsList[8].ActualValue;
            // Walking from newest to oldest, each parameter record replaces the limit used for
            // every measurement older than it. Each measurement is therefore checked against the
            // nearest later limit change.
            for (i = ActualRecord.Count - 1; i >= 0; i--)
            {
                TRecordBase CompareGroup = ActualRecord[i];
                switch (CompareGroup.Type)
                {
                    case TTypeRecord.Measure: //Analog
                        // Both limits are exclusive. Example with max 300 and min 100: values 300
                        // and 100 are flagged, while 101 and 299 are not.
                        for (int CH = 0; CH < 3; CH++)
                            if (CompareGroup.DataPresent[CH])
                                CompareGroup.DataError[CH] =
                                    CompareGroup.Data[CH] <= MinValue[CH]
                                    || CompareGroup.Data[CH] >= MaxValue[CH];
                        break;
                    case TTypeRecord.Param: //Recorder parameters
                        switch (CompareGroup.IDRecord)
                        {
                            case 0x40:
                                MaxValue[0] = CompareGroup.Data[0];
                                break;
                            case 0x41:
                                MinValue[0] = CompareGroup.Data[0];
                                break;
                            case 0x42:
                                MaxValue[1] = CompareGroup.Data[0];
                                break;
                            case 0x43:
                                MinValue[1] = CompareGroup.Data[0];
                                break;
                            case 0x44:
                                MaxValue[2] = CompareGroup.Data[0];
                                break;
                            case 0x45:
                                MinValue[2] = CompareGroup.Data[0];
                                break;
                        }
                        break;
                }
            }
            // The database import receives the device and the full record list, including the
            // appended parameter records.
            WinRecorderStore.Database.Devices.DBDevice.DSApplication.ImportLGKBuffer(Device, ActualRecord);

            // The first database entry with a matching IDDevice becomes the device's record set.
            foreach (TDBRecordsDevice Trd in WinRecorderStore.Database.Devices.DBDevice.ListDevices)
                if (Trd.IDDevice.Equals(Device.IDDevice))
                {
                    Device.Records = Trd;
                    break;
                }
            // The flag and the refresh call let the device's data views show the imported records.
            Device.NeedToRefresh = true;
            Device.RefreshDataViews();
        }
        #endregion
        #region Bytes Transformations
        /// <summary>
        /// Combines bytes in BitConverter order, so on a little-endian machine Low is the least
        /// significant byte. Callers pass big-endian register bytes swapped. Example:
        /// GetInt16(0x2C, 0x01) is 300.
        /// </summary>
        public static Int16 GetInt16(byte Low, byte High)
        {
            return BitConverter.ToInt16(new Byte[] { Low, High }, 0);
        }
        public static UInt16 GetUInt16(byte Low, byte High)
        {
            return BitConverter.ToUInt16(new Byte[] { Low, High }, 0);
        }
        /// <summary>
        /// Low1 is the least significant byte and High2 the most significant on a little-endian
        /// machine. Example: (0xFF, 0xFF, 0x00, 0x00) gives 65535.
        /// </summary>
        public static Int32 GetInt32(byte Low1, byte High1, byte Low2, byte High2)
        {
            return BitConverter.ToInt32(new Byte[] { Low1, High1, Low2, High2 }, 0);
        }
        public static UInt32 GetUInt32(byte Low1, byte High1, byte Low2, byte High2)
        {
            return BitConverter.ToUInt32(new Byte[] { Low1, High1, Low2, High2 }, 0);
        }

        #endregion


        /// <summary>
        /// Opens the plug-and-play form modally and returns once it is closed.
        /// </summary>
        public void PlugAndPlay()
        {
            ModbusPlugPlay ModbusPlugPlayForm = new ModbusPlugPlay();
            ModbusPlugPlayForm.ShowDialog();
        }
    }
}
