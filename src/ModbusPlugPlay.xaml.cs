/*
 * Builds a window that creates one TPlayAndPlay per serial port name the system reports and lists
 * each in ComPortList. A 100 ms dispatcher timer polls every entry's Finished flag and enables OK
 * only once all are finished. On OK, a port name left in the shared static ComPortFind is saved to
 * the setup as connected.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using WinRecorderStore.Multilanguage;
using System.IO.Ports;

namespace WinRecorderStore
{
    /// <summary>
    ///  Visualisation de la recherche du com port
    ///  Menu modbus->Plug&amp;Play
    /// </summary>
    public partial class ModbusPlugPlay
    {

        private readonly TTranslate Translate = new TTranslate(true);
        /// <summary>
        /// While true, Window_Closing cancels every close, so the window closes only through
        /// BTOk_Click.
        /// </summary>
        private bool CanClose;
        private List<TPlayAndPlay> ComList;                     //Liste des COM interface
        private DispatcherTimer TStop;

        public ModbusPlugPlay()
        {
            InitializeComponent();
            CanClose = true;
            // Clears the shared result so a port left by an earlier window is not reused.
            TPlayAndPlay.ComPortFind = string.Empty;
            Translate.CreateDataBinding(this, "Title", 28);
            ComList = new List<TPlayAndPlay>();
            foreach (string Item in SerialPort.GetPortNames())
            {
                TPlayAndPlay port = new TPlayAndPlay(Item, 3000, false);
                ComPortList.Items.Add(port);
                ComList.Add(port);
            }

            TStop = new DispatcherTimer();
            TStop.Interval = TimeSpan.FromMilliseconds(100);
            TStop.Tick += TStop_Tick;
            TStop.Start();        
        }

        //Timer vérifier si toutes les interface sont terminées
        void TStop_Tick(object sender, System.EventArgs e)
        {
            // With no serial ports the list is empty, State stays true and OK is enabled on the
            // first tick.
            bool State = true;
            foreach (TPlayAndPlay TempPort in ComList)
                State = State && TempPort.Finished;
            BTOk.IsEnabled = State;
        }

        private void BTOk_Click(object sender, RoutedEventArgs e)
        {
            if (TPlayAndPlay.ComPortFind != string.Empty)
            {
                TConfigFile.Setup.ComPort = TPlayAndPlay.ComPortFind;
                TConfigFile.Setup.IsConnected = true;
            }
            // Must be cleared before Close(), or Window_Closing cancels it.
            CanClose = false;
            TStop.Stop();
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = CanClose;
        }

        private void ComPortList_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
