// Stand-in for Xceed's data grid for WPF (Xceed.Wpf.DataGrid.v4.4), with only the members that the program and
// its Backup History view use. It reads the licence key when a grid is created, but it cannot verify any key,
// so it refuses every key, as a licensed grid with no valid key would: it shows none of the rows bound to it,
// only a text saying that the data grid's licence key is not valid.
namespace Xceed.Wpf.DataGrid
{
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public class DataGridControl : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataGridControl));

        private readonly ColumnCollection columns = new ColumnCollection();

        public DataGridControl()
        {
            // No key can be verified here, so the key that was set is refused and no row is shown.
            Content = Licenser.LicenseKey == null
                ? "The data grid's licence key is not valid: no key was set."
                : "The data grid's licence key is not valid.";
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public bool AutoCreateColumns { get; set; }

        public bool ReadOnly { get; set; }

        public ColumnCollection Columns { get { return columns; } }
    }

    public class ColumnCollection : ObservableCollection<Column>
    {
    }

    public class Column
    {
        public string FieldName { get; set; }

        public object Title { get; set; }

        public DataTemplate CellContentTemplate { get; set; }
    }
}
