/*
 * Finds .LGK files at the root of every removable drive and lists them. On OK it imports them on a
 * worker thread while the window animates and shows progress. The worker decodes each file through
 * TLGKFile.Explode, passes it to DBDevice.DSApplication.ImportLGKFile, can delete the files
 * afterwards, and closes the window through the dispatcher. Progress crosses threads through the
 * static MessageInfo properties: Explode and ImportSequence write them, and a 100 ms
 * DispatcherTimer on the UI thread copies them into tbMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using WinRecorderStore.Database.Devices;
using System.Threading;
using WinRecorderStore.Multilanguage;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace WinRecorderStore
{
    public partial class LGKFileScan : Window
    {
        /// <summary>
        /// Paths found by the constructor. ImportSequence removes each path whose import throws, so
        /// the delete step touches only what is left, including skipped files under 128 bytes.
        /// </summary>
        List<string>    FileList; 
        public bool DeleteFile { get; set; }
        TTranslate Translate = new TTranslate(true);
        public LGKFileScan()
        {
            InitializeComponent();
            this.CBDeleteFile.DataContext = this;
            // DeleteFile starts true, so imported files are removed from the drive unless it is
            // changed before OK.
            DeleteFile = true;
            FileList = new List<string>();
            foreach (DriveInfo des in DriveInfo.GetDrives())
            {
                if (des.DriveType == DriveType.Removable)
                {
                    // A drive that is not ready or can't be listed throws here and is skipped by
                    // the empty catch, so the scan goes on with the next drive.
                    try
                    {
                        string[] files = Directory.GetFiles(des.RootDirectory.ToString(), "*.LGK", SearchOption.TopDirectoryOnly);
                        foreach (string f in files)
                        {
                            FileList.Add(f);
                        }
                    }
                    catch
                    { 
                    }
                }
            }
            this.lbFiles.ItemsSource = FileList;
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Translate.CreateDataBinding(this, "Title", 15);
        }

        private void BtOK_Click(object sender, RoutedEventArgs e)
        {
            // Swaps the list and checkbox for the animation group and disables both buttons, so
            // neither can be pressed while the import runs.
            GBAnime.Visibility = System.Windows.Visibility.Visible;
            lbFiles.Visibility = System.Windows.Visibility.Hidden;
            CBDeleteFile.Visibility = System.Windows.Visibility.Hidden;
            BtOK.IsEnabled = false;
            BtCancel.IsEnabled = false;
            // The image height swings from 20 to 36 and back, one second each way, forever. The
            // offset below moves from 0 to 255 in two seconds, then restarts.
            DoubleAnimation anime = new DoubleAnimation(20, 36, new Duration(TimeSpan.FromSeconds(1.0)))
            {
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };


            DoubleAnimation anime2 = new DoubleAnimation(00, 255, new Duration(TimeSpan.FromSeconds(2.0)))
            {
                AutoReverse = false,
                RepeatBehavior = RepeatBehavior.Forever
            };
            MessageInfo.OnlyText = true; 
            MessageInfo.Text = Translate.TXT16; 
            tbMessage.Visibility = System.Windows.Visibility.Visible; 


            DispatcherTimer MessageTime = new DispatcherTimer()
            {
                Interval = TimeSpan.FromMilliseconds(100),
            };
            MessageTime.Tick += new  EventHandler(MessageTime_Tick);
            MessageTime.Start();
            // Stops the timer when the window closes, so ticks don't keep running against a closed
            // window.
            Closed += (s, a) => MessageTime.Stop();

            LGKImage.BeginAnimation(Image.HeightProperty, anime);
            LGKImagePos.BeginAnimation(System.Windows.Media.TranslateTransform.XProperty, anime2);
            // The import runs off the UI thread so the animations and the timer keep going. As a
            // default foreground thread it keeps the process alive until it ends.
            Thread th = new Thread(ImportSequence);
            th.Start();
        }

        void MessageTime_Tick(object sender, EventArgs e)
        {
            Translate.CreateDataBinding(this, "Text", 17);
            // Shows the text the worker thread last put in MessageInfo, for example "text: 3/10"
            // while Explode walks 10 records.
            tbMessage.Text = MessageInfo.Message();
        }

        void ImportSequence() {

            DateTime TimeStart = DateTime.Now;
            TTreeViewItem.CanAddNewDevices = false;
            // Loops over a ToArray copy, so the catch can remove the failing path from FileList
            // without breaking the enumeration.
            foreach (string File in FileList.ToArray())
            {
                try
                {
                    List<byte> bufferFile = new List<byte>();
                    FileStream f = System.IO.File.Open(File, FileMode.Open, FileAccess.Read);
                    try
                    {
                        // Read may return fewer bytes than asked, so the loop keeps reading until
                        // the full length is in or Read returns 0.
                        byte[] buffer = new byte[f.Length];
                        int remaning = (int)f.Length;
                        int offset = 0;
                        while (remaning > 0)
                        {
                            int read = f.Read(buffer, offset, remaning);
                            if (read == 0)
                                break;
                            offset += read;
                            remaning -= read;
                        }
                        bufferFile.AddRange(buffer);
                        f.Dispose();
                    }
                    finally
                    {
                        if (f != null)
                            f.Dispose();
                    }

                    // Files shorter than 128 bytes are neither decoded nor imported, but they stay
                    // in FileList.
                    if (bufferFile.Count >= 128)
                    {
                        TLGKFile LF = new TLGKFile(File, bufferFile.ToArray());
                        LF.Explode();
                        DBDevice.DSApplication.ImportLGKFile(LF);
                        bufferFile.Clear();
                        GC.SuppressFinalize(bufferFile);
                        bufferFile = null;
                        LF.Dispose();
                        LF = null;
                    }
                }
                catch
                {
                    // A file that can't be read or decoded is left on the drive.
                    FileList.Remove(File);
                }
            }
            TTreeViewItem.CanAddNewDevices = true;
            // Keeps the import phase on screen for at least four seconds from its start, however
            // quick it was.
            while (DateTime.Now.Subtract(TimeStart).TotalSeconds < 4.0)
            {
                Thread.Sleep(100);
            }

            MessageInfo.OnlyText = true;
            MessageInfo.Text = Translate.TXT18; 
            
            // Only paths still in FileList are deleted. A path that can't be deleted is skipped
            // silently.
            if (DeleteFile)
            {
                foreach (string x in FileList)
                {
                    try
                    {
                        System.IO.File.Delete(x);
                    }
                    catch
                    { 
                    }
                }
            }
            Thread.Sleep(4000);
            // A window may only be changed on its own thread, so after the four-second pause
            // CloseForm is invoked synchronously through the dispatcher.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action<LGKFileScan>(CloseForm), this);
            FileList.Clear();
            FileList = null;
        }

        static void CloseForm(LGKFileScan LGKWindow)
        {
            // The user may have closed the window from its title bar during the import.
            if (!LGKWindow.IsVisible)
                return;
            LGKWindow.DialogResult = true;
            LGKWindow.Close();
        }

        private void BtCancel_Click(object sender, RoutedEventArgs e)
        {
            // Reachable only before OK, since OK disables this button. It returns false and
            // imports nothing.
            this.DialogResult = false;
            this.Close();
        }
    }

    public class MessageInfo
    {
        public static string Text { get; set; }
        public static int Current { get; set; }
        public static int Maximun { get; set; }
        public static bool OnlyText { get; set; }


        /// <summary>
        /// Returns empty while Text is null and Text alone when OnlyText is set. Otherwise Text
        /// "Reading", Current 3 and Maximun 10 give "Reading: 3/10".
        /// </summary>
        public static string Message()
        {
            if (Text == null) return String.Empty;
            if (OnlyText == true) 
                return Text;
            else
                return String.Format("{0}: {1}/{2}",Text, Current, Maximun );                
        }
    }
}
