// Stands in for hpdf, libHaru's C# binding, whose native library no registry serves for Windows.
// Only the members PDFManager.cs calls; the work is handed on to PDFsharp 6 (MIT).
// Coordinates are PDF's: origin at the bottom left, y up, in points.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace HPdf
{
    public enum HPdfPageMode
    {
        HPDF_PAGE_MODE_USE_OUTLINE
    }

    /// <summary>The values are PDF's text rendering modes.</summary>
    public enum HPdfTextRenderingMode
    {
        HPDF_FILL = 0,
        HPDF_FILL_THEN_STROKE = 2
    }

    /// <summary>The values are PDF's line cap styles, as XLineCap has them.</summary>
    public enum HPdfLineCap
    {
        HPDF_ROUND_END = 1
    }

    public class HPdfFont
    {
        internal string Family;
        internal XFontStyleEx Style;
    }

    public class HPdfImage
    {
        internal XImage Image;

        public uint GetWidth()
        {
            return (uint)Image.PixelWidth;
        }

        public uint GetHeight()
        {
            return (uint)Image.PixelHeight;
        }
    }

    public class HPdfDestination
    {
        internal PdfPage Page;
        internal double Left, Top, Zoom;

        public void SetXYZ(float left, float top, float zoom)
        {
            Left = left;
            Top = top;
            Zoom = zoom;
        }
    }

    public class HPdfOutline
    {
        internal PdfOutline Outline;

        public void SetDestination(HPdfDestination dst)
        {
            Outline.DestinationPage = dst.Page;
            Outline.PageDestinationType = PdfPageDestinationType.Xyz;
            Outline.Left = dst.Left;
            Outline.Top = dst.Top;
            Outline.Zoom = dst.Zoom;
        }
    }

    public class HPdfDoc
    {
        public const uint HPDF_COMP_ALL = 1;

        PdfDocument doc = new PdfDocument();
        List<HPdfPage> pages = new List<HPdfPage>();

        static HPdfDoc()
        {
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            }
        }

        public void SetCompressionMode(uint mode)
        {
            doc.Options.CompressContentStreams = mode != 0;
        }

        public void SetPageMode(HPdfPageMode mode)
        {
            doc.PageMode = PdfPageMode.UseOutlines;
        }

        /// <summary>Helvetica becomes Arial, its metric twin among the platform's fonts, and
        /// Helvetica-Bold its bold face. PDFsharp picks the text encoding itself.</summary>
        public HPdfFont GetFont(string name, string encoding)
        {
            return new HPdfFont { Family = name == "Helvetica" || name == "Helvetica-Bold" ? "Arial" : name,
                Style = name == "Helvetica-Bold" ? XFontStyleEx.Bold : XFontStyleEx.Regular };
        }

        public HPdfPage AddPage()
        {
            HPdfPage page = new HPdfPage(doc.AddPage());
            pages.Add(page);
            return page;
        }

        /// <summary>The file is read at once, so the caller may delete it straight after.</summary>
        public HPdfImage LoadPngImageFromFile(string file)
        {
            return new HPdfImage { Image = XImage.FromStream(new MemoryStream(File.ReadAllBytes(file))) };
        }

        /// <summary>A null parent puts the entry at the top level of the outline.</summary>
        public HPdfOutline CreateOutline(HPdfOutline parent, string title, object encoder)
        {
            PdfOutline outline = new PdfOutline { Title = title };
            (parent == null ? doc.Outlines : parent.Outline.Outlines).Add(outline);
            return new HPdfOutline { Outline = outline };
        }

        public void SaveToFile(string file)
        {
            foreach (HPdfPage page in pages)
            {
                page.Gfx.Dispose();
            }
            doc.Save(file);
        }
    }

    public class HPdfPage
    {
        /// <summary>What GSave keeps and GRestore brings back, besides the transform.</summary>
        class State
        {
            public XFont Font;
            public XColor Fill = XColors.Black, Stroke = XColors.Black;
            public double LineWidth = 1;
            public XLineCap Cap = XLineCap.Flat;
            public HPdfTextRenderingMode Mode;
            public XGraphicsState Saved;

            public State Copy()
            {
                return (State)MemberwiseClone();
            }
        }

        internal PdfPage Page;
        internal XGraphics Gfx;
        State state = new State();
        Stack<State> states = new Stack<State>();
        XGraphicsPath path = new XGraphicsPath();
        XPoint current;

        internal HPdfPage(PdfPage page)
        {
            Page = page;
            Gfx = XGraphics.FromPdfPage(page);
            // From here on the origin is the bottom left corner and y runs up.
            Gfx.TranslateTransform(0, page.Height.Point);
            Gfx.ScaleTransform(1, -1);
        }

        public float GetWidth()
        {
            return (float)Page.Width.Point;
        }

        public float GetHeight()
        {
            return (float)Page.Height.Point;
        }

        public HPdfDestination CreateDestination()
        {
            return new HPdfDestination { Page = Page };
        }

        public void SetFontAndSize(HPdfFont font, float size)
        {
            state.Font = new XFont(font.Family, size, font.Style);
        }

        public float TextWidth(string text)
        {
            return (float)Gfx.MeasureString(text, state.Font).Width;
        }

        public void BeginText()
        {
        }

        public void EndText()
        {
        }

        /// <summary>Writes text with its baseline starting at (x, y).</summary>
        public void TextOut(float x, float y, string text)
        {
            XGraphicsState saved = Gfx.Save();
            Gfx.TranslateTransform(x, y);
            Gfx.ScaleTransform(1, -1);
            if (state.Mode != HPdfTextRenderingMode.HPDF_FILL)
            {
                // XGraphics strokes no text, so the mode, width and stroke colour go into the page
                // content directly, inside the q and Q that Save and Restore write.
                XColor c = state.Stroke;
                Gfx.Internals.ContentStringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tr {1:0.###} w {2:0.###} {3:0.###} {4:0.###} RG\n", (int)state.Mode, state.LineWidth, c.R / 255.0, c.G / 255.0, c.B / 255.0);
            }
            Gfx.DrawString(text, state.Font, new XSolidBrush(state.Fill), 0, 0, XStringFormats.BaseLineLeft);
            Gfx.Restore(saved);
        }

        public void SetTextRenderingMode(HPdfTextRenderingMode mode)
        {
            state.Mode = mode;
        }

        public void SetRGBFill(float r, float g, float b)
        {
            state.Fill = Rgb(r, g, b);
        }

        public void SetRGBStroke(float r, float g, float b)
        {
            state.Stroke = Rgb(r, g, b);
        }

        static XColor Rgb(float r, float g, float b)
        {
            return XColor.FromArgb((int)(r * 255 + 0.5), (int)(g * 255 + 0.5), (int)(b * 255 + 0.5));
        }

        XPen Pen()
        {
            return new XPen(state.Stroke, state.LineWidth) { LineCap = state.Cap };
        }

        public void SetLineWidth(float width)
        {
            state.LineWidth = width;
        }

        public void SetLineCap(HPdfLineCap cap)
        {
            state.Cap = (XLineCap)cap;
        }

        public void MoveTo(float x, float y)
        {
            path.StartFigure();
            current = new XPoint(x, y);
        }

        public void LineTo(float x, float y)
        {
            XPoint next = new XPoint(x, y);
            path.AddLine(current, next);
            current = next;
        }

        public void Rectangle(float x, float y, float width, float height)
        {
            path.AddRectangle(x, y, width, height);
        }

        public void Stroke()
        {
            Gfx.DrawPath(Pen(), path);
            path = new XGraphicsPath();
        }

        public void Fill()
        {
            Gfx.DrawPath(new XSolidBrush(state.Fill), path);
            path = new XGraphicsPath();
        }

        public void GSave()
        {
            state.Saved = Gfx.Save();
            states.Push(state);
            state = state.Copy();
        }

        public void GRestore()
        {
            state = states.Pop();
            Gfx.Restore(state.Saved);
        }

        /// <summary>Multiplies the matrix [a b c d x y] onto the current one, as PDF's cm does.</summary>
        public void Concat(float a, float b, float c, float d, float x, float y)
        {
            Gfx.MultiplyTransform(new XMatrix(a, b, c, d, x, y));
        }

        /// <summary>Draws the image into the unit square, its top edge at y 1.</summary>
        public void ExecuteXObject(HPdfImage image)
        {
            XGraphicsState saved = Gfx.Save();
            Gfx.TranslateTransform(0, 1);
            Gfx.ScaleTransform(1, -1);
            Gfx.DrawImage(image.Image, 0, 0, 1, 1);
            Gfx.Restore(saved);
        }

        /// <summary>Draws the image into the rectangle whose bottom left corner is (x, y).</summary>
        public void DrawImage(HPdfImage image, float x, float y, float width, float height)
        {
            GSave();
            Concat(width, 0, 0, height, x, y);
            ExecuteXObject(image);
            GRestore();
        }
    }
}
