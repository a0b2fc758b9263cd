/*
 * Edits device models and their parameters directly in a DataSet supplied by the caller. A single
 * CollectionViewSource over the models table is shared by the model list and the detail grid. New
 * parameter rows take the ModelCode of the selected model. OK and Cancel only set DialogResult;
 * rows already added or removed stay changed in the DataSet either way.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


namespace WinRecorderStore
{
    /// <summary>
    /// Lógica de interacción para ModelEditor.xaml
    /// </summary>
    public partial class ModelEditor : Window
    {
        private DataSet dBDevice;
        private DataTable TBModels;
        private DataTable TBParams;

        
        public ModelEditor(DataSet dbDevice)
        {
            InitializeComponent();

            dBDevice = dbDevice;
            TBModels = dBDevice.Tables["DTBDeviceModel"];
            TBParams = dbDevice.Tables["DTBParams"];

            CollectionViewSource Models = new CollectionViewSource();

            Models.Source = TBModels;
            
            lbModels.DataContext = Models;
            ModelDetailGrid.DataContext = Models;
        }

        private void BtOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void BtCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void NewDevice_Click(object sender, RoutedEventArgs e)
        {
            TBModels.Rows.Add(TBModels.NewRow());
            // The new row is assumed to appear last in the list, so selecting the last item
            // selects it.
            lbModels.SelectedIndex = lbModels.Items.Count - 1;
        }

        private void DeleteDevice_Click(object sender, RoutedEventArgs e)
        {
            if (lbModels.SelectedIndex> -1)
            {
                DataRow dr = ((DataRowView)lbModels.SelectedItem).Row;
                // Rows.Remove drops the row outright rather than marking it deleted. Parameter
                // rows with its ModelCode are not touched here.
                TBModels.Rows.Remove(dr);
            }
        }

        private void NewParam_Click(object sender, RoutedEventArgs e)
        {
            if (lbModels.SelectedIndex > -1)
            {
                DataRow dr = ((DataRowView)lbModels.SelectedItem).Row;

                DataRow drnew = TBParams.NewRow();
                // Copying ModelCode is what ties the new parameter row to the selected model.
                drnew["ModelCode"] = dr["ModelCode"]; 
             
                TBParams.Rows.Add(drnew);
            }
        }



    }
}
