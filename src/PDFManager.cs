/*
 * Builds a multi-page PDF report for one tree-view item with the HPdf wrapper, saves it to
 * FileName and, depending on ShowFile, opens it. PDFReport draws a cover page, then reading pages
 * that flow Item.DVReport records into side-by-side columns, then alarm pages that list
 * Item.DVAlarms one per row, then one or two chart pages drawn from PNG files turned a quarter
 * turn. Every page is kept in the pages list, so the final loop can stamp each footer with "n /
 * total" once the total is known. Labels come from the static Translate instance by numeric id.
 * LoadImage turns embedded bitmaps into document images through a temporary PNG, and
 * DrawLegendIcon lays legend entries across the page through ref cursors shared with the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using HPdf;
using WinRecorderStore.Database;
using WinRecorderStore.PDF;
using WinRecorderStore.Multilanguage;
using System.Diagnostics;

namespace WinRecorderStore
{
    /// <summary>
    /// Static report builder; the only state kept between calls is the shared Translate instance
    /// and the XBorder constant.
    /// </summary>
    public class PDFManager
    {
        //http://libharu.svn.sourceforge.net/viewvc/libharu/branches/2.3.0/examples/text_demo.c
        static TTranslate Translate = new TTranslate(true);
        /// <summary>
        /// XBorder (20 points) serves as the left and right margin, as the baseline of the footer
        /// text, as the font size of page headers, and, plus 40, as the y of the footer rule and of
        /// the chart origin.
        /// </summary>
        const float XBorder = 20;

        /// <summary>
        /// ShowFile decides whether the saved file is opened: null and true open it, false does
        /// not. Item.DVReport and Item.DVAlarms are read by index and Count, and TempChartImage
        /// must name a PNG file because a chart page is always added.
        /// </summary>
        public static void PDFReport(String FileName, TTreeViewItem Item, String TempChartImage, String HumChartImage, bool? ShowFile = true)
        {
            HPdfDoc pdf = new HPdfDoc();
            // Holds every page in creation order; the page-number footer at the end walks this
            // list, so each added page must also be added here.
            List<HPdfPage> pages = new List<HPdfPage>();

            // Compresses all content streams and images in the saved file.
            pdf.SetCompressionMode(HPdfDoc.HPDF_COMP_ALL);
            // Asks the viewer to open with the outline (bookmark) panel visible, which shows the
            // root and section entries created below.
            pdf.SetPageMode(HPdfPageMode.HPDF_PAGE_MODE_USE_OUTLINE);

            // The regular and bold faces are reused on every page. Most of the layout measures
            // text with page.TextWidth, which depends on whichever face and size were set last.
            HPdfFont font = pdf.GetFont("Helvetica", "ISO8859-2");
            HPdfFont font_Bold = pdf.GetFont("Helvetica-Bold", "ISO8859-2");

            // Index of the next record to draw; it walks Item.DVReport first and is reset to walk
            // Item.DVAlarms.
            int CurrentReport = 0;

            // The embedded logo is the default; a Custom\logopdf.png under the application base
            // directory replaces it when that file exists.
            HPdfImage logoImage = LoadImage(pdf, PDFResource.Logo);

            String logopdf = System.AppDomain.CurrentDomain.BaseDirectory + @"\Custom\logopdf.png";
            if (System.IO.File.Exists(logopdf) == true)
            {
                logoImage = pdf.LoadPngImageFromFile(logopdf);
            }

            // Each symbol is loaded in a colored and a gray form. Data rows use the gray form on
            // shaded rows and the colored form on plain rows, while the legend uses the colored
            // form. LoadImage disposes each bitmap it is given.
            HPdfImage imageAccord = LoadImage(pdf, PDFResource.accord);
            HPdfImage imageAccordGray = LoadImage(pdf, PDFResource.accordGray);
            HPdfImage imagePowerOn = LoadImage(pdf, PDFResource.poweron);
            HPdfImage imagePowerOnGray = LoadImage(pdf, PDFResource.powerongray);
            HPdfImage imageOpenDoor = LoadImage(pdf, PDFResource.opendoor);
            HPdfImage imageOpenDoorGray = LoadImage(pdf, PDFResource.opendoorGray);
            HPdfImage imageFaults = LoadImage(pdf, PDFResource.fault);
            HPdfImage imageFaultsGray = LoadImage(pdf, PDFResource.faultGray);
            HPdfImage imageClock = LoadImage(pdf, PDFResource.clock);
            HPdfImage imageClockGray = LoadImage(pdf, PDFResource.clockGray);
            HPdfImage imagePause = LoadImage(pdf, PDFResource.pause);
            HPdfImage imagePauseGray = LoadImage(pdf, PDFResource.pauseGray);
            HPdfImage imagePlay = LoadImage(pdf, PDFResource.play);
            HPdfImage imagePlayGray = LoadImage(pdf, PDFResource.playGray);

            // The cover page is pages[0], the target of the root outline entry.
            HPdfPage page = pdf.AddPage();

            pages.Add(page);

            // The root outline has no parent; the report, alarm and chart sections are added under
            // it as children.
            HPdfOutline root = pdf.CreateOutline(null, "WinRecorderStore Document", null);

            TMultilanguageText txtTITLESTRING = new TMultilanguageText();
            Translate.CreateDataBinding(txtTITLESTRING, "Text", 161);

            // The destination shows the top of the cover page at 80% zoom; every section
            // destination below uses the same view.
            HPdfDestination dst = pages[0].CreateDestination();
            dst.SetXYZ(0, pages[0].GetHeight(), 0.8f);
            root.SetDestination(dst);

            // The fixed title string; strTITLE is later reused as scratch space for the "label:"
            // strings on the cover.
            String strTITLE = "Win Recorder Store";

            //Titolo
            page.SetFontAndSize(font_Bold, 40);
            // Dark blue fill with a lighter blue outline 1.5 points wide. Fill-then-stroke mode
            // paints both, giving outlined title letters.
            page.SetRGBFill(0, 0.23f, 0.5f);
            page.SetRGBStroke(0.05f, 0.55f, 0.76f);
            page.SetLineWidth(1.5f);
            page.SetTextRenderingMode(HPdfTextRenderingMode.HPDF_FILL_THEN_STROKE);
            // The width is measured after the 40-point bold face is set, and the text is centered
            // with x = (page width − text width) / 2.
            float textWidth = page.TextWidth(strTITLE);
            page.BeginText();
            page.TextOut((page.GetWidth() - textWidth) / 2, page.GetHeight() - 60, strTITLE);
            page.EndText();

            //Ripristino lo stile originale
            page.SetTextRenderingMode(HPdfTextRenderingMode.HPDF_FILL);
            page.SetLineWidth(1);
            //Sottotitolo
            page.SetFontAndSize(font, 30);
            TMultilanguageText txtSUBTITLESTRING = new TMultilanguageText();
            Translate.CreateDataBinding(txtSUBTITLESTRING, "Text", 162);
            textWidth = page.TextWidth(txtSUBTITLESTRING.ToString());
            page.BeginText();
            page.TextOut((page.GetWidth() - textWidth) / 2, page.GetHeight() - 100, txtSUBTITLESTRING.ToString());
            page.EndText();
            
            // The logo is centered horizontally with its bottom edge at y 150, drawn one point per
            // pixel at its own width and height.
            page.DrawImage(logoImage, (page.GetWidth() - logoImage.GetWidth()) / 2, 150, logoImage.GetWidth(), logoImage.GetHeight());

            //Header
            page.SetRGBFill(0, 0, 0);
           
            TMultilanguageText txtDevice = new TMultilanguageText();
            Translate.CreateDataBinding(txtDevice, "Text", 163);
            TMultilanguageText txtNameDevice = new TMultilanguageText();
            Translate.CreateDataBinding(txtNameDevice, "Text", 164);
            TMultilanguageText txtMission = new TMultilanguageText();
            Translate.CreateDataBinding(txtMission, "Text", 165);
            TMultilanguageText txtStart = new TMultilanguageText();
            Translate.CreateDataBinding(txtStart, "Text", 166);
            TMultilanguageText txtEnd = new TMultilanguageText();
            Translate.CreateDataBinding(txtEnd, "Text", 167);
            TMultilanguageText txtDescription = new TMultilanguageText();
            Translate.CreateDataBinding(txtDescription, "Text", 168);
            
            // Cover labels at 20 points; XBorder doubles as the font size here.
            page.SetFontAndSize(font, XBorder);

            page.BeginText();
            // Network items have no device id, so the device row is skipped and only the name row
            // is printed.
            if (Item.DeviceType != TTreViewItemType.Network)
            {
                strTITLE = String.Format("{0}:", txtDevice);
                // Labels end 20 points left of the page center: x = W/2 − 20 − width. For a
                // 595-wide page and an 80-point label, x = 297.5 − 20 − 80 = 197.5, so the label
                // ends at 277.5.
                textWidth = (page.GetWidth() / 2) - XBorder - page.TextWidth(strTITLE);
                page.TextOut(textWidth, page.GetHeight() - 250, strTITLE);
            }
            strTITLE = String.Format("{0}:", txtNameDevice);
            textWidth = (page.GetWidth() / 2) - XBorder - page.TextWidth(strTITLE);
            page.TextOut(textWidth, page.GetHeight() - 280, strTITLE);
            page.EndText();

            page.SetFontAndSize(font_Bold, 25);
            page.BeginText();
            // Values start 15 points left of center in bold 25, so they sit at the same y as their
            // labels and overlap the 20-point gap slightly.
            textWidth = (page.GetWidth() / 2) - 15;
            if (Item.DeviceType != TTreViewItemType.Network)
            {
                page.TextOut(textWidth, page.GetHeight() - 250, Item.Main_ID);
                page.TextOut(textWidth, page.GetHeight() - 280, Item.Sub_ID);
            }
            else
            {
                // For a network item the Description goes on the name row at y height − 280, and
                // the device row stays blank.
                page.TextOut(textWidth, page.GetHeight() - 280, Item.Description);
            }
            page.EndText();

            page.SetFontAndSize(font, 15);

            page.BeginText();
            // Start and end labels at 15 points, right-aligned against the same 20-point gap
            // before the center.
            strTITLE = String.Format("{0}:", txtStart);
            textWidth = (page.GetWidth() / 2) - XBorder - page.TextWidth(strTITLE);
            page.TextOut(textWidth, page.GetHeight() - 345, strTITLE);

            strTITLE = String.Format("{0}:", txtEnd);
            textWidth = (page.GetWidth() / 2) - XBorder - page.TextWidth(strTITLE);
            page.TextOut(textWidth, page.GetHeight() - 370, strTITLE);
            page.EndText();

            page.SetFontAndSize(font_Bold, 15);
            page.BeginText();
            textWidth = (page.GetWidth() / 2) - 15;
            // The date is followed by a zero-padded hour and minute; 9:05 prints as "09:05".
            page.TextOut(textWidth, page.GetHeight() - 345, String.Format("{0} {1:D2}:{2:D2}", Item.Start.ToShortDateString(), Item.Start.Hour, Item.Start.Minute));
            page.TextOut(textWidth, page.GetHeight() - 370, String.Format("{0} {1:D2}:{2:D2}", Item.Stop.ToShortDateString(), Item.Stop.Hour, Item.Stop.Minute));
            page.EndText();

            page.SetFontAndSize(font_Bold, 10);
            TMultilanguageText txtCONFIRM = new TMultilanguageText();
            Translate.CreateDataBinding(txtCONFIRM, "Text", 169);
            // Green text centered horizontally at y 80, just above the footer rule at y 60.
            page.SetRGBFill(0, 0.70f, 0);

            textWidth = (page.GetWidth() - page.TextWidth(txtCONFIRM.ToString())) / 2;
            page.BeginText();
            page.TextOut(textWidth, 80, txtCONFIRM.ToString());
            page.EndText();

            //Resetto alcuni valori
            page.SetRGBFill(0, 0, 0);
            page.SetRGBStroke(0, 0, 0);
            page.SetFontAndSize(font, 8);
            page.SetLineWidth(1);
            page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);

            //Linea footer
            page.MoveTo(XBorder, 60);
            page.LineTo(page.GetWidth() - XBorder, 60);
            page.Stroke();

            //####################PAGES###########################
            Boolean bolFirstPage = true;
            // Each pass adds one page and fills it column by column. The loop is left by the goto
            // inside once the last reading is drawn. An empty DVReport adds no reading pages.
            while (CurrentReport < Item.DVReport.Count)
            {
                page = pdf.AddPage();
                pages.Add(page);

                TMultilanguageText txtREPORT = new TMultilanguageText();
                Translate.CreateDataBinding(txtREPORT, "Text", 170);
                if (bolFirstPage == true)
                {
                    HPdfOutline outline = pdf.CreateOutline(root, txtREPORT.ToString(), null);
                    dst = page.CreateDestination();
                    dst.SetXYZ(0, page.GetHeight(), 0.8f);
                    outline.SetDestination(dst);
                    bolFirstPage = false;
                }

                // The last day of month shown on this page; it is reset on each new page, which is
                // what forces a date banner at the top of every page.
                Int32 LastDay = 0;

                //Header

                page.SetFontAndSize(font_Bold, XBorder);
                // Page title in bold 20, centered 40 points below the top edge.
                textWidth = page.TextWidth(txtREPORT.Text);
                page.BeginText();
                page.SetRGBFill(0, 0, 0);
                page.TextOut((page.GetWidth() - textWidth) / 2, page.GetHeight() - 40, txtREPORT.Text);
                page.EndText();


                TMultilanguageText txtDATE = new TMultilanguageText();
                Translate.CreateDataBinding(txtDATE, "Text", 171);
                TMultilanguageText txtHour = new TMultilanguageText();
                Translate.CreateDataBinding(txtHour, "Text", 172);
                TMultilanguageText txtDescription0 = new TMultilanguageText();
                Translate.CreateDataBinding(txtDescription0, "Text", 173);
                TMultilanguageText txtDescription1 = new TMultilanguageText();
                Translate.CreateDataBinding(txtDescription1, "Text", 174);
                // One column header of date, hour and two descriptions. Its width tw at bold 10 is
                // the width of one reading column.
                String cIntestaCol = String.Format("{0}   {1}  {2}  {3}", txtDATE, txtHour, txtDescription0, txtDescription1);
                page.SetFontAndSize(font_Bold, 10);
                float tw = page.TextWidth(cIntestaCol);
                // The number of whole columns that fit in the width minus 20. For W = 595 and tw =
                // 180, 575 / 180 = 3.19, so there are 3 columns.
                double colmax = Math.Truncate((page.GetWidth() - XBorder) / tw);
                // The space left over is split into colmax + 1 equal gaps. With the numbers above,
                // (575 − 540) / 4 = 8.75.
                double colwdt = (page.GetWidth() - XBorder - tw * colmax) / (colmax + 1);

                // startCols holds the left x of each column and is filled by the header loop; rows
                // are positioned from it.
                float[] startCols = new float[Convert.ToInt32(colmax)];
                float tmpY = page.GetHeight();
                // The four header segments measured separately; their widths split tw into
                // sub-columns. The hour text goes under the date segment, and the three data
                // values are centered under the hour and the two description segments.
                float colTmp = page.TextWidth(String.Format("{0}   ", txtDATE));
                float colTmp1 = page.TextWidth(String.Format("{0}", txtHour));
                float colTmp2 = page.TextWidth(String.Format("  {0}", txtDescription0));
                float colTmp3 = page.TextWidth(String.Format("  {0}", txtDescription1));

                for (int Col = 0; Col < colmax; Col++)
                {
                    page.BeginText();
                    page.SetRGBFill(0, 0, 0);
                    // x = 10 + colwdt·(Col + 1) + tw·Col. With tw = 180 and colwdt = 8.75, the
                    // columns start at 18.75, 207.5 and 396.25, and the last one ends at 576.25.
                    float xx = Convert.ToSingle(XBorder / 2 + colwdt * (Col + 1) + tw * Col);
                    // Header baseline 60 below the top edge, with a 2-point underline 5 below it
                    // spanning the column width.
                    float yy = tmpY - 60;
                    page.TextOut(xx, yy, cIntestaCol);
                    page.EndText();

                    //Linea intestazione
                    page.SetLineWidth(2);
                    page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);
                    page.MoveTo(xx, yy - 5);
                    page.LineTo(xx + tw, yy - 5);
                    page.Stroke();
                    startCols[Col] = xx;
                }

                // LineY is the legend baseline at y 40 and currX is its cursor. DrawLegendIcon
                // advances both and wraps to a row 10 lower.
                float LineY = 40f, currX = XBorder;
                TMultilanguageText txtLegend0 = new TMultilanguageText();
                Translate.CreateDataBinding(txtLegend0, "Text", 175);
                // The legend uses the colored icons; each call leaves the page font at Helvetica
                // 8, which the alarm label below is drawn with.
                DrawLegendIcon(pdf, page, imageAccord, txtLegend0.ToString(), ref currX, ref LineY);
                TMultilanguageText txtLegend1 = new TMultilanguageText();
                Translate.CreateDataBinding(txtLegend1, "Text", 176);
                DrawLegendIcon(pdf, page, imagePowerOn, txtLegend1.ToString(), ref currX, ref LineY);
                TMultilanguageText txtLegend2 = new TMultilanguageText();
                Translate.CreateDataBinding(txtLegend2, "Text", 177);
                DrawLegendIcon(pdf, page, imageOpenDoor, txtLegend2.ToString(), ref currX, ref LineY);
                TMultilanguageText txtLegend3 = new TMultilanguageText();
                Translate.CreateDataBinding(txtLegend3, "Text", 178);
                DrawLegendIcon(pdf, page, imageFaults, txtLegend3.ToString(), ref currX, ref LineY);
                TMultilanguageText txtLegend4 = new TMultilanguageText();
                Translate.CreateDataBinding(txtLegend4, "Text", 179);
                DrawLegendIcon(pdf, page, imageClock, txtLegend4.ToString(), ref currX, ref LineY);
                TMultilanguageText txtLegend5 = new TMultilanguageText();
                Translate.CreateDataBinding(txtLegend5, "Text", 180);
                DrawLegendIcon(pdf, page, imagePause, txtLegend5.ToString(), ref currX, ref LineY);
                TMultilanguageText txtLegend6 = new TMultilanguageText();
                Translate.CreateDataBinding(txtLegend6, "Text", 181);
                DrawLegendIcon(pdf, page, imagePlay, txtLegend6.ToString(), ref currX, ref LineY);

                // LineY is reused, first as y 50 for the alarm label, then as y 60 for the rule
                // that is also the lowest row limit below.
                LineY = 50f;
                TMultilanguageText txtALARM0 = new TMultilanguageText();
                Translate.CreateDataBinding(txtALARM0, "Text", 182);
                page.BeginText();
                page.TextOut(XBorder, LineY, String.Format("{0}:", txtALARM0));
                page.EndText();
                LineY = 60f;
                page.SetLineWidth(1);
                page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);
                page.MoveTo(XBorder, LineY);
                page.LineTo(page.GetWidth() - XBorder, LineY);
                page.Stroke();

                // Reading rows use regular 8-point text.
                page.SetFontAndSize(font, 8);
                // Columns fill top to bottom, then left to right. On an 842-high page the rows run
                // from y 767 down to 67 in steps of 10, which gives 71 rows per column before
                // currY drops to 60.
                for (Int16 Col = 0; Col < colmax; Col++)
                {
                    float currY = tmpY - 75f;
                    // Shading restarts with the first row of each column, so every column opens
                    // with a shaded row.
                    Boolean EvenRow = true;
                    while (currY > LineY)
                    {
                        // Reading the current record is in range because the goto below leaves as
                        // soon as the index reaches Count.
                        DateTime currDate = Item.DVReport[CurrentReport].Date;
                        if (EvenRow == true)
                        {
                            page.SetLineWidth(1);
                            page.SetRGBFill(0.8f, 0.8f, 0.8f);
                            // The band starts 2 below the baseline and is 10 high, the same as the
                            // row step, so the bands touch with no gaps.
                            page.Rectangle(startCols[Col], currY - 2, tw, 10);
                            page.Fill();
                        }

                        page.SetRGBFill(0, 0, 0);
                        // LastDay starts at 0 on each page and Day is never 0, so every page, and
                        // every change of day of month, opens with a date banner row. A banner row
                        // consumes no reading: the index is not advanced and the same reading
                        // fills the next row.
                        if (currDate.Day != LastDay)
                        {
                            String strData_Day = String.Format("--- {0} ---", currDate.ToShortDateString());
                            float DayWidth = page.TextWidth(strData_Day);
                            page.BeginText();
                            page.SetFontAndSize(font_Bold, 9);
                            page.TextOut(startCols[Col] + (tw - DayWidth) / 2, currY, strData_Day);
                            page.EndText();
                            LastDay = currDate.Day;
                            page.SetFontAndSize(font, 8);
                        }
                        else
                        {
                            page.BeginText();
                            float colStart = startCols[Col];
                            // Time as HH.MM with a dot; 14:07 prints as "14.07". It is placed 2
                            // points inside the column, under the date segment.
                            String strData_Hour = String.Format("{0:D2}.{1:D2}", currDate.Hour, currDate.Minute);
                            page.TextOut(colStart + 2, currY, strData_Hour);

                            // Moves to the hour segment, where the first value or icon is
                            // centered.
                            colStart += colTmp;
                            // Measure records print three values. Param and Alarm records draw
                            // icons. Any other type shows only the time.
                            switch (Item.DVReport[CurrentReport].Type)
                            {
                                case TTypeRecord.Measure://Analog
                                    // Each value is centered in its segment with x = segment start
                                    // + (segment width − value width) / 2. A value whose alarm
                                    // flag is set is drawn in bold red, and black regular 8 is
                                    // restored right after so the next value is unaffected.
                                    String strPayLoad = Item.DVReport[CurrentReport].Data0DoubleString;
                                    if (Item.DVReport[CurrentReport].Data0Alarm == true)
                                    {
                                        page.SetFontAndSize(font_Bold, 8);
                                        page.SetRGBFill(1.0f, 0.0f, 0.0f);
                                    }
                                    page.TextOut(colStart + (colTmp1 - page.TextWidth(strPayLoad)) / 2, currY, strPayLoad);
                                    page.SetRGBFill(0, 0, 0);
                                    page.SetFontAndSize(font, 8);
                                    colStart += colTmp1;
                                    strPayLoad = Item.DVReport[CurrentReport].Data1DoubleString;
                                    if (Item.DVReport[CurrentReport].Data1Alarm == true)
                                    {
                                        page.SetFontAndSize(font_Bold, 8);
                                        page.SetRGBFill(1.0f, 0.0f, 0.0f);
                                    }
                                    page.TextOut(colStart + (colTmp2 - page.TextWidth(strPayLoad)) / 2, currY, strPayLoad);
                                    page.SetRGBFill(0, 0, 0);
                                    page.SetFontAndSize(font, 8);
                                    colStart += colTmp2;
                                    strPayLoad = Item.DVReport[CurrentReport].Data2DoubleString;
                                    if (Item.DVReport[CurrentReport].Data2Alarm == true)
                                    {
                                        page.SetFontAndSize(font_Bold, 8);
                                        page.SetRGBFill(1.0f, 0.0f, 0.0f);
                                    }
                                    page.TextOut(colStart + (colTmp3 - page.TextWidth(strPayLoad)) / 2, currY, strPayLoad);
                                    page.SetRGBFill(0, 0, 0);
                                    page.SetFontAndSize(font, 8);
                                    break;
                                case TTypeRecord.Param://Digital
                                    // Images cannot be painted inside a PDF text object, so the
                                    // text object is closed before the icons and reopened at the
                                    // end of the case. That keeps the EndText after the switch
                                    // paired.
                                    page.EndText();
                                    // Record 12 goes in the hour segment and record 13 in the next
                                    // segment. A Data0 of 0 shows pause, any other value shows
                                    // play. Other ids draw nothing.
                                    switch (Item.DVReport[CurrentReport].IDRecord)
                                    {
                                        case 12://Power
                                            if (EvenRow == true)
                                            {
                                                if (Item.DVReport[CurrentReport].Data0 == 0)
                                                {
                                                    page.DrawImage(imagePauseGray, colStart + (colTmp1 - 8) / 2, currY - 2, 8, 8);
                                                }
                                                else
                                                {
                                                    page.DrawImage(imagePlayGray, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                                }
                                            }
                                            else
                                            {
                                                if (Item.DVReport[CurrentReport].Data0 == 0)
                                                {
                                                    page.DrawImage(imagePause, colStart + (colTmp1 - 8) / 2, currY - 2, 8, 8);
                                                }
                                                else
                                                {
                                                    page.DrawImage(imagePlay, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                                }
                                            }
                                            break;

                                        case 13://Power
                                            // Moves colStart to the first description segment
                                            // before centering the 8-point icon within colTmp2.
                                            colStart = colStart + colTmp1;
                                            if (EvenRow == true)
                                            {
                                                if (Item.DVReport[CurrentReport].Data0 == 0)
                                                {
                                                    page.DrawImage(imagePauseGray, colStart + (colTmp2 - 8) / 2, currY - 1, 8, 8);
                                                }
                                                else
                                                {
                                                    page.DrawImage(imagePlayGray, colStart + (colTmp2 - 8) / 2, currY - 1, 8, 8);
                                                }
                                            }
                                            else
                                            {
                                                if (Item.DVReport[CurrentReport].Data0 == 0)
                                                {
                                                    page.DrawImage(imagePause, colStart + (colTmp2 - 8) / 2, currY - 1, 8, 8);
                                                }
                                                else
                                                {
                                                    page.DrawImage(imagePlay, colStart + (colTmp2 - 8) / 2, currY - 1, 8, 8);
                                                }
                                            }
                                            break;
                                    }
                                    page.BeginText();
                                    break;
                                case TTypeRecord.Alarm://Button
                                    // Alarm records: ids 2, 3, 4, 5 and 16 put their icon in the
                                    // hour segment, 6 in the next one and 7 in the last one. The
                                    // offsets for 6 and 7 are added inline without moving
                                    // colStart.
                                    page.EndText();
                                    switch (Item.DVReport[CurrentReport].IDRecord)
                                    {
                                        case 2://Accordatura
                                            if (EvenRow == true)
                                            {
                                                page.DrawImage(imageAccordGray, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            else
                                            {
                                                page.DrawImage(imageAccord, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            break;
                                        case 3://Power
                                            if (EvenRow == true)
                                            {
                                                page.DrawImage(imagePowerOnGray, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            else
                                            {
                                                page.DrawImage(imagePowerOn, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            break;
                                        case 4:// 4-END OpenDoor
                                            if (EvenRow == true)
                                            {
                                                page.DrawImage(imageOpenDoorGray, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            else
                                            {
                                                page.DrawImage(imageOpenDoor, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            break;
                                        case 5://Faults0_1
                                            if (EvenRow == true)
                                            {
                                                page.DrawImage(imageFaultsGray, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            else
                                            {
                                                page.DrawImage(imageFaults, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            break;
                                        case 6:
                                            if (EvenRow == true)
                                            {
                                                page.DrawImage(imageFaultsGray, colStart + colTmp1 + (colTmp2 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            else
                                            {
                                                page.DrawImage(imageFaults, colStart + colTmp1 + (colTmp2 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            break;
                                        case 7:
                                            if (EvenRow == true)
                                            {
                                                page.DrawImage(imageFaultsGray, colStart + colTmp1 + colTmp2 + (colTmp3 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            else
                                            {
                                                page.DrawImage(imageFaults, colStart + colTmp1 + colTmp2 + (colTmp3 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            break;
                                        case 16://ClockSetting
                                            if (EvenRow == true)
                                            {
                                                page.DrawImage(imageClockGray, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            else
                                            {
                                                page.DrawImage(imageClock, colStart + (colTmp1 - 8) / 2, currY - 1, 8, 8);
                                            }
                                            break;
                                        default:
                                            page.BeginText();
                                            // An unlisted id is printed as "id - Data0" text. It
                                            // needs its own text object because the outer one was
                                            // closed at the top of this case.
                                            page.TextOut(colStart, currY, String.Format("{0} - {1}", Item.DVReport[CurrentReport].IDRecord, Item.DVReport[CurrentReport].Data0));
                                            page.EndText();
                                            break;
                                    }
                                    page.BeginText();
                                    break;
                            }
                            page.EndText();

                            // Only data rows consume a record; when none remain, the goto leaves
                            // both loops and skips the rest of the column and page.
                            CurrentReport++;
                            if (CurrentReport >= Item.DVReport.Count) goto EndReport;
                        }
                        // Every row, banner or data, moves down 10 points and flips the shading.
                        currY -= 10;
                        EvenRow = !EvenRow;
                    }
                }
            }
        EndReport: ;

            // The same flag and index are reused for the alarm pages, now indexing Item.DVAlarms.
            bolFirstPage = true;
            CurrentReport = 0;
            // Each pass adds one alarm page with one alarm per full-width row until the list is
            // consumed. An empty DVAlarms adds none.
            while (CurrentReport < Item.DVAlarms.Count)
            {
                page = pdf.AddPage();
                pages.Add(page);
                
                //Header

                page.SetFontAndSize(font_Bold, XBorder);

                TMultilanguageText txtALARMS = new TMultilanguageText();
                Translate.CreateDataBinding(txtALARMS, "Text", 183);
                if (bolFirstPage == true)
                {
                    // Only the first alarm page gets an outline entry under the root.
                    HPdfOutline outline = pdf.CreateOutline(root, txtALARMS.ToString(), null);
                    dst = page.CreateDestination();
                    dst.SetXYZ(0, page.GetHeight(), 0.8f);
                    outline.SetDestination(dst);
                    bolFirstPage = false;
                }

                textWidth = page.TextWidth(txtALARMS.Text);
                page.BeginText();
                page.SetRGBFill(0, 0, 0);
                page.TextOut((page.GetWidth() - textWidth) / 2, page.GetHeight() - 40, txtALARMS.Text);
                page.EndText();

                TMultilanguageText txtDATA = new TMultilanguageText();
                Translate.CreateDataBinding(txtDATA, "Text", 184);
                TMultilanguageText txtHOUR = new TMultilanguageText();
                Translate.CreateDataBinding(txtHOUR, "Text", 185);
                TMultilanguageText txtMISSION = new TMultilanguageText();
                Translate.CreateDataBinding(txtMISSION, "Text", 186);
                TMultilanguageText txtSTATUS = new TMultilanguageText();
                Translate.CreateDataBinding(txtSTATUS, "Text", 187);

                page.SetFontAndSize(font_Bold, 12);
                page.BeginText();
                // Column widths are each label plus trailing spaces, which make the gaps. TW2H,
                // the bare hour label, is used to center the time under it, and TW4 is used to
                // center the state under its label.
                float TW1 = page.TextWidth(txtDATA.ToString() + "         ");
                float TW2 = page.TextWidth(txtHOUR.ToString() + "         ");
                float TW2H = page.TextWidth(txtHOUR.ToString());
                float TW3 = page.TextWidth(txtMISSION.ToString() + "                   ");
                float TW4 = page.TextWidth(txtSTATUS.ToString());
                page.TextOut(XBorder, page.GetHeight() - 60, txtDATA.ToString());
                page.TextOut(XBorder + TW1, page.GetHeight() - 60, txtHOUR.ToString());
                page.TextOut(XBorder + TW1 + TW2, page.GetHeight() - 60, txtMISSION.ToString());
                page.TextOut(XBorder + TW1 + TW2 + TW3, page.GetHeight() - 60, txtSTATUS.ToString());
                page.EndText();

                page.SetLineWidth(2);
                page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);
                // Header underline 65 below the top edge and footer rule at y 60. The rows fill
                // the space between them.
                page.MoveTo(XBorder, page.GetHeight() - 65);
                page.LineTo(page.GetWidth() - XBorder, page.GetHeight() - 65);
                page.Stroke();
                page.SetLineWidth(1);
                page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);
                page.MoveTo(XBorder, 60);
                page.LineTo(page.GetWidth() - XBorder, 60);
                page.Stroke();



                // Rows start 75 below the top edge and continue every 10 points while above 60,
                // the footer rule.
                float optY = page.GetHeight() - 75;
                Boolean EvenRow = true;
                page.SetFontAndSize(font, 8);
                while (optY > 60)
                {
                    if (EvenRow == true)
                    {
                        page.SetLineWidth(1);
                        page.SetRGBFill(0.8f, 0.8f, 0.8f);
                        // The shaded band spans the page between the margins, 2 below the baseline
                        // and 10 high.
                        page.Rectangle(XBorder, optY - 2, page.GetWidth() - XBorder * 2, 10);
                        page.Fill();
                    }


                    page.SetRGBFill(0, 0, 0);
                    page.BeginText();
                    DateTime currDate = Item.DVAlarms[CurrentReport].Date;
                    // The date starts at x 22, 2 points inside the margin.
                    page.TextOut(22, optY, currDate.ToShortDateString());

                    String strData_Hour = String.Format("{0:D2}.{1:D2}", currDate.Hour, currDate.Minute);
                    // The time is centered under the hour label: x = 20 + TW1 + (TW2H − time
                    // width) / 2.
                    page.TextOut(XBorder + TW1 + (TW2H - page.TextWidth(strData_Hour)) / 2, optY, strData_Hour);

                    TMultilanguageText txtAlarmText = new TMultilanguageText();
                    // Data0 decides the state column and chooses between the two texts for id 16.
                    Int16 payLoad = Item.DVAlarms[CurrentReport].Data0;
                    // Maps the alarm id to its translated text. Ids 0 to 16 and 18 to 20 have
                    // entries; 17 and any other id use TXT209.
                    switch (Item.DVAlarms[CurrentReport].IDRecord)
                    {
                        case 0://Power Failure
                            txtAlarmText.Text = Translate.TXT188;
                            break;
                        case 1://Recording reset after power failure
                            txtAlarmText.Text = Translate.TXT189;
                            break;
                        case 2://Accordatura
                            txtAlarmText.Text = Translate.TXT190;
                            break;
                        case 3://Power
                            txtAlarmText.Text = Translate.TXT191;
                            break;
                        case 4://Open door
                            txtAlarmText.Text = Translate.TXT192;
                            break;
                        case 5://Fault Supply Hi
                            txtAlarmText.Text = Translate.TXT193;
                            break;
                        case 6://Fault Supply Low
                            txtAlarmText.Text = Translate.TXT194;
                            break;
                        case 7://Fault Printer
                            txtAlarmText.Text = Translate.TXT195;
                            break;
                        case 8://New Memory Floppy (Graphic PDS)
                            txtAlarmText.Text = Translate.TXT196;
                            break;
                        case 9://Erasing floppy disk (Graphic PDS)
                            txtAlarmText.Text = Translate.TXT197;
                            break;
                        case 10://Y1= Auto  (Graphic PDS    152* - Backup log to local disk)
                            txtAlarmText.Text = Translate.TXT198;
                            break;
                        case 11://Y2= Manual (Graphic PDS    153* - Local storage of recent data ST=Started)
                            txtAlarmText.Text = Translate.TXT199;
                            break;
                        case 12://Power
                            txtAlarmText.Text = Translate.TXT200;
                            break;
                        case 13://Power
                            txtAlarmText.Text = Translate.TXT201;
                            break;
                        case 14://Fault Supply Hi
                            txtAlarmText.Text = Translate.TXT202;
                            break;
                        case 15://Fault Supply Low
                            txtAlarmText.Text = Translate.TXT203;
                            break;
                        case 16://ClockSetting
                            if (payLoad == 0)
                            {
                                txtAlarmText.Text = Translate.TXT204;
                            }
                            else
                            {
                                txtAlarmText.Text = Translate.TXT205;
                            }
                            break;
                        case 18://Fault Supply Hi
                            txtAlarmText.Text = Translate.TXT206;
                            break;
                        case 19://Fault Supply Low
                            txtAlarmText.Text = Translate.TXT207;
                            break;
                        case 20://Fault Supply Low
                            txtAlarmText.Text = Translate.TXT208;
                            break;
                        default:
                            txtAlarmText.Text = Translate.TXT209;
                            break;
                    }

                    page.TextOut(XBorder + TW1 + TW2, optY, txtAlarmText.ToString());

                    TMultilanguageText txtAlarmState = new TMultilanguageText();                        
                    // Every id except 16 gets a state column, TXT210 when Data0 is 0 and TXT211
                    // otherwise, centered under the status label. Id 16 carries its state in its
                    // text.
                    if (Item.DVAlarms[CurrentReport].IDRecord != 16)
                    {
                        if (payLoad == 0)
                        {
                            txtAlarmState.Text = Translate.TXT210;
                        }
                        else
                        {
                            txtAlarmState.Text = Translate.TXT211;
                        }
                        page.TextOut(XBorder + TW1 + TW2 + TW3 + ((TW4 - page.TextWidth(txtAlarmState.ToString())) / 2), optY, txtAlarmState.ToString());
                    }
                    page.EndText();

                    // The index is advanced and checked before moving down, so the goto leaves
                    // right after the last alarm row.
                    CurrentReport++;
                    if (CurrentReport >= Item.DVAlarms.Count) goto EndAlarm;

                    EvenRow = !EvenRow;
                    optY -= 10;
                }
            }
        EndAlarm: ;

            //Aggiungo pagina Grafico********************
            page = pdf.AddPage();
            pages.Add(page);

            //Header

            page.SetFontAndSize(font_Bold, XBorder);
                        
            TMultilanguageText txtCHARTS = new TMultilanguageText();
            // txtCHARTS is rebound to another id for the humidity page below, so its title and
            // outline entry are read here before that happens.
            Translate.CreateDataBinding(txtCHARTS, "Text", 212);
            
            HPdfOutline outlineCHARTS = pdf.CreateOutline(root, txtCHARTS.ToString(), null);
            dst = page.CreateDestination();
            dst.SetXYZ(0, page.GetHeight(), 0.8f);
            outlineCHARTS.SetDestination(dst);

            float MyTextWidth = page.TextWidth(txtCHARTS.Text);
            page.BeginText();
            page.SetRGBFill(0, 0, 0);
            page.TextOut((page.GetWidth() - MyTextWidth) / 2, page.GetHeight() - 40, txtCHARTS.Text);
            page.EndText();




            // Loaded from the given path; the image is placed on the page at its pixel size.
            HPdfImage gImg = pdf.LoadPngImageFromFile(TempChartImage);

            float ImgWidth = gImg.GetWidth();
            float ImgHeight = gImg.GetHeight();

            float angle = Convert.ToSingle(Math.PI / 2);
            // GSave and GRestore limit the rotation and scaling to the image, so the footer rule
            // and the later page-number text use the normal coordinates.
            page.GSave();

            // With angle π/2 the matrix is about [0, ImgWidth, -ImgHeight, 0, W-20, 60]. The
            // unit-square image maps (u,v) to (W-20 - ImgHeight·v, 60 + ImgWidth·u), so the chart
            // turns 90° counterclockwise at one point per pixel. Its width runs up from the footer
            // rule and its height extends left from the right margin. For example, a 700×500 PNG
            // on a 595-wide page spans y 60 to 760 and x 75 to 575; a larger image runs off the
            // page.
            page.Concat(Convert.ToSingle(ImgWidth * Math.Cos(angle)),
                        Convert.ToSingle(ImgWidth * Math.Sin(angle)),
                        Convert.ToSingle(ImgHeight * - Math.Sin(angle)),
                        Convert.ToSingle(ImgHeight * Math.Cos(angle)),
                        page.GetWidth() - XBorder,
                        XBorder + 40);

            // Paints the image into the unit square, which the current matrix maps onto the
            // rotated rectangle.
            page.ExecuteXObject(gImg);

            page.GRestore();

            //Linea footer
            page.SetLineWidth(1);
            page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);
            // Footer rule at y 60, the same height the chart's lower edge starts from.
            page.MoveTo(XBorder, 60);
            page.LineTo(page.GetWidth() - XBorder, 60);
            page.Stroke();

            //******HUMIDITY******
            if (HumChartImage != string.Empty)
            {
                //Aggiungo pagina Grafico********************
                page = pdf.AddPage();
                pages.Add(page);

                //Header

                page.SetFontAndSize(font_Bold, XBorder);

                // Rebinding the same text object to id 213 changes its text, so the humidity page
                // gets its own title and outline entry.
                Translate.CreateDataBinding(txtCHARTS, "Text", 213);

                outlineCHARTS = pdf.CreateOutline(root, txtCHARTS.ToString(), null);
                dst = page.CreateDestination();
                dst.SetXYZ(0, page.GetHeight(), 0.8f);
                outlineCHARTS.SetDestination(dst);

                MyTextWidth = page.TextWidth(txtCHARTS.Text);
                page.BeginText();
                page.SetRGBFill(0, 0, 0);
                page.TextOut((page.GetWidth() - MyTextWidth) / 2, page.GetHeight() - 40, txtCHARTS.Text);
                page.EndText();




                gImg = pdf.LoadPngImageFromFile(HumChartImage);

                ImgWidth = gImg.GetWidth();
                ImgHeight = gImg.GetHeight();

                page.GSave();

                // Same quarter-turn transform as the temperature chart: one point per pixel,
                // running up from y 60 and extending left from the right margin.
                page.Concat(Convert.ToSingle(ImgWidth * Math.Cos(angle)),
                            Convert.ToSingle(ImgWidth * Math.Sin(angle)),
                            Convert.ToSingle(ImgHeight * -Math.Sin(angle)),
                            Convert.ToSingle(ImgHeight * Math.Cos(angle)),
                            page.GetWidth() - XBorder,
                            XBorder + 40);

                page.ExecuteXObject(gImg);

                page.GRestore();

                //Linea footer
                page.SetLineWidth(1);
                page.SetLineCap(HPdfLineCap.HPDF_ROUND_END);
                page.MoveTo(XBorder, 60);
                page.LineTo(page.GetWidth() - XBorder, 60);
                page.Stroke();
            }

            // Footers are stamped last because pages.Count is final only now. Each page gets the
            // current date and time at the left, the item Description centered, and "n / total" at
            // the right, all on the y 20 baseline.
            int pno = 1;
            foreach (HPdfPage pg in pages)
            {
                pg.BeginText();
                pg.SetFontAndSize(font, 8);

                String strPageNum = String.Format("{0} / {1}", pno++, pages.Count);
                // The page number ends 40 points from the right edge: x = W − 20 − width − 20.
                pg.TextOut(pg.GetWidth() - XBorder - pg.TextWidth(strPageNum) - XBorder, XBorder, strPageNum);

                strPageNum = Item.Description;
                float textWidth1 = pg.TextWidth(strPageNum);
                pg.TextOut((pg.GetWidth() - textWidth1) / 2, XBorder, strPageNum);
                pg.TextOut(XBorder, XBorder, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
                pg.EndText();
            }

            pdf.SaveToFile(FileName);

            // When ShowFile is null the file is opened as well; only an explicit false leaves it
            // closed.
            if (ShowFile.HasValue == true)
            {
                if (ShowFile.Value == true && ShowFile != null)
                    System.Diagnostics.Process.Start(FileName);
            }
            else
            {
                System.Diagnostics.Process.Start(FileName);
            }
        }


        /// <summary>
        /// Carico le risorse PNG
        /// </summary>
        private static HPdfImage LoadImage(HPdfDoc pdf, Bitmap BMP)
        {
            // The bitmap is written to a temporary file as PNG because the document loads images
            // from a PNG file path.
            String PNG = System.IO.Path.GetTempFileName();
            BMP.Save(PNG, ImageFormat.Png);
            MyApplication.SharedFile(PNG);
            // The bitmap is disposed once it is saved, so callers must not use the object they
            // passed in afterwards.
            BMP.Dispose();
            HPdfImage img = pdf.LoadPngImageFromFile(PNG);
            // The temporary file is deleted right after loading, so the image data must have been
            // read by then.
            System.IO.File.Delete(PNG);
            return img;
        }

        /// <summary>
        /// Draws one legend entry, an 8×8 icon at (X, Y − 1) with "= text" 10 points to its right,
        /// and moves the shared cursor. Each entry takes 24 + text width points. For X = 20 and a
        /// 60-point text, the next entry starts at 104.
        /// </summary>
        private static void DrawLegendIcon(HPdfDoc pdf, HPdfPage page, HPdfImage Image, String Text, ref float X, ref float Y)
        {
            
            // Sets regular Helvetica 8 on the page and leaves it set when the method returns.
            HPdfFont Font = pdf.GetFont("Helvetica", "ISO8859-2");

            page.SetFontAndSize(Font, 8);

            String strLegend = String.Format("= {0}", Text);

            float currX1 = X + 24 + page.TextWidth(strLegend);
            // If the entry would reach the right margin, it moves to a new row: X returns to 20
            // and Y drops 10. The entry is then drawn there, with no second width check.
            if (currX1 >= page.GetWidth() - XBorder)
            {
                X = XBorder;
                Y -= 10;
                page.DrawImage(Image, X, Y - 1, 8, 8);
                page.BeginText();
                page.TextOut(X + 10, Y, strLegend);
                page.EndText();
                // The cursor ends past the wrapped entry so the next call continues on the new
                // row.
                X += 24 + page.TextWidth(strLegend);
                return;
            }

            page.DrawImage(Image, X, Y - 1, 8, 8);
            page.BeginText();
            page.TextOut(X + 10, Y, strLegend);
            page.EndText();

            // Without a wrap, Y is unchanged and X moves to the precomputed end of this entry.
            X = currX1;
        }
    }
}
