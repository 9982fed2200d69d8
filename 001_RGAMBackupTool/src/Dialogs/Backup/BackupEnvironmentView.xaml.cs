/*
 * Keeps the page's two password boxes and the backup task details in step, because the boxes
 * cannot be bound. When a backup view model becomes the data context, the view hooks its four
 * password events and fills both boxes from the task details. After that, each edit in a box is
 * copied into the task details, and the view model clears or refills a box by raising the matching
 * event.
 */
namespace RGAMBackupTool.Dialogs.Backup
{
    using System.Windows;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for BackupEnvironmentView.xaml. Password boxes cannot be bound, so the view
    /// copies their passwords into the task details and answers the view model's password events.
    /// </summary>
    public partial class BackupEnvironmentView : QiaViewBase, IBackupEnvironmentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupEnvironmentView"/> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the view creation via unit tests since it is without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public BackupEnvironmentView()
        {
            this.InitializeComponent();
            // The password events belong to the view model, which is not there at construction, so
            // the wiring waits for the data context to change.
            this.DataContextChanged += this.OnDataContextChanged;
        }

        private IBackupEnvironmentViewModel ViewModel
        {
            get { return this.DataContext as IBackupEnvironmentViewModel; }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = this.ViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Each handler captures this view model and reads its task details when the event
            // fires; a null password is shown as an empty box.
            viewModel.ClearPasswordField += (s, a) => this.dbPasswordBox.Clear();
            viewModel.UpdatePasswordField += (s, a) => this.dbPasswordBox.Password = viewModel.TaskDetails.DBPassword ?? string.Empty;
            viewModel.ClearNetworkPasswordField += (s, a) => this.networkPasswordBox.Clear();
            viewModel.UpdateNetworkPasswordField += (s, a) => this.networkPasswordBox.Password = viewModel.TaskDetails.BackupLocationPassword ?? string.Empty;
            this.dbPasswordBox.Password = viewModel.TaskDetails.DBPassword ?? string.Empty;
            this.networkPasswordBox.Password = viewModel.TaskDetails.BackupLocationPassword ?? string.Empty;
        }

        private void OnDBPasswordChanged(object sender, RoutedEventArgs e)
        {
            // When the box already holds the task's password, as right after a refill from the
            // task details, nothing is written back.
            if (this.ViewModel != null && this.ViewModel.TaskDetails.DBPassword != this.dbPasswordBox.Password)
            {
                this.ViewModel.TaskDetails.DBPassword = this.dbPasswordBox.Password;
            }
        }

        private void OnNetworkPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null && this.ViewModel.TaskDetails.BackupLocationPassword != this.networkPasswordBox.Password)
            {
                this.ViewModel.TaskDetails.BackupLocationPassword = this.networkPasswordBox.Password;
            }
        }
    }
}
