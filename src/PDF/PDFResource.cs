using System.Drawing;

namespace WinRecorderStore.PDF
{
    /// <summary>
    /// The PDF report's images. The art is a blank placeholder: each property returns a new
    /// Bitmap from its own PNG embedded in the program, since PDFManager.LoadImage disposes it.
    /// </summary>
    internal static class PDFResource
    {
        public static Bitmap Logo { get { return Load("Logo"); } }
        public static Bitmap accord { get { return Load("accord"); } }
        public static Bitmap accordGray { get { return Load("accordGray"); } }
        public static Bitmap poweron { get { return Load("poweron"); } }
        public static Bitmap powerongray { get { return Load("powerongray"); } }
        public static Bitmap opendoor { get { return Load("opendoor"); } }
        public static Bitmap opendoorGray { get { return Load("opendoorGray"); } }
        public static Bitmap fault { get { return Load("fault"); } }
        public static Bitmap faultGray { get { return Load("faultGray"); } }
        public static Bitmap clock { get { return Load("clock"); } }
        public static Bitmap clockGray { get { return Load("clockGray"); } }
        public static Bitmap pause { get { return Load("pause"); } }
        public static Bitmap pauseGray { get { return Load("pauseGray"); } }
        public static Bitmap play { get { return Load("play"); } }
        public static Bitmap playGray { get { return Load("playGray"); } }

        private static Bitmap Load(string Name)
        {
            return new Bitmap(typeof(PDFResource).Assembly.GetManifestResourceStream("WinRecorderStore.PDF." + Name + ".png"));
        }
    }
}
