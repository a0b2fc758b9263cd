/*
 * Drives the application panel: a tab control whose setup fields bind to the shared
 * TConfigFile.Setup, a filtered event log, password management, and database backup, restore and
 * reduction. A 200 ms DispatcherTimer polls static flags in MyApplication, so other windows can
 * switch the tab or ask for the event list to be reloaded. Backups zip Setup.xml and the top-level
 * files of the common Database folder into a flat archive, and restore puts the .dxz and .bkp
 * entries back into that folder and Setup.xml beside it. The reduce path first writes such a
 * backup. Then, for each device under the stand-alone, truck and networker nodes, it renders
 * temperature and humidity charts to PNGs, builds a PDF report in the backup folder, and deletes
 * the records and download rows up to the date picked in DPStart. ReduceData passes each device to
 * PDFCreate and DrawCharts through the CurrentItem field, and PDFCreate writes into SavePath, so
 * both fields must be set before those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WinRecorderStore.Database;
using WinRecorderStore.Multilanguage;
using System.Data;
using WinRecorderStore.Database.Devices;
using System.IO.Compression;                         //ZIP
using System.IO;
using System.Diagnostics;
using IHaccpChart;

namespace WinRecorderStore
{
    /// <summary>
    /// Interaction logic for ApplicationPanel.xaml
    /// </summary>
    public partial class ApplicationPanel : UserControl
    {
        /// <summary>
        /// Started in the constructor; being a DispatcherTimer it ticks on the UI thread, so
        /// Timer_Tick can touch controls directly.
        /// </summary>
        DispatcherTimer Timer;
        /// <summary>
        /// Device being reported on; ReduceData sets it before PDFCreate, and PDFCreate and
        /// DrawCharts read it instead of taking a parameter.
        /// </summary>
        TTreeViewItem CurrentItem;
        TTranslate Translate = new TTranslate(true);
        /// <summary>
        /// Backup folder chosen in BTClearDatabase_Click, stored with a trailing backslash so
        /// PDFCreate can append file names to it directly.
        /// </summary>
        string SavePath;

        public ApplicationPanel()
        {
            InitializeComponent();

            //----------------------------------------------------
            //Imposto l'immagine del pannello applicazione

            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + @"\Custom\MainPanelImage.png") == true)
            {
                // The panel image is replaced only when the custom file exists; otherwise Source
                // is left as it is.
                BitmapImage bitmap = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + @"\Custom\MainPanelImage.png", UriKind.RelativeOrAbsolute));
                ApplicationImagePanel.Source = bitmap;
            }

            // Setting the DataContext lets bindings under GDMain resolve against the shared setup
            // object.
            GDMain.DataContext = TConfigFile.Setup;
            CBLanguage.ItemsSource = TTranslate.LanguageList;

            //----------------------------------------------------
            //Collego delegate

            Timer = new DispatcherTimer();
            // Polling interval: a flag set elsewhere is noticed within about 200 ms.
            Timer.Interval = TimeSpan.FromMilliseconds(200);
            Timer.Tick += new EventHandler(Timer_Tick);
            Timer.Start();

            //----------------------------------------

            DPStart.DisplayDate = DateTime.Now.Subtract(TimeSpan.FromDays(365));
            // DisplayDate is now minus 365 days, time of day included, so the default cutoff for
            // database reduction is one year back.
            DPStart.SelectedDate = DPStart.DisplayDate;
        }

        /// <summary>
        /// Consumes the MyApplication flags. The tab branch sets NewEventLog itself, so the refresh
        /// check below runs in the same tick; e.g. ApplicationPanelTabIndex 2 selects tab 2, resets
        /// to 0 and reloads the event list.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            //Da applicationpanel -> modifica/nuovo utente
            if (MyApplication.ApplicationPanelTabIndex > 0)
            {
                TcMain.SelectedIndex = MyApplication.ApplicationPanelTabIndex;
                MyApplication.ApplicationPanelTabIndex = 0;
                MyApplication.NewEventLog = true;
            }
            
            //Da mainwindow
            if (MyApplication.NewEventLog == true)
            {
                // The handler ignores its arguments and rebuilds ListViewEvents from CBFilter's
                // current index, so null is enough here.
                CBFilter_SelectionChanged(null, null);
                // Cleared after the refresh, so each request reloads the list once.
                MyApplication.NewEventLog = false;
            }
        }

        /// <summary>
        /// When passwords are enabled, FPassword is shown first and an explicit false result stops
        /// here; otherwise FPasswordManager opens modally.
        /// </summary>
        private void BTPassword_Click(object sender, RoutedEventArgs e)
        {
            //-------------------------------------------------------
            //Se le password sono abilitate chiedo la vecchia password
            //e quasi sussunto che l'utente e in grado di modificare
            //sia la vecchia che la nuova password

            if (TConfigFile.Setup.EnablePassword == true)
            {
                FPassword F = new FPassword();
                bool? Ret = F.ShowDialog();

                if (Ret == false)
                {
                    return;
                }
            }

            var F1 = new FPasswordManager();
            F1.ShowDialog();
        }

        /// <summary>
        /// Writes a zip under a name the user picks: Setup.xml if present, plus every file directly
        /// inside the common Database folder, each stored under its bare file name so the archive
        /// is flat, which is the layout BTRestore_Click expects.
        /// </summary>
        private void BTBackup_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The dialog title is bound through Translate to text entry 144 rather than set as a
            // literal.
            Translate.CreateDataBinding(dlg, "Title", 144);
            dlg.Filter = "Zip File (*.zip)|*.zip|All file (*.*)|*.*";
            // The default name joins year, month and day without padding; e.g. month 3 and day 5
            // append "35" after the year.
            dlg.FileName = string.Format("WRS_DB_BACKUP_{0}{1}{2}.zip", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                //------------------------------------
                
                string SPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + @"Database\";
                // If the Database folder is missing, no archive is written and LastBackupDate is
                // left unchanged.
                if (System.IO.Directory.Exists(SPath) == true)
                {
                    // The using block closes the archive before SharedFile and the backup date
                    // update below run.
                    using (ZipStorer Backup = ZipStorer.Create(dlg.FileName, "WinRecorderStoreBackup"))
                    {
                        string SetupPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Setup.xml";
                        if (File.Exists(SetupPath) == true)
                        {
                            Backup.AddFile(ZipStorer.Compression.Deflate, SetupPath, Path.GetFileName(SetupPath), "");
                        }

                        //Prendo tutti i file
                        foreach (string FilePath in System.IO.Directory.GetFiles(SPath))
                        { 
                            // Directory.GetFiles is not recursive, so subfolders of Database are
                            // not included.
                            Backup.AddFile(ZipStorer.Compression.Deflate, FilePath, Path.GetFileName(FilePath), "");
                        }
                    }

                    MyApplication.SharedFile(dlg.FileName);

                    //Set la data di backup
                    TConfigFile.Setup.LastBackupDate = DateTime.Now.ToString();
                    // The backup date is recorded and saved once the archive is written.
                    TConfigFile.Setup.Save();
                }
            }
        }

        /// <summary>
        /// Asks for the password when enabled, then opens a zip. Entries ending in .dxz or .bkp are
        /// extracted into the Database folder, which is created if needed. An entry named exactly
        /// Setup.xml overwrites the common setup file, and all other entries are ignored.
        /// </summary>
        private void BTRestore_Click(object sender, RoutedEventArgs e)
        {
            if (TConfigFile.Setup.EnablePassword == true)
            {
                FPassword F = new FPassword();
                bool? Ret = F.ShowDialog();

                if (Ret == false)
                {
                    return;
                }
            }

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            Translate.CreateDataBinding(dlg, "Title", 145);
            dlg.Filter = "Zip File (*.zip)|*.zip|All file (*.*)|*.*";

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                using (ZipStorer Backup = ZipStorer.Open(dlg.FileName, FileAccess.Read))
                {
                    // ReadCentralDir lists the archive's entries, which are processed in that
                    // order.
                    List<ZipStorer.ZipFileEntry> Dir = Backup.ReadCentralDir();
                    foreach (ZipStorer.ZipFileEntry Entry in Dir)
                    {
                        //Dati utente
                        if (Path.GetExtension(Entry.FilenameInZip) == ".dxz" ||
                            Path.GetExtension(Entry.FilenameInZip) == ".bkp")
                        {
                            string SPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + @"Database\";
                            if (System.IO.Directory.Exists(SPath) == false)
                            {
                                System.IO.Directory.CreateDirectory(SPath);
                            }

                            // GetFullPath resolves ".." segments, so a name such as "..\x.bkp"
                            // resolves outside SPath, fails the prefix test and is skipped.
                            string DestPath = Path.GetFullPath(SPath + Entry.FilenameInZip);
                            if (DestPath.StartsWith(Path.GetFullPath(SPath), StringComparison.OrdinalIgnoreCase) == false)
                            {
                                continue;
                            }

                            Backup.ExtractFile(Entry, DestPath);
                            MyApplication.SharedFile(DestPath);
                        }
                        //Setup
                        else if (Entry.FilenameInZip == "Setup.xml")
                        {
                            // Setup.xml is matched by exact, case-sensitive name at the archive
                            // root only.
                            string SPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + MyApplication.CommonFileFolder + "Setup.xml";
                            Backup.ExtractFile(Entry, SPath);
                            MyApplication.SharedFile(SPath);
                        }
                    }
                }
            }
        }

        private void CBLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the in-memory setup is updated here; no Save is called.
            TConfigFile.Setup.Language = CBLanguage.SelectedIndex;
        }

        private void RBCF_Checked(object sender, RoutedEventArgs e)
        {
            // Checking an RBCF radio button saves the shared setup object.
            TConfigFile.Setup.Save();
        }

        private void TcMain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Tab 1 holds the event log; selecting it reloads the list so entries added while
            // another tab was shown appear.
            if (TcMain.SelectedIndex == 1)
            {
                CBFilter_SelectionChanged(null, null);
            }
        }

        private void CBFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler can run before ListViewEvents exists, for instance while
            // InitializeComponent is still building the controls, and it is also called with null
            // arguments from Timer_Tick and TcMain_SelectionChanged.
            if (ListViewEvents == null)
            { 
                return; 
            }
            
            int Index = CBFilter.SelectedIndex;
            //Tutto
            if (Index == 0)
            {
                // Index 0 shows the whole event table.
                ListViewEvents.ItemsSource = Database.DBEventLog.DSEventLog.Tables[0].AsEnumerable();
            }
            //Filtrato
            else
            {
                // A combo index n > 0 keeps rows whose column 1, read as a byte, equals n - 1;
                // e.g. index 2 shows rows holding 1. The query is deferred and runs when the
                // ListView enumerates it.
                var Ret = from Source in Database.DBEventLog.DSEventLog.Tables[0].AsEnumerable()
                          where (byte)Source[1] == (CBFilter.SelectedIndex - 1)
                          select Source;

                ListViewEvents.ItemsSource = Ret;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Needs a picked date, a confirmation naming that date, and the password when enabled. It
        /// then asks for a folder, writes a backup zip there, records the backup date, reduces the
        /// three device groups and reports success. Any exception inside the try ends in an error
        /// message, and the cursor is reset either way.
        /// </summary>
        private void BTClearDatabase_Click(object sender, RoutedEventArgs e)
        {
            // Without a cutoff date nothing happens.
            if (DPStart.SelectedDate == null)
            {
                return;
            }
            if (MessageBox.Show(string.Format("{0} {1}", Translate.TXT325, DPStart.SelectedDate.Value.ToShortDateString()),
                "Database", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                //-------------------------------------------------------
                //Se le password sono abilitate chiedo la vecchia password
                //e quasi sussunto che l'utente e in grado di modificare
                //sia la vecchia che la nuova password

                if (TConfigFile.Setup.EnablePassword == true)
                {
                    FPassword F = new FPassword();
                    bool? Ret = F.ShowDialog();

                    if (Ret == false)
                    {
                        return;
                    }
                }

                try
                {
                    var Browser = new System.Windows.Forms.FolderBrowserDialog();
                    Browser.Description = Translate.TXT144;

                    // Same unpadded year-month-day pattern as BTBackup_Click, kept without
                    // extension so the unique-name loop can add suffixes before ".zip".
                    string FName = string.Format("WRS_DB_BACKUP_{0}{1}{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                    // Cancelling the folder dialog skips everything; the cursor is still set back
                    // to Arrow at the end.
                    if (Browser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        //Wait cursor
                        this.Cursor = Cursors.Wait;

                        //Apri la cartella...
                        Process.Start(Browser.SelectedPath);

                        //----------------------------------

                        string SPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + 
                            MyApplication.CommonFileFolder + @"Database\";
                        // If the Database folder is missing, neither backup nor reduction happens
                        // and no message is shown, although the chosen folder has already been
                        // opened.
                        if (System.IO.Directory.Exists(SPath) == true)
                        {
                            // The trailing backslash lets both the zip name here and the PDF names
                            // in PDFCreate be appended directly.
                            SavePath = Browser.SelectedPath + @"\";

                            int FileIndex = 0;
                            string BaseFName = FName;
                            // If the name is taken, this tries X[1].zip, X[2].zip and so on.
                            // BaseFName keeps the bare name so the suffixes don't pile up into
                            // X[1][2].
                            while (System.IO.File.Exists(SavePath + FName + ".zip") == true)
                            {
                                FName = string.Format("{0}[{1}]", BaseFName, ++FileIndex);
                            }
                            FName += ".zip";

                            // The archive is closed by the using block before reduction starts, so
                            // the zip holds the data as it was before any records are removed.
                            using (ZipStorer Backup = ZipStorer.Create(SavePath + FName, "WinRecorderStoreBackup"))
                            {
                                string SetupPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + 
                                    MyApplication.CommonFileFolder + "Setup.xml";
                                if (File.Exists(SetupPath) == true)
                                {
                                    Backup.AddFile(ZipStorer.Compression.Deflate, SetupPath, Path.GetFileName(SetupPath), "");
                                }

                                //Prendo tutti i file
                                foreach (string FilePath in System.IO.Directory.GetFiles(SPath))
                                {
                                    Backup.AddFile(ZipStorer.Compression.Deflate, FilePath, Path.GetFileName(FilePath), "");
                                }
                            }

                            MyApplication.SharedFile(SavePath + FName);

                            //Set la data di backup
                            TConfigFile.Setup.LastBackupDate = DateTime.Now.ToString();
                            // Saved before reduction, so the backup date stays recorded even if
                            // ReduceData throws later.
                            TConfigFile.Setup.Save();

                            //--------------------------------------------------------
                            //Se ho terminato il backup proceddo con la riduzione dei dati

                            ReduceData(TTreeViewItem.StandAloneNode);
                            // Runs only after the backup; each call walks one group of device
                            // nodes and may write one PDF per device into SavePath.
                            ReduceData(TTreeViewItem.TruckNode);
                            ReduceData(TTreeViewItem.NetworkerNode);

                            // Reached only when all three reductions finish; an exception jumps to
                            // the catch instead.
                            WRSMessageBox.Show(EEventlog.Info, Translate.TXT326, 
                                "WinRecorderStore", "Database");
                        }
                    }
                }
                catch (Exception E)
                {
                    // Errors from the dialogs, zip writing, PDF creation or reduction all end
                    // here, and files already written are left in place.
                    WRSMessageBox.Show(EEventlog.Error,
                        E.Message, "WinRecorderStore", "Database reduce method");
                }
                
                //----------------------------------
                //Default cursor

                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// For each device under Parent, works out the oldest archived start and compares it with
        /// the cutoff. When older data exists, it writes the device PDF, drops the records and
        /// download rows up to the cutoff, and saves both stores.
        /// </summary>
        private void ReduceData(TTreeViewItem Parent)
        {
            //Itero l'elenco dei dispositivi (Stand Alone, truck e netwoerker)
            foreach (TTreeViewItem Item in Parent)
            {
                //-------------------------------------------------------
                //Con il datatable LGKFileTable creato sui dispositivi estraggo la data di inizio e la data finale per fetta di dati

                    DBDevice.LGKFileTableDataTable DTDevice = DBDevice.DSApplication.LGKFileTable;
                    // LGKFileTable rows for this device, newest DownloadDate first; every '.' in
                    // the stored text becomes ':' before parsing, e.g. "12.30" reads as "12:30".
                    var DateRow = from Source in DTDevice.Where(Source => Source["IDDevice"].Equals(Item.IDDevice))
                                  orderby Convert.ToDateTime(Source["DownloadDate"].ToString().Replace('.', ':')) descending
                                  select Source;

                    // Devices with no download rows are skipped.
                    if (DateRow.Count() != 0)
                    {
                        //Estraggo le date dal datatable (StartDate, EndDate, DownloadDate)
                        DataTable DT = null;
                        // MinArchive and MaxArchive are set only when the device also appears in
                        // DBDevice.ListDevices; otherwise the values already on Item are compared
                        // below.
                        foreach (TDBRecordsDevice Dv in DBDevice.ListDevices)
                        {
                            if (Dv.IDDevice.Equals(Item.IDDevice) == true)
                            {
                                DT = DateRow.CopyToDataTable();
                                
                                // After the descending sort, the last row is the oldest download;
                                // its StartDate becomes MinArchive, and MaxArchive becomes the
                                // picked cutoff.
                                Item.MinArchive = Convert.ToDateTime(DT.Rows[DT.Rows.Count - 1]["StartDate"].ToString().Replace('.', ':'));
                                Item.MaxArchive = DPStart.SelectedDate.Value;

                                break;
                            }
                        }

                        //Se ho dei dati vado a ridurre i campioni
                        if (Item.MinArchive < Item.MaxArchive)
                        {
                            //---------------------------------------------------
                            //Devo Caricare i dati nella griglia prima di eseguire
                            //e' fondamentale perche costruisce le date di partenza e finale per il report pdf

                            Item.RefreshDataViews();

                            //-----------------------------------------------------
                            //Devo creare il pdf del device e mettere nella stessa cartella di backup
                            //Temporaneamente rendo obj corrente Item, successivamente lo ripristino
                            CurrentItem = Item;
                            // PDFCreate reads CurrentItem and SavePath; the report covers the data
                            // as loaded by RefreshDataViews, before anything below is removed.
                            PDFCreate();

                            //Estrapolato tutti i dati inferiori alla data DPStart.SelectedDate.Value riscritti nel file bkp
                            uint OffsetStart = Convert.ToUInt32(DPStart.SelectedDate.Value.Subtract(new DateTime(2000, 1, 1)).TotalMinutes);
                            // Materialised with ToList so that removing from Rows does not disturb
                            // an enumeration still in progress; records exactly at the cutoff
                            // minute are removed too.
                            var Ret = (from Source in Item.Records.Rows
                                      where Source.OffsetDate <= OffsetStart
                                      select Source).ToList<TDBRecords>();
                            foreach (TDBRecords Rec in Ret)
                            {
                                Item.Records.Rows.Remove(Rec);
                            }

                            //--------------------------------------------------------
                            //Elimino tutte le righe che hanno data di fine minore di DPStart.SelectedDate.Value

                            DBDevice.LGKFileTableDataTable DT1 = DBDevice.DSApplication.LGKFileTable;
                            // Download rows whose EndDate, with dots turned to colons, is on or
                            // before the cutoff; rows ending later stay even if they started
                            // earlier. They are also listed first, then removed.
                            var DateRow1 = (from Source in DT1.Where(Source => Source["IDDevice"].Equals(Item.IDDevice) && Convert.ToDateTime(Source["EndDate"].ToString().Replace('.', ':')) <= DPStart.SelectedDate.Value)
                                           select Source).ToList<DBDevice.LGKFileTableRow>();

                            foreach (DBDevice.LGKFileTableRow Row in DateRow1)
                            {
                                DBDevice.DSApplication.LGKFileTable.Rows.Remove(Row);
                            }

                            //-------------------------------------------------------

                            Item.Records.Save();
                            // Records are saved first, then DBDevice, once per reduced device.
                            DBDevice.Save();
                        }
                    }
            }
        }

        /// <summary>
        /// Renders the two charts off screen, writes them to temporary PNGs, has PDFManager build
        /// Report.pdf in SavePath, renames it to a unique per-device name, and deletes the
        /// temporary images.
        /// </summary>
        private void PDFCreate()
        {
            //-----------------------------------
            //Inizializzo temp chart T e H (chart da inserire nel report pdf)
            //*.png

            Grid GridTemp = new Grid();
            GridTemp.Background = System.Windows.Media.Brushes.White;
            UIHaccpChart UIChartTemp = new UIHaccpChart();
            GridTemp.Children.Add(UIChartTemp);
            GridTemp.Height = 540;
            GridTemp.Width = 730;
            // Arrange gives the grid a layout size although it is never put in a window;
            // ToImageSource measures and arranges again at 730 x 540 before rendering.
            GridTemp.Arrange(new Rect(new Size(GridTemp.Width, GridTemp.Height)));
            UIChartTemp.XYLineChart.SetColors(Colors.Silver, Colors.Black);
            UIChartTemp.XYLineChart.SubNotes = new string[1];

            //-------------------------------------------

            Grid GridHumidity = new Grid();
            GridHumidity.Background = System.Windows.Media.Brushes.White;
            UIHaccpChart UIChartHumidity = new UIHaccpChart();
            GridHumidity.Children.Add(UIChartHumidity);
            GridHumidity.Height = 540;
            GridHumidity.Width = 730;
            // Uses GridTemp's size, which equals GridHumidity's own 730 x 540.
            GridHumidity.Arrange(new Rect(new Size(GridTemp.Width, GridTemp.Height)));
            UIChartHumidity.XYLineChart.SetColors(Colors.Silver, Colors.Black);
            UIChartHumidity.XYLineChart.SubNotes = new string[1];

            //Disegno i grafici prima di salvare su png
            DrawCharts(ref UIChartTemp, ref UIChartHumidity);

            // UpdateLayout after DrawCharts, so the primitives, titles and visibility set there
            // are laid out before rendering.
            GridTemp.UpdateLayout();
            GridHumidity.UpdateLayout();

            //--------------------------------------------
            //Salvo le temp chart in png

            //Temperatura
            PngBitmapEncoder BitmapEncoder = new PngBitmapEncoder();
            BitmapEncoder.Frames.Add(BitmapFrame.Create(ToImageSource(GridTemp) as RenderTargetBitmap));
            // GetTempFileName creates an empty file and returns its path; appending ".png" gives a
            // separate sibling path, e.g. "X.tmp" becomes "X.tmp.png".
            string FilePath = string.Format("{0}.png", System.IO.Path.GetTempFileName());
            using (FileStream Stream = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
            {
                BitmapEncoder.Save(Stream);
            }
            MyApplication.SharedFile(FilePath);

            //Umidita
            string FilePath1 = String.Empty;
            // DrawCharts hides the humidity chart only when no humidity reading exists; then
            // FilePath1 stays empty and PDFReport receives an empty string for it.
            if (UIChartHumidity.Visibility != Visibility.Hidden)
            {
                BitmapEncoder = new PngBitmapEncoder();
                BitmapEncoder.Frames.Add(BitmapFrame.Create(ToImageSource(GridHumidity) as RenderTargetBitmap));
                FilePath1 = string.Format("{0}.png", System.IO.Path.GetTempFileName());
                using (FileStream Stream = new FileStream(FilePath1, FileMode.Create, FileAccess.Write))
                {
                    BitmapEncoder.Save(Stream);
                }
                MyApplication.SharedFile(FilePath1);
            }

            //------------------------------------------
            //Genero il pdf

            string Header;
            // Truck and stand-alone devices use their text alone; every other type is prefixed
            // with its Modbus address, e.g. address 3 and text "Cold room" give "ID[3]: Cold
            // room".
            switch (CurrentItem.DeviceType)
            {
                case TTreViewItemType.Truck:
                case TTreViewItemType.StandAlone:
                    Header = CurrentItem.Text;
                    break;
                default:
                    Header = string.Format("ID[{0}]: {1}", CurrentItem.ModbusAddress, CurrentItem.Text);
                    break;
            }

            // The report is always written to the fixed name Report.pdf in SavePath and moved
            // right away to a per-device name below.
            PDFManager.PDFReport(string.Format("{0}Report.pdf", SavePath), CurrentItem, FilePath, FilePath1, false);

            //---------------------------------
            //Rinomino il report

            string PdfFName = string.Format("{0}_backup_{1}_{2}", Header, 
                CurrentItem.Start.ToShortDateString().Replace('/', '_'), CurrentItem.Stop.ToShortDateString().Replace('/', '_'));
            // The name becomes Header_backup_Start_Stop, with '/' in the short dates and ':' (such
            // as the one after "ID[3]") turned into '_'; the same [n] suffix loop as the zip
            // backup keeps earlier reports.
            int FileIndex = 0;
            PdfFName = SavePath + PdfFName.Replace(':', '_');
            string BasePdfFName = PdfFName;
            while (System.IO.File.Exists(PdfFName + ".pdf") == true)
            {
                PdfFName = string.Format("{0}[{1}]", BasePdfFName, ++FileIndex);
            }
            PdfFName += ".pdf";

            File.Move(string.Format("{0}Report.pdf", SavePath), PdfFName);

            //--------------------------------

            // GetTempFileName's own empty file goes too, not only its .png sibling.
            File.Delete(FilePath);
            File.Delete(Path.ChangeExtension(FilePath, null));

            // The humidity temporary files exist only when its PNG was written.
            if (FilePath1 != String.Empty)
            {
                File.Delete(FilePath1);
                File.Delete(Path.ChangeExtension(FilePath1, null));
            }

        }

        /// <summary>
        /// Fills both charts from CurrentItem.DVMeasures and DVLimits over the period Start to
        /// Stop, adding each curve or limit pair only when its channel had a real reading and the
        /// device's chart switch for it is on.
        /// </summary>
        void DrawCharts(ref UIHaccpChart TemperatureChart, ref UIHaccpChart HumidityChart)
        {
            // With no measures or limits, both charts stay empty and the humidity chart stays
            // visible, so PDFCreate still writes both PNGs.
            if (CurrentItem.DVMeasures == null || CurrentItem.DVLimits == null)
            {
                return;
            }

            if (CurrentItem.DVMeasures.Count < 1)
            {
                return;
            }

            //-------------------------------------
            //Imposto la data corretta della schermata
            TemperatureChart.XYLineChart.DateStart = CurrentItem.Start;
            TemperatureChart.XYLineChart.DateStop = CurrentItem.Stop;
            HumidityChart.XYLineChart.DateStart = CurrentItem.Start;
            HumidityChart.XYLineChart.DateStop = CurrentItem.Stop;

            //-------------------------------
            //Imposto primitive misure con il colore e il limite inferiore e superiore

            TemperatureChart.XYLineChart.Primitives.Clear();
            // Primitives are cleared so only what is added below appears.
            HumidityChart.XYLineChart.Primitives.Clear();

            TemperatureChart.XYLineChart.SetMeasurement("°C");
            HumidityChart.XYLineChart.SetMeasurement("Hr%");

            //----------------------------------------
            //Le primi tre sono le misure, poi quattro relative ai due tipi di sonde
            //le due sonde limiti (superiore e inferiore)

            ChartPrimitive[] Primitive = new ChartPrimitive[3];

            // Curve slots: 0 is T1, 1 is T2, 2 is humidity; the limit lines below reuse the same
            // colours per channel.
            Primitive[0] = new ChartPrimitive()
            {
                ShowInLegend = true,
                Filled = false,
                Dashed = false,
                LineThickness = 2,
                Color = Color.FromArgb(0xBB, 0x00, 0xFF, 0x00),
                Label = "Temperature T1 °C",
            };

            Primitive[1] = new ChartPrimitive()
            {
                ShowInLegend = true,
                Filled = false,
                Dashed = false,
                LineThickness = 2,
                Color = Color.FromArgb(0xBB, 0xFF, 0xFF, 0x00),
                Label = "Temperature T2 °C",
            };

            Primitive[2] = new ChartPrimitive()
            {
                ShowInLegend = true,
                Filled = false,
                Dashed = false,
                LineThickness = 2,
                Color = Color.FromArgb(0xBB, 0x00, 0xFF, 0xFF),
                Label = "Humidity Hr%",
            };

            //-------------------------------------------
            //Disegno misure

            double OffsetDate = Convert.ToDouble(CurrentItem.DVMeasures[0].OffsetDate);
            // Set when a channel has at least one real reading; a channel without any gets neither
            // curve nor limits.
            bool T1 = false;
            bool T2 = false;
            bool Hr = false;

            // Last known value per channel, starting at 0.
            double MeasureT1 = 0;
            double MeasureT2 = 0;
            double MeasureHr = 0;
            
            foreach (TDBRecords Rec in CurrentItem.DVMeasures)
            {
                double MeasureLocal = 0;
                // X is minutes since the first measurement, so the first point is at 0; e.g.
                // offsets 1000 and 1010 give x 0 and 10.
                double Range = Convert.ToDouble(Rec.OffsetDate) - OffsetDate;

                //--------------------------------------
                //Disegno curva temperatura T1

                if (Rec.Data0 != short.MinValue)
                {
                    // short.MinValue marks a missing reading, and then the previous value is
                    // plotted again; e.g. readings 4.5, missing, 5.0 plot as 4.5, 4.5, 5.0, and
                    // gaps before the first reading plot as 0.
                    T1 = true;
                    MeasureLocal = Rec.Data0Double;
                    MeasureT1 = MeasureLocal;
                }

                // A point is added for every record, missing or not, so all three curves share the
                // same x values.
                Primitive[0].AddPoint(new Point(Range, MeasureT1));

                //--------------------------------
                //Disegno curva temperatura T2

                if (Rec.Data1 != short.MinValue)
                {
                    T2 = true;
                    MeasureLocal = Rec.Data1Double;
                    MeasureT2 = MeasureLocal;
                }

                Primitive[1].AddPoint(new Point(Range, MeasureT2));

                //--------------------------------
                //Disegno curva Umidita HR

                if (Rec.Data2 != short.MinValue)
                {
                    Hr = true;
                    MeasureLocal = Rec.Data2Double;
                    MeasureHr = MeasureLocal;
                }

                Primitive[2].AddPoint(new Point(Range, MeasureHr));
            }

            //--------------------------------
            //Disegno limiti

            double MeasureLocalStart;
            double RangeStart;

            // Six dashed limit lines kept out of the legend: slots 0-1 for T1, 2-3 for T2, 4-5 for
            // humidity.
            ChartPrimitive[] PrimitiveLimit = new ChartPrimitive[6];
            for (int i = 0; i < 6; i++)
            {
                PrimitiveLimit[i] = new ChartPrimitive()
                {
                    ShowInLegend = false,
                    Filled = false,
                    Dashed = true,
                    LineThickness = 2,
                };
            }

            //-------------------------------
            //Il principale colore sonda T1
            PrimitiveLimit[0].Color = Color.FromArgb(0xBB, 0x00, 0xFF, 0x00);
            PrimitiveLimit[1].Color = Color.FromArgb(0xBB, 0x00, 0xFF, 0x00);

            //-------------------------------
            //Il principale colore sonda T2
            PrimitiveLimit[2].Color = Color.FromArgb(0xBB, 0xFF, 0xFF, 0x00);
            PrimitiveLimit[3].Color = Color.FromArgb(0xBB, 0xFF, 0xFF, 0x00);

            //-------------------------------
            //Il principale colore sonda HR
            PrimitiveLimit[4].Color = Color.FromArgb(0xBB, 0x00, 0xFF, 0xFF);
            PrimitiveLimit[5].Color = Color.FromArgb(0xBB, 0x00, 0xFF, 0xFF);

            // LimitStart tells whether a slot has a point yet; RangeLimitStart holds the x where
            // that slot's previous segment ended.
            bool[] LimitStart = new bool[6] { false, false, false, false, false, false };
            double[] RangeLimitStart = new double[6] { 0, 0, 0, 0, 0, 0 };
            // Stop in the same minute scale as Range; limit x values are clamped to it so no
            // segment runs past the end of the period.
            double MeasureRangeCurrentDate = CurrentItem.Stop.Subtract(new DateTime(2000, 1, 1)).TotalMinutes - OffsetDate;

            foreach (TDBRecords Rec in CurrentItem.DVLimits)
            {
                MeasureLocalStart = 0;
                RangeStart = Convert.ToDouble(Rec.OffsetDate) - OffsetDate;
                if (RangeStart > MeasureRangeCurrentDate)
                {
                    RangeStart = MeasureRangeCurrentDate;
                }

                MeasureLocalStart = Rec.Data0Double;

                // IDRecord 64 to 69 select slots 0 to 5; e.g. IDRecord 66 is the first T2 slot.
                int Index = Rec.IDRecord - 64;
                // Each record draws a flat segment that ends at its own time. The first record of
                // a slot starts at x 0 and later ones start where the previous one ended; e.g. 8
                // at x 60, then 10 at x 120, gives points (0,8), (60,8), (60,10), (120,10).
                if (LimitStart[Index] == false)
                {
                    PrimitiveLimit[Index].AddPoint(new Point(0, MeasureLocalStart));
                    LimitStart[Index] = true;
                }
                else
                {
                    PrimitiveLimit[Index].AddPoint(new Point(RangeLimitStart[Index], MeasureLocalStart));
                }

                PrimitiveLimit[Index].AddPoint(new Point(RangeStart, MeasureLocalStart));
                RangeLimitStart[Index] = RangeStart;
            }

            //-------------------------------
            //La sonda T1 e vitale ed e sempre presente, quindi aggiungo sempre il controllo.
            //La sonda T2 alle volte non esiste dipende da dispositivo a dispositivo.

            //-------------------------------
            //L'umidita non e sempre presente dipende dal dispositivo che registra il lavoro

            //-----------------------------------
            //Prima le temperature e poi l'umidita

            if (T2 == true)
            {
                // T2 items are added before T1, and each channel's limits before its curve.
                if (CurrentItem.T2LimitChart == true)
                {
                    TemperatureChart.XYLineChart.Primitives.Add(PrimitiveLimit[2]);
                    TemperatureChart.XYLineChart.Primitives.Add(PrimitiveLimit[3]);
                }

                if (CurrentItem.T2Chart == true)
                {
                    TemperatureChart.XYLineChart.Primitives.Add(Primitive[1]);
                }
            }

            if (T1 == true)
            {
                if (CurrentItem.T1LimitChart == true)
                {
                    TemperatureChart.XYLineChart.Primitives.Add(PrimitiveLimit[0]);
                    TemperatureChart.XYLineChart.Primitives.Add(PrimitiveLimit[1]);
                }

                if (CurrentItem.T1Chart)
                {
                    TemperatureChart.XYLineChart.Primitives.Add(Primitive[0]);
                }
            }

            // ---------------------------------
            // Ridisedno il grafico della temperatura

            TemperatureChart.XYLineChart.RedrawPlotLines();
            // RedrawPlotLines runs once all temperature primitives are in place; title and axis
            // label are set after it.
            TemperatureChart.XYLineChart.Title = CurrentItem.Description;

            //Assi
            TemperatureChart.XYLineChart.YAxisLabel = "°C";

            // The humidity chart is filled only when a humidity reading exists; otherwise it is
            // hidden, which PDFCreate checks to skip its PNG.
            if (Hr == true)
            {
                if (CurrentItem.HrLimitChart == true)
                {
                    HumidityChart.XYLineChart.Primitives.Add(PrimitiveLimit[4]);
                    HumidityChart.XYLineChart.Primitives.Add(PrimitiveLimit[5]);
                }

                if (CurrentItem.HrChart == true)
                {
                    HumidityChart.XYLineChart.Primitives.Add(Primitive[2]);
                }
                    
                // ------------------------------
                // Ridisedno il grafico del umidita

                HumidityChart.XYLineChart.RedrawPlotLines();
                HumidityChart.XYLineChart.Title = CurrentItem.Description;

                //Assi
                HumidityChart.XYLineChart.YAxisLabel = "Hr%";
            }
            else
            {
                //Se non ci sono dati di umidita nascondo il grafico dell'igrometro nella griglia
                HumidityChart.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Renders the element into a 96 dpi Pbgra32 bitmap of its explicit Width by Height, so
        /// both must be set, as on the 730 x 540 grids here. LayoutTransform and Margin are cleared
        /// for the render and restored afterwards.
        /// </summary>
        public static ImageSource ToImageSource(FrameworkElement obj)
        {
            // Save current canvas transform
            Transform transform = obj.LayoutTransform;
            // reset current transform (in case it is scaled or rotated)
            obj.LayoutTransform = null;

            // Get the size of canvas
            Thickness margin = obj.Margin;
            // The new margin keeps only the right-minus-left and bottom-minus-top differences,
            // e.g. 10,0,30,0 becomes 0,0,20,0; a zero margin, as on the grids here, stays zero.
            obj.Margin = new Thickness(0, 0, margin.Right - margin.Left, margin.Bottom - margin.Top);

            Size size = new Size(obj.Width, obj.Height);

            // force layout update
            obj.Measure(size);
            // Measure and Arrange at the explicit size place the element at the origin, so the
            // bitmap starts at its top-left corner.
            obj.Arrange(new Rect(size));

            // Create a render bitmap and push the surface to it
            RenderTargetBitmap renderBitmap =
              new RenderTargetBitmap(
                (int)obj.Width,
                (int)obj.Height,
                96d,
                96d,
                PixelFormats.Pbgra32);
            renderBitmap.Render(obj);

            //------------------------------------------------
            // Restore previously saved layout

            obj.LayoutTransform = transform;
            obj.Margin = margin;

            // Returned as ImageSource; PDFCreate casts it back to RenderTargetBitmap for the PNG
            // encoder.
            return renderBitmap;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
