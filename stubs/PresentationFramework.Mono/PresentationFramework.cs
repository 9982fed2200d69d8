// Stand-in for the WPF type definitions (PresentationFramework) that the program's view models and
// converters name in their signatures: the message box result, the value converter interface, and
// the application class with the start-up method the program's App overrides (the validators ask
// App which Windows version runs). Mono has no WPF; the tests copy this assembly beside them so
// those types load there.
namespace System.Windows
{
    public class Application
    {
        protected virtual void OnStartup(StartupEventArgs e)
        {
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }
}

namespace System.Windows.Data
{
    using System.Globalization;

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
