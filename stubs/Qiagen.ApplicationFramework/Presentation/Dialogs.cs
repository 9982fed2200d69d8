// Stand-in for the framework's dialogs (Qiagen.ApplicationFramework.Presentation.Dialogs): message
// boxes for errors, information and confirmations, a busy window, and the file and folder dialogs.
namespace Qiagen.ApplicationFramework.Presentation.Dialogs
{
    using System.Windows;
    using Qiagen.ApplicationFramework.Internationalization;

    public enum ConfirmationDialogType
    {
        OkCancel
    }

    public interface IErrorDialogViewModel
    {
        void ShowError(QiagenMessageBase message, string title);
    }

    public interface IInformationDialogViewModel
    {
        void ShowInformation(QiagenMessageBase message, string title);
    }

    public interface IConfirmationDialogViewModel
    {
        MessageBoxResult ShowConfirmation(QiagenMessageBase message, string title, ConfirmationDialogType dialogType);
    }

    public class ErrorDialogViewModel : IErrorDialogViewModel
    {
        public void ShowError(QiagenMessageBase message, string title)
        {
            MessageBox.Show(Application.Current.MainWindow, message.Text, title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    public class InformationDialogViewModel : IInformationDialogViewModel
    {
        public void ShowInformation(QiagenMessageBase message, string title)
        {
            MessageBox.Show(Application.Current.MainWindow, message.Text, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }

    public class ConfirmationDialogViewModel : IConfirmationDialogViewModel
    {
        public MessageBoxResult ShowConfirmation(QiagenMessageBase message, string title, ConfirmationDialogType dialogType)
        {
            return MessageBox.Show(Application.Current.MainWindow, message.Text, title, MessageBoxButton.OKCancel, MessageBoxImage.Question);
        }
    }
}

namespace Qiagen.ApplicationFramework.Presentation.Dialogs.Progress
{
    using System.Windows;

    /// <summary>A window that says what is running until it is closed.</summary>
    public interface IBusyDialogViewModel
    {
        void Show(string text);

        void Close();
    }

    public class BusyDialogViewModel : IBusyDialogViewModel
    {
        private object window;

        public void Show(string text)
        {
            this.Close();
            var busyWindow = new Window
            {
                Content = text,
                Padding = new Thickness(24),
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStyle = WindowStyle.ToolWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current.MainWindow
            };
            this.window = busyWindow;
            busyWindow.Show();
        }

        public void Close()
        {
            if (this.window != null)
            {
                ((Window)this.window).Close();
                this.window = null;
            }
        }
    }
}

namespace Qiagen.ApplicationFramework.Presentation.Dialogs.Files
{
    using System.Windows;
    using Microsoft.Win32;

    public interface IOpenFileDialogViewModel
    {
        string SelectedPath { get; }

        /// <summary>Lets the user pick a file with the given extension, starting in the given folder.</summary>
        MessageBoxResult ShowDialog(string title, string extension, string initialDirectory);
    }

    public interface ISaveFileDialogViewModel
    {
        string SelectedPath { get; }

        /// <summary>Lets the user pick a folder, starting in the given folder.</summary>
        MessageBoxResult ShowDialogToSelectDirectoryPath(string title, string initialDirectory);
    }

    public class OpenFileDialogViewModel : IOpenFileDialogViewModel
    {
        public string SelectedPath { get; private set; }

        public MessageBoxResult ShowDialog(string title, string extension, string initialDirectory)
        {
            var dialog = new OpenFileDialog
            {
                Title = title,
                Filter = "*." + extension + "|*." + extension,
                InitialDirectory = initialDirectory
            };
            if (dialog.ShowDialog(Application.Current.MainWindow) != true)
            {
                return MessageBoxResult.Cancel;
            }

            this.SelectedPath = dialog.FileName;
            return MessageBoxResult.OK;
        }
    }

    public class SaveFileDialogViewModel : ISaveFileDialogViewModel
    {
        public string SelectedPath { get; private set; }

        public MessageBoxResult ShowDialogToSelectDirectoryPath(string title, string initialDirectory)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { Description = title, SelectedPath = initialDirectory })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return MessageBoxResult.Cancel;
                }

                this.SelectedPath = dialog.SelectedPath;
                return MessageBoxResult.OK;
            }
        }
    }
}
