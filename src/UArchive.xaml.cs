using System.Windows;
using System.Windows.Controls;

namespace WinRecorderStore
{
    /// <summary>
    /// Interaction logic for UArchive.xaml
    /// </summary>
    public partial class UArchive : UserControl
    {
        TTreeViewItem Item;

        public UArchive()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the view to the device: its imports, its record count, its archive bounds and the
        /// Start and Stop range used by the lists, the charts and the PDF.
        /// </summary>
        public void LoadArchive(TTreeViewItem Item)
        {
            this.Item = Item;
            // Cleared first, so the same item binds again and rereads the bounds and the imports,
            // which raise no change notification.
            GDMain.DataContext = null;
            GDMain.DataContext = Item;
        }

        /// <summary>
        /// Called when the Archive tab is selected: a changed range rebuilds the lists and the
        /// charts.
        /// </summary>
        public void Activate()
        {
            Item.RefreshDataViews();
            LoadArchive(Item);
        }

        /// <summary>
        /// Leaving a date box applies the range: the value reaches Start or Stop first, then the
        /// views are rebuilt as on Activate.
        /// </summary>
        private void Range_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).GetBindingExpression(TextBox.TextProperty).UpdateSource();
            Activate();
        }
    }
}
