/*
 * A WPF user control that shows the parameters of its assigned TTreeViewItem as a grid of rows,
 * one row per visible parameter, and lets the user edit them. Item must be set before the Loaded
 * event; the load handler resets the grid and builds the rows. Each row's controls bind straight
 * to the parameter object, so text typed into a row's box goes into that parameter's NewValueStr.
 * The send handler passes the same Item to TConfigFile.Setup.Modbus.SendParams.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace WinRecorderStore
{
    /// <summary>
    /// Interaction logic for UParamsPanel.xaml
    /// </summary>
    public partial class UParamsPanel : UserControl
    {
        /// <summary>
        /// When this is null at load time, no data context is set and the grid keeps only its XAML
        /// content.
        /// </summary>
        public TTreeViewItem Item { get; set; }

        public UParamsPanel()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (Item != null)
            {
                // XAML bindings inside MainGrid resolve against the item itself.
                MainGrid.DataContext = Item;

                while (GDParams.Children.Count > 12) GDParams.Children.RemoveAt(GDParams.Children.Count - 1);
                while (GDParams.RowDefinitions.Count > 1) GDParams.RowDefinitions.RemoveAt(GDParams.RowDefinitions.Count - 1);

                // The two loops above keep the first twelve children and the first row, and drop
                // everything later loads appended, so a repeated Loaded event rebuilds the rows
                // instead of duplicating them.
                foreach (TListViewParam p in Item.ParamsList)
                {
                    // Each load starts editing from the current value, discarding any earlier
                    // unsent edit.
                    p.NewValue = p.ActualValue;

                    // Only visible parameters get a row.
                    if (p.Visible == Visibility.Visible)
                    {
                        // Auto height sizes the row to its content; Count - 1 below is the index
                        // of this new row, e.g. 1 for the first visible parameter because row 0 is
                        // kept.
                        RowDefinition rd = new RowDefinition();
                        rd.Height = GridLength.Auto;
                        GDParams.RowDefinitions.Add(rd);

                        TextBlock tb = new TextBlock();
                        tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        Binding b = new Binding();
                        b.Path = new PropertyPath("Label");
                        b.Source = p;
                        tb.DataContext = p;
                        tb.SetBinding(TextBlock.TextProperty, b);
                        Grid.SetColumn(tb, 0);
                        Grid.SetRow(tb, GDParams.RowDefinitions.Count - 1);
                        GDParams.Children.Add(tb);

                        tb = new TextBlock();
                        b = new Binding();
                        b.Path = new PropertyPath("Description");
                        b.Source = p;
                        tb.DataContext = p;
                        tb.SetBinding(TextBlock.TextProperty, b);
                        Grid.SetColumn(tb, 1);
                        Grid.SetRow(tb, GDParams.RowDefinitions.Count - 1);
                        GDParams.Children.Add(tb);

                        tb = new TextBlock();
                        tb.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                        b = new Binding();
                        b.Path = new PropertyPath("ActualValueStr");
                        b.Source = p;
                        tb.DataContext = p;
                        tb.SetBinding(TextBlock.TextProperty, b);
                        Grid.SetColumn(tb, 2);
                        Grid.SetRow(tb, GDParams.RowDefinitions.Count - 1);
                        GDParams.Children.Add(tb);

                        // TextBox.Text binds two-way by default, writing back to NewValueStr when
                        // the box loses focus.
                        TextBox t = new TextBox();
                        t.Margin = new Thickness(5, 2, 5, 2);
                        t.FontSize = 14;
                        t.FontWeight = FontWeights.Bold;
                        t.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
                        b = new Binding();
                        b.Path = new PropertyPath("NewValueStr");
                        b.Source = p;
                        t.DataContext = p;
                        t.SetBinding(TextBox.TextProperty, b);
                        Grid.SetColumn(t, 3);
                        Grid.SetRow(t, GDParams.RowDefinitions.Count - 1);
                        GDParams.Children.Add(t);

                        tb = new TextBlock();
                        b = new Binding();
                        b.Path = new PropertyPath("Measurement");
                        b.Source = p;
                        tb.DataContext = p;
                        tb.SetBinding(TextBlock.TextProperty, b);
                        Grid.SetColumn(tb, 4);
                        Grid.SetRow(tb, GDParams.RowDefinitions.Count - 1);
                        GDParams.Children.Add(tb);
                    }
                }
            }
        }

        /// <summary>
        /// Sends whatever new values the bindings have written into Item's parameters.
        /// </summary>
        private void btSend_Click(object sender, RoutedEventArgs e)
        {
            TConfigFile.Setup.Modbus.SendParams(Item);
        }
    }
}
