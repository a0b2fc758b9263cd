/*
 * Shows one image, loaded from a relative or absolute path or URI, with the image control sized to
 * the bitmap's own Height and Width.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace WinRecorderStore
{
    public partial class FSpashScreen
    {
        public FSpashScreen(string FileName)
        {
            InitializeComponent();
            BitmapImage bi = new BitmapImage(new Uri(FileName, UriKind.RelativeOrAbsolute));
            MyImage.Height = bi.Height;
            MyImage.Width = bi.Width;
            MyImage.Source = bi;
        }
    }
}
