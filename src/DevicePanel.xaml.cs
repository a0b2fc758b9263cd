/*
 * A WPF control that shows one device tree item across several tabs. On creation it hides tabs and
 * toggle buttons according to the item's type, model and channels, and passes the item to the
 * child panels and the archive panel. DrawCharts builds temperature and humidity line series, plus
 * dashed limit lines, from the item's DVMeasures and DVLimits records. It serves both the
 * on-screen charts (Chart, ChartHr) and the detached charts made for the PDF export. The flag
 * Item.UpdateChart gates every redraw: toggle buttons, focus and the export set it, and an
 * on-screen draw clears it. The export renders the charts to temporary PNG files, hands them to
 * PDFManager.PDFReport and then deletes them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WinRecorderStore.Multilanguage;
using WinRecorderStore.Database;
using WinRecorderStore.Modbus;
using IHaccpChart;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace WinRecorderStore {
    /// <summary>
    /// Logica di interazione per DevicePanel.xaml
    /// </summary>
    public partial class DevicePanel : UserControl {

        /// <summary>
        /// Gives translated text to controls that are not declared in XAML, such as the save dialog
        /// title.
        /// </summary>
        readonly TTranslate Translate= new TTranslate(true);
        /// <summary>
        /// The device shown by this panel. It is also handed to MainPanel, ParamsPanel and
        /// ArchivePanel, so they all work on the same object, including its UpdateChart flag.
        /// </summary>
        TTreeViewItem Item;
        /// <summary>
        /// Set while ToggleButton_Unchecked changes other buttons, so that nested Unchecked calls
        /// return at once.
        /// </summary>
        bool LockCode = false;
        public DevicePanel(TTreeViewItem Item) {
            this.InitializeComponent();
            this.Item = Item;
            this.MainPanel.Item = Item;
            this.ParamsPanel.Item = Item;

            // Only Network devices keep the parameters tab. Among them, the MultyChannel1_3_4 and
            // MultyChannel2_5_6 models also lose the parameters store tab.
            if(Item.DeviceType != TTreViewItemType.Network) TIParameters.Visibility = Visibility.Collapsed;
            else switch ((TModbusModels)Item.ModelID) {
                    case TModbusModels.MultyChannel1_3_4: case TModbusModels.MultyChannel2_5_6: TIParametersStore.Visibility = Visibility.Collapsed; break;
                }
            this.ArchivePanel.LoadArchive(Item);


            // Hides the value and limit toggles of any channel the item does not show, so they
            // cannot be switched on for absent data.
            if(!Item.ShowHr) {
                this.TbShowHr.Visibility = Visibility.Collapsed;
                this.TbShowLimitHr.Visibility = Visibility.Collapsed;
            }
            if(!Item.ShowT2) {
                this.TbShowT2.Visibility = Visibility.Collapsed;
                this.TbShowLimitT2.Visibility = Visibility.Collapsed;
            }
        }
        
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            MyApplication.MYCursor = Cursors.Arrow;
        }

        private void TIChart_GotFocus(object sender, RoutedEventArgs e) {
        }

        private void GDResize_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // Double-clicking the splitter gives both chart rows equal star heights again, undoing
            // any manual resize.
            GdChart.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
            GdChart.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
        }

        private void btPrint_Click(object sender, RoutedEventArgs e) {
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog {
                Filter = "PDF file (*.pdf)|*.pdf|All Files(*.*)|*.*",
                FileName = "Report.pdf",
                DefaultExt = "*.pdf"
            };
            // Binds the dialog Title through Translate, so the title follows the current language.
            Translate.CreateDataBinding(dlg, "Title", 86);

            if(dlg.ShowDialog() == true) {

                this.Cursor = Cursors.Wait;
                Grid GridTemp = new Grid();
                GridTemp.Background = Brushes.White;
                IHaccpChart.UIHaccpChart UIChartTemp = new IHaccpChart.UIHaccpChart();
                GridTemp.Children.Add(UIChartTemp);
                // The print grids never enter the visual tree, so they get a fixed 730x540 size
                // and an explicit Arrange; otherwise they would have no layout to render.
                GridTemp.Height = 540;
                GridTemp.Width = 730;
                GridTemp.Arrange(new Rect(new Size(GridTemp.Width, GridTemp.Height)));
                UIChartTemp.XYLineChart.SetColors(Colors.Silver, Colors.Black);
                // SubNotes is given one empty slot on each print chart before drawing.
                UIChartTemp.XYLineChart.SubNotes = new string[1];


                Grid GridHumidity = new Grid();
                GridHumidity.Background = Brushes.White;
                IHaccpChart.UIHaccpChart UIChartHumidity = new IHaccpChart.UIHaccpChart();
                GridHumidity.Children.Add(UIChartHumidity);
                GridHumidity.Height = 540;
                GridHumidity.Width = 730;
                GridHumidity.Arrange(new Rect(new Size(GridTemp.Width, GridTemp.Height)));
                UIChartHumidity.XYLineChart.SetColors(Colors.Silver, Colors.Black);
                UIChartHumidity.XYLineChart.SubNotes = new string[1];
                // Forces DrawCharts past its UpdateChart check. The print charts are not the
                // on-screen Chart, so the flag stays set afterwards and the on-screen charts
                // redraw on their next trigger.
                Item.UpdateChart = true;
                DrawCharts(ref UIChartTemp, ref UIChartHumidity);
                // Brings layout up to date after DrawCharts changed series and visibility, before
                // the grids are rendered to bitmaps.
                GridTemp.UpdateLayout();
                GridHumidity.UpdateLayout();
                RenderTargetBitmap rtbTemp = ToImageSource(GridTemp) as RenderTargetBitmap;
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtbTemp));
                // GetTempFileName creates an empty file, and adding ".png" gives a second path, so
                // two files exist per image. This is why the finally block deletes both.
                string TempFileTemp = string.Format("{0}.png", System.IO.Path.GetTempFileName());
                using(var fileStream = new System.IO.FileStream(TempFileTemp, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                    encoder.Save(fileStream);
                    fileStream.Close();
                    fileStream.Dispose();
                }
                MyApplication.SharedFile(TempFileTemp);

                string TempFileHumidity = string.Empty;
                // The humidity image is made only if DrawCharts left the humidity chart visible.
                // Otherwise TempFileHumidity stays empty, and that empty string goes to PDFReport
                // and skips the deletes below.
                if(UIChartHumidity.Visibility != Visibility.Hidden) {
                    RenderTargetBitmap rtbHumidity = ToImageSource(GridHumidity) as RenderTargetBitmap;
                    encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(rtbHumidity));
                    TempFileHumidity = string.Format("{0}.png", System.IO.Path.GetTempFileName());
                    using(var fileStream = new System.IO.FileStream(TempFileHumidity, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                        encoder.Save(fileStream);
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                    MyApplication.SharedFile(TempFileHumidity);
                }


                try {
                    PDFManager.PDFReport(dlg.FileName, Item, TempFileTemp, TempFileHumidity,true);
                } finally {
                    // The images, and the empty files GetTempFileName made for them, are deleted as
                    // soon as PDFReport returns or fails, so the report must be fully built from
                    // them by then.
                    System.IO.File.Delete(TempFileTemp);
                    // ChangeExtension with null strips the added ".png", giving back the file made
                    // by GetTempFileName; for example "tmp1A.tmp.png" becomes "tmp1A.tmp".
                    System.IO.File.Delete(System.IO.Path.ChangeExtension(TempFileTemp, null));
                    if(TempFileHumidity != string.Empty) {
                        System.IO.File.Delete(TempFileHumidity);
                        System.IO.File.Delete(System.IO.Path.ChangeExtension(TempFileHumidity, null));
                    }
                    this.Cursor = Cursors.Arrow;
                }
            }

        }

        private void DrawCharts(ref IHaccpChart.UIHaccpChart TemperatureChart,ref  IHaccpChart.UIHaccpChart HumidityChart) {
            // UpdateChart gates every redraw. It is set by the toggle buttons and before the PDF
            // export, and cleared at the end of a full draw of the on-screen charts. The rows and
            // splitter of GdChart follow only the on-screen charts, not the detached print ones.
            if(!Item.UpdateChart) return;                             // Non ridisegna
            // Reference comparison: only the on-screen Chart field matches, while the charts built
            // for the PDF are new instances. Grid rows, the splitter and the flag reset are
            // touched only when this is true.
            bool OnScreen = TemperatureChart == Chart;
            // These early returns leave UpdateChart set, so the next trigger tries again.
            if(Item.DVMeasures == null || Item.DVLimits == null) return;        // Non ci sono misure da disegnare
            if(Item.DVMeasures.Count < 1) return;                                    // Non ci sono misure da disegnare

            TemperatureChart.XYLineChart.DateStart = Item.Start;                      // Carica data inizio   
            TemperatureChart.XYLineChart.DateStop = Item.Stop;                       // Carica data fine
            HumidityChart.XYLineChart.DateStart = Item.Start;
            HumidityChart.XYLineChart.DateStop = Item.Stop;


            // Series are rebuilt from scratch on each draw; clearing first keeps repeated draws
            // from stacking copies.
            TemperatureChart.XYLineChart.Primitives.Clear();
            HumidityChart.XYLineChart.Primitives.Clear();
            TemperatureChart.XYLineChart.SetMeasurement("°C");
            HumidityChart.XYLineChart.SetMeasurement("Hr%");
            // Index 0 is T1, 1 is T2 and 2 is Hr. The limit pairs below reuse the same colours in
            // the same order.
            ChartPrimitive[] ChartValues = new ChartPrimitive[3];
            ChartValues[0] = new ChartPrimitive {
                ShowInLegend = true,
                Filled = false,
                Dashed = false,
                LineThickness = 2,
                Color = Color.FromArgb(187, 0x00, 0xff, 0x00),
                Label = "Temperature T1 °C"
            };
            ChartValues[1] = new ChartPrimitive {
                ShowInLegend = true,
                Filled = false,
                Dashed = false,
                LineThickness = 2,
                Color = Color.FromArgb(187, 0xff, 0xff, 0x00),
                Label = "Temperature T2 °C"
            };
            ChartValues[2] = new ChartPrimitive {
                ShowInLegend = true,
                Filled = false,
                Dashed = false,
                LineThickness = 2,
                Color = Color.FromArgb(187, 0x00, 0xff, 0xff),
                Label = "Humidity Hr%"
            };

            // The X axis counts from the first measure's OffsetDate. For example, rows at 5000 and
            // 5010 plot at X 0 and 10.
            double Offset = Convert.ToDouble(Item.DVMeasures[0].OffsetDate);
            bool T1 = false, T2 = false, Hr = false;
            double TempValueT1 = 0, TempValueT2 = 0, TempValueHr = 0;
            foreach(TDBRecords row in Item.DVMeasures) {
                double Value = 0;
                double TempTime = Convert.ToDouble(row.OffsetDate) - Offset;
                // A value of -32768 is not taken as a sample. The last valid value, or 0 before
                // the first one, is repeated so each row still adds one point. T1, T2 and Hr record
                // whether the channel had any valid sample at all.
                if(row.Data0 != -32768) { T1 = true; Value = row.Data0Double; TempValueT1 = Value; } // Temperatura 1
                ChartValues[0].AddPoint(new Point(TempTime, TempValueT1));
                if(row.Data1 != -32768) { T2 = true; Value = row.Data1Double; TempValueT2 = Value; }// Temperatura 2
                ChartValues[1].AddPoint(new Point(TempTime, TempValueT2));
                if(row.Data2 != -32768) { Hr = true; Value = row.Data2Double; TempValueHr = Value; } // Humidity
                ChartValues[2].AddPoint(new Point(TempTime, TempValueHr));
            }
            // Six dashed limit lines, two per channel, with legend entries off; the colours pair
            // them with T1, T2 and Hr.
            ChartPrimitive[] ChartLimits = new ChartPrimitive[6];
            for(int I = 0; I < 6; I++) {
                ChartLimits[I] = new ChartPrimitive { ShowInLegend = false, Filled = false, Dashed = true, LineThickness = 2 };
            }

            ChartLimits[0].Color = Color.FromArgb(187, 0x00, 0xff, 0x00);
            ChartLimits[1].Color = Color.FromArgb(187, 0x00, 0xff, 0x00);
            ChartLimits[2].Color = Color.FromArgb(187, 0xff, 0xff, 0x00);
            ChartLimits[3].Color = Color.FromArgb(187, 0xff, 0xff, 0x00);
            ChartLimits[4].Color = Color.FromArgb(187, 0x00, 0xff, 0xff);
            ChartLimits[5].Color = Color.FromArgb(187, 0x00, 0xff, 0xff);


            bool[] FlagsStart = new bool[6];
            double[] LastDt = new double[6];
            // DtMax is Item.Stop as minutes after the 2000-01-01 date shown, less Offset. Limit
            // times past it are clamped to it.
            double DtMax = Item.Stop.Subtract(TimeZoneInfo.ConvertTime(new DateTime(2000, 01, 01, 00, 00, 00), TimeZoneInfo.Utc)).TotalMinutes - Offset;
            foreach(TDBRecords row in Item.DVLimits) {
                double Value = 0;
                double TempTime = Convert.ToDouble(row.OffsetDate) - Offset;
                if(TempTime > DtMax) TempTime = DtMax;
                Value = row.Data0Double;
                // Limit records map to ChartLimits by IDRecord minus 64. IDRecord must lie in
                // 64..69, where each pair is the low and high limit of T1, T2 and Hr in turn, or
                // the array index throws.
                int nChart = row.IDRecord - 64;
                // Each limit record draws a horizontal step that ends at its own time. The first
                // record of a line starts at X 0, and each later one starts at the previous
                // record's time. For example, values 5 at X 30 and 8 at X 90 give points (0,5),
                // (30,5), (30,8) and (90,8).
                if(!FlagsStart[nChart]) {
                    ChartLimits[nChart].AddPoint(new Point(0, Value));
                    FlagsStart[nChart] = true;
                }else ChartLimits[nChart].AddPoint(new Point(LastDt[nChart], Value));
                ChartLimits[nChart].AddPoint(new Point(TempTime, Value)); 
                LastDt[nChart] = TempTime;
            }
            // A channel's series and limits are added only if it had at least one valid sample and
            // its flag on the item is set. Limits alone are never added without samples.
            if(T2) {           // Carica punti grafico temperatura 2
                if(Item.T2LimitChart) {
                    TemperatureChart.XYLineChart.Primitives.Add(ChartLimits[2]);
                    TemperatureChart.XYLineChart.Primitives.Add(ChartLimits[3]);
                }
                if(Item.T2Chart) {
                    TemperatureChart.XYLineChart.Primitives.Add(ChartValues[1]);
                }
            }
            if(T1) {              // Carica punti grafco temperatura 1
                if(Item.T1LimitChart) {
                    TemperatureChart.XYLineChart.Primitives.Add(ChartLimits[0]);
                    TemperatureChart.XYLineChart.Primitives.Add(ChartLimits[1]);
                }
                if(Item.T1Chart) {
                    TemperatureChart.XYLineChart.Primitives.Add(ChartValues[0]);
                }
            }
            // The temperature chart hides when neither channel has both a valid sample and its
            // flag set. For example, if T1 has samples but T1Chart is off, and T2 has none, the
            // chart is hidden even if limit lines were added.
            bool TemperatureHidden = (!Item.T1Chart || !T1) && (!Item.T2Chart || !T2);
            if(TemperatureHidden) {
                // Visibility and row height change only on a transition, so a row height the user
                // set with the splitter survives redraws that keep the same state.
                if(TemperatureChart.Visibility != Visibility.Hidden) {
                    TemperatureChart.Visibility = Visibility.Hidden;
                    if(OnScreen) GdChart.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Pixel);
                }
            }
            else if(TemperatureChart.Visibility != Visibility.Visible) {
                TemperatureChart.Visibility = Visibility.Visible;
                if(OnScreen) GdChart.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Star);
            }
            
            TemperatureChart.XYLineChart.RedrawPlotLines();
            TemperatureChart.XYLineChart.Title = Item.Description;
            TemperatureChart.XYLineChart.YAxisLabel = "°C";

            if(Hr) {
                if(Item.HrLimitChart) {
                    HumidityChart.XYLineChart.Primitives.Add(ChartLimits[4]);
                    HumidityChart.XYLineChart.Primitives.Add(ChartLimits[5]);
                }
                if(Item.HrChart) HumidityChart.XYLineChart.Primitives.Add(ChartValues[2]);
                HumidityChart.XYLineChart.RedrawPlotLines();
                HumidityChart.XYLineChart.Title = Item.Description;
                HumidityChart.XYLineChart.YAxisLabel = "Hr%";
                if(HumidityChart.Visibility != Visibility.Visible) {
                    HumidityChart.Visibility = Visibility.Visible;
                    if(OnScreen) {
                        GdChart.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Star);
                        GDResize.Visibility = Visibility.Visible;
                    }
                }
            }
            // This runs after the block above. So when Hr has samples but HrChart is off, the
            // chart is first made visible and then hidden, ending with row 2 collapsed and the
            // splitter hidden.
            if(!Hr||!Item.HrChart) {                 // Nasconde grafico umidità
                HumidityChart.Visibility = Visibility.Hidden;
                if(OnScreen) {
                    GdChart.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                    GDResize.Visibility = Visibility.Hidden;
                }
            }
            // Only a draw of the on-screen charts clears the flag, so a print draw never blocks
            // the next screen redraw.
            if(OnScreen) Item.UpdateChart = false;
        }

        /// <summary>
        /// Renders any element with explicit Width and Height to a 96 dpi Pbgra32 bitmap. It drops
        /// the LayoutTransform and moves the margin offset to the right and bottom while it
        /// renders, then restores both. For example, margin (10,5,20,5) becomes (0,0,10,0) during
        /// rendering.
        /// </summary>
        public static ImageSource ToImageSource(FrameworkElement obj) {
            // Store original scale  
            Transform originalScale = obj.LayoutTransform;
            obj.LayoutTransform = null;
            Thickness originalMargin = obj.Margin;
            obj.Margin = new Thickness(0, 0, originalMargin.Right - originalMargin.Left, originalMargin.Bottom - originalMargin.Top);
            Size size = new Size(obj.Width, obj.Height);
            obj.Measure(size);
            // Measure and Arrange at the element's own size place it at the origin, so the bitmap
            // captures it without the offset its margin and transform would add.
            obj.Arrange(new Rect(size));
            // Create a render bitmap and push the surface to it  
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)obj.Width, (int)obj.Height, 96d, 96d, PixelFormats.Pbgra32);
            renderBitmap.Render(obj);
            // Restore previously stored layout  
            obj.LayoutTransform = originalScale;
            obj.Margin = originalMargin;
            return renderBitmap;
        }

        private void ToggleButton_Checked(object sender, RoutedEventArgs e) {
            // Draws only if UpdateChart is already set, for example by ToggleButton_GotFocus.
            DrawCharts(ref Chart, ref ChartHr);                                              // Reload Charts
        }

        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e) {
            // Setting IsChecked below can raise Unchecked again on this handler. LockCode makes
            // those nested calls return at once, so the cascade and the draw run only in the
            // outermost call.
            if(LockCode) return;
            LockCode = true;
            // Switching a channel off also switches off its limit toggle, keeping limits from
            // staying on for a hidden series.
            if(TbShowT1.IsChecked==false) TbShowLimitT1.IsChecked = false;
            if(TbShowT2.IsChecked == false) TbShowLimitT2.IsChecked = false;
            if(TbShowHr.IsChecked==false) TbShowLimitHr.IsChecked = false;
            LockCode = false;

            DrawCharts(ref Chart, ref ChartHr);                                              // Reload Charts
        }

        private void ToggleButton_Click(object sender, RoutedEventArgs e) {
            // Marks the charts for redraw; the draw itself happens in the Checked or Unchecked
            // handlers or on the next chart tab selection.
            Item.UpdateChart = true;
        }

        private void TIDatabase_GotFocus(object sender, RoutedEventArgs e) {
        }

        private void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // Tabs 2 to 6 load their content only when selected. Tab 6 holds the charts and draws
            // them only if UpdateChart is set; any other index does nothing.
            switch(tabControl1.SelectedIndex) {
                default: return;
                case 2: ArchivePanel.Activate();                                             // Verifica stato database
                    break;
                case 3: LVMeasures.DataContext = Item;                                     // Carica lista misure
                    break;
                case 4: LVAlarms.DataContext = Item;                                       // Carica lista allarmi
                    break;
                case 5: LVParameters.DataContext = Item;                                  // Carica lista parametri
                    break;
                case 6:
                    this.Cursor = Cursors.Wait;
                    MyApplication.MYCursor = Cursors.Wait;
                    // The chart grid's DataContext is set to the item each time the tab is
                    // selected, before any redraw.
                    GdChart.DataContext = Item;                                             // Carica dati chart
                    if(Item.UpdateChart) {
                        DrawCharts(ref Chart, ref ChartHr);                                              // Reload Charts
                        Item.UpdateChart = false;
                    }
                    this.Cursor = Cursors.Arrow;
                    MyApplication.MYCursor = Cursors.Arrow;
                    break;
            }
        }

        private void ToggleButton_GotFocus(object sender, RoutedEventArgs e) {
            // Focusing a toggle happens before its click changes IsChecked, so the Checked or
            // Unchecked draw that follows is not skipped.
            Item.UpdateChart = true;                                                         // Abilita ridisegno
        }
    }
}
