// Stand-in for Xceed's data grid (Xceed.Wpf.DataGrid): WPF's own data grid, and the licenser that
// holds the key the program sets.
namespace Xceed.Wpf.DataGrid
{
    using System.Windows.Controls;

    public class DataGridControl : DataGrid
    {
    }

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}
