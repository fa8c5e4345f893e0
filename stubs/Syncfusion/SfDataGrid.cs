// Stand-in for Syncfusion's WPF grid: SfDataGrid with text columns, handing on to WPF's own DataGrid.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Grid")]

namespace Syncfusion.UI.Xaml.Grid
{
    public delegate void GridSelectionChangedEventHandler(object sender, GridSelectionChangedEventArgs e);

    public class GridSelectionChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Shows the ItemsSource rows in its columns; the rows that the user selects are SelectedItems.
    /// </summary>
    public class SfDataGrid : ContentControl
    {
        private readonly DataGrid grid = new DataGrid { IsReadOnly = true };

        public SfDataGrid()
        {
            Columns.CollectionChanged += (sender, e) =>
            {
                grid.Columns.Clear();
                foreach (GridTextColumn column in Columns)
                {
                    grid.Columns.Add(column.Column);
                }
            };
            grid.SelectionChanged += (sender, e) =>
            {
                SelectedItems.Clear();
                foreach (object item in grid.SelectedItems)
                {
                    SelectedItems.Add(item);
                }
                SelectionChanged?.Invoke(this, new GridSelectionChangedEventArgs());
            };
            SelectionController = new GridSelectionController(grid);
            Content = grid;
        }

        public event GridSelectionChangedEventHandler SelectionChanged;

        public ObservableCollection<GridTextColumn> Columns { get; } = new ObservableCollection<GridTextColumn>();

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public GridSelectionController SelectionController { get; }

        public IEnumerable ItemsSource
        {
            get { return grid.ItemsSource; }
            set { grid.ItemsSource = value; }
        }

        public bool AutoGenerateColumns
        {
            get { return grid.AutoGenerateColumns; }
            set { grid.AutoGenerateColumns = value; }
        }

        public bool AllowSorting
        {
            get { return grid.CanUserSortColumns; }
            set { grid.CanUserSortColumns = value; }
        }

        /// <summary>
        /// Kept only: the stand-in has no filter row.
        /// </summary>
        public bool AllowFiltering { get; set; }

        public DataGridLengthUnitType ColumnSizer
        {
            get { return grid.ColumnWidth.UnitType; }
            set { grid.ColumnWidth = new DataGridLength(1, value); }
        }

        public DataGridSelectionMode SelectionMode
        {
            get { return grid.SelectionMode; }
            set { grid.SelectionMode = value; }
        }
    }

    public class GridSelectionController
    {
        private readonly DataGrid grid;

        internal GridSelectionController(DataGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>
        /// Empties the selection, which raises SelectionChanged where rows were selected.
        /// </summary>
        public void ClearSelections(bool exceptCurrentRow)
        {
            grid.UnselectAll();
        }
    }

    /// <summary>
    /// A column whose header is HeaderText and whose cell is the row's property named MappingName.
    /// </summary>
    public class GridTextColumn
    {
        internal readonly DataGridTextColumn Column = new DataGridTextColumn();

        public string MappingName
        {
            get { return ((Binding)Column.Binding)?.Path.Path; }
            set { Column.Binding = new Binding(value); }
        }

        public string HeaderText
        {
            get { return (string)Column.Header; }
            set { Column.Header = value; }
        }

        public bool IsHidden
        {
            get { return Column.Visibility != Visibility.Visible; }
            set { Column.Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }
    }
}

namespace Syncfusion.Licensing
{
    /// <summary>
    /// Syncfusion's licence validation is not rebuilt: the key is taken and nothing more is done.
    /// </summary>
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
