/*
 * Probes every serial port for a wireless Modbus device without freezing the window. On load, a
 * background thread walks the port names. For each port it sends one fixed request frame, then
 * blocks until either the data-received handler or a one-second Timeout thread signals WaitData.
 * The UI timer polls the shared COMS list and COMFound flag, listing each port as it is tried.
 * When a reply passes the check, the port name and the connected flag go into TConfigFile.Setup
 * and the window closes itself.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;
using System.Windows.Threading;


namespace WinRecorderStore.Modbus
{
    /// <summary>
    /// Lógica de interacción para WirelessModbusPlugPlay.xaml
    /// </summary>
    public partial class WirelessModbusPlugPlay : Window
    {
        DispatcherTimer Timer;
        /// <summary>
        /// Number of COMS entries already shown in ComPortList, so each tick adds only the newer
        /// ones.
        /// </summary>
        int LastValue;
        List<string> COMS = new List<string>();
        bool COMFound = false;
        /// <summary>
        /// Signalled once per probed port, by COM_DataReceived or by Timeout, whichever comes
        /// first.
        /// </summary>
        static ManualResetEvent WaitData;
        /// <summary>
        /// Start of the 1000 ms reply window that Timeout measures.
        /// </summary>
        DateTime LastSend;
        /// <summary>
        /// Set by the receive handler; it ends the Timeout polling loop early.
        /// </summary>
        bool DataReceive;
        SerialPort COM;

        public WirelessModbusPlugPlay()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The title-bar close skips BTOk_Click, so the timer is stopped here too.
            Timer.Stop();
            // Restores the arrow cursor that Window_Loaded replaced with the wait cursor.
            Cursor = Cursors.Arrow;
        }

        private void BTOk_Click(object sender, RoutedEventArgs e)
        {
            // Stopping first keeps the tick from reaching this method again while the window
            // closes.
            Timer.Stop();
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;

            Timer = new DispatcherTimer();
            Timer.Interval = TimeSpan.FromMilliseconds(100);
            Timer.Tick += new EventHandler(Timer_Tick);
            Timer.Start();

            // The scan blocks for up to a second per port, so it runs off the UI thread and
            // reports only through shared fields.
            Thread T = new Thread(SCANPorts);
            T.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (LastValue != COMS.Count)
            {
                for (int i = LastValue; i < COMS.Count; i++)
                {
                    Label l = new Label();

                    l.Content = COMS[i];

                    ComPortList.Items.Add(l);
                }

                // The loop ends one short of the last item, so every port already tried turns
                // oblique yellow and the newest stays plain and selected. With three ports, items
                // 0 and 1 are styled and item 2 is selected.
                for (int i=0;i<ComPortList.Items.Count - 1;i++)
                {
                    Label l = ComPortList.Items[i] as Label;

                    l.FontStyle = FontStyles.Oblique;
                    l.Foreground = Brushes.Yellow;
                    l.Background = Brushes.Transparent;
                }

                ComPortList.SelectedIndex = ComPortList.Items.Count - 1;
              
                LastValue = COMS.Count;
            }

            if (COMFound)
            {
                // Holds the found port on screen for one second before closing.
                Thread.Sleep(1000);
                BTOk_Click(null, null);
                TConfigFile.Setup.WirelessIsConnected = true;
            }
        }

        public void SCANPorts()
        {
            COMFound = false;

            List<byte> Data = new List<byte>();

            Data.Add(0xF9);
            Data.Add(0x03);
            Data.Add(0);
            Data.Add(0);
            Data.Add(0);
            Data.Add(3);
            Data.Add(0);
            Data.Add(0);
            // The same frame, passed through ModbusCRC once, is sent to every port.
            WirelessModbusManager.ModbusCRC(ref Data);            

            // Names are read once, so a port that appears during the scan is not probed.
            string[] ports = SerialPort.GetPortNames();

            foreach (string port in ports)
            {
                Thread T;

                // The port is listed before it is opened, so the last entry of COMS is the port
                // under test.
                COMS.Add(port);
                                
               COM = new SerialPort(port);

                    COM.BaudRate = TConfigFile.Setup.WirelessBaudRate;
                    COM.DataBits = 8;
                    COM.Parity = Parity.None;
                    COM.StopBits = StopBits.One;
                    COM.DataReceived += new SerialDataReceivedEventHandler(COM_DataReceived);
                    T = new Thread(Timeout);

                    try
                    {
                        while (T.IsAlive)
                            Thread.Sleep(5);

                        COM.Open();
                        // Clearing both buffers leaves only bytes that arrive after this probe for
                        // the handler to read.
                        COM.DiscardInBuffer();
                        COM.DiscardOutBuffer();

                        DataReceive = false;
                        // A write that cannot finish in 200 ms throws, and the catch moves on to
                        // the next port.
                        COM.WriteTimeout = 200;
                        COM.Write(Data.ToArray(), 0, Data.Count);
                        LastSend = DateTime.Now;

                        // A new event is made for each port before the Timeout thread starts, so
                        // both signallers target this port's wait.
                        WaitData = new ManualResetEvent(false);
                        T.Start();

                        WaitData.Reset();
                        WaitData.WaitOne();                       
                        
                        COM.Close();
                    }
                    catch
                    {                       
                        // A port that fails to open or write is closed if needed and skipped; it
                        // stays in COMS, so the list still shows it.
                        if (COM.IsOpen)
                            COM.Close();

                        continue;
                    }
                    // Scanning stops at the first port that answered, so later ports are never
                    // opened.
                    if (COMFound)
                    {
                        COM.Close();
                        return;
                    }

            }        
        }

        private void COM_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The port that raised the event, not COM, which the scan may have moved to the next
            // port meanwhile.
            SerialPort Port = (SerialPort)sender;
            // The pause lets the rest of the reply arrive before BytesToRead is taken.
            Thread.Sleep(200);
            // A reply that comes after the timeout finds its port already closed by the scan.
            if (!Port.IsOpen)
                return;
            byte[] B = new byte[Port.BytesToRead];

            if (Port.Read(B, 0, B.Count()) > 0)
            {
                List<byte> Answer = new List<byte>();
                Answer.AddRange(B);
                // The reply is padded with two zero bytes before ModbusCRC. It is accepted only if
                // those last two bytes are still zero afterwards and byte 2 equals 6.
                Answer.Add(0);
                Answer.Add(0);

                WirelessModbusManager.ModbusCRC(ref Answer);

                if (Answer[Answer.Count - 1] == 0 && Answer[Answer.Count - 2] == 0 && Answer[2] == 6)
                {
                    DataReceive = true;
                    TConfigFile.Setup.WirelessComPort = Port.PortName;
                    COMFound = true;
                }

                
            }
            // Any reply, valid or not, ends the wait for this port.
            DataReceive = true;
            WaitData.Set();
        }

        private void Timeout()
        {
            // Polls every 10 ms until a reply is flagged or 1000 ms pass since LastSend.
            while (!DataReceive && DateTime.Now.Subtract(LastSend).TotalMilliseconds < 1000)
                Thread.Sleep(10);

            // The handler has already signalled when data arrived, so this sets the event only on
            // silence.
            if (!DataReceive) WaitData.Set();          
        }


    }
}
