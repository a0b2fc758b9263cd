/*
 * Shows a two-state indicator: an ellipse named Ellipse1Background is filled with SecondColor when
 * Status is 1 and with FirstColor for any other value. The fill is set in two places, the Status
 * change callback and the load handler, so the colors must be set before either runs.
 */
namespace WinRecorderStore
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Логика взаимодействия для controlled.xaml
    /// </summary>
    public partial class ControlLed : UserControl
    {
        /// <summary>
        /// Caption string; this class does not read it.
        /// </summary>
        public static DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ControlLed));
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public static DependencyProperty FirstColorProperty = DependencyProperty.Register("FirstColor", typeof(SolidColorBrush), typeof(ControlLed));
        public SolidColorBrush FirstColor
        {
            get { return (SolidColorBrush)GetValue(FirstColorProperty); }
            set { SetValue(FirstColorProperty, value); }
        }
        public static DependencyProperty SecondColorProperty = DependencyProperty.Register("SecondColor", typeof(SolidColorBrush), typeof(ControlLed));
        public SolidColorBrush SecondColor
        {
            get { return (SolidColorBrush)GetValue(SecondColorProperty); }
            set { SetValue(SecondColorProperty, value); }
        }
        /// <summary>
        /// Byte with default 0, so the callback below does not run until Status first changes from
        /// 0.
        /// </summary>
        public static DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(byte), typeof(ControlLed),
            new PropertyMetadata(OnStatusChanged));
        private static void OnStatusChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ControlLed u = d as ControlLed;
            // Only exactly 1 selects SecondColor; 2 or 255, for example, show FirstColor.
            if ((byte)e.NewValue == 1)
            {
                u.Ellipse1Background.Fill = u.SecondColor;
            }
            else
            {
                u.Ellipse1Background.Fill = u.FirstColor;
            }
        }
        public byte Status
        {
            get { return (byte)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }
        public ControlLed()
        {
            InitializeComponent();
        }
        private void UCLed_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies the same rule on load, covering a Status left at 0, where no change callback
            // ran, and colors assigned after Status.
            if (Status == 1)
            {
                Ellipse1Background.Fill = SecondColor;
            }
            else
            {
                Ellipse1Background.Fill = FirstColor;
            }
        }
    }
}
