/*
 * Keeps the page's database and administrator password boxes in step with the restore task
 * details, because the boxes cannot be bound. Once a restore view model becomes the data context,
 * the view hooks its four password events and seeds both boxes from the task details. Afterwards,
 * every edit in a box is copied into the task details, while the view model empties or refills a
 * box by raising the matching event.
 */
namespace RGAMBackupTool.Dialogs.Restore
{
    using System.Windows;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for RestoreEnvironmentView.xaml. Password boxes cannot be bound, so the view
    /// copies their passwords into the task details and answers the view model's password events.
    /// </summary>
    public partial class RestoreEnvironmentView : QiaViewBase, IRestoreEnvironmentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreEnvironmentView"/> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the view creation via unit tests since it is without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public RestoreEnvironmentView()
        {
            this.InitializeComponent();
            // Wiring waits for the data context because the events belong to the view model, which
            // is absent at construction.
            this.DataContextChanged += this.OnDataContextChanged;
        }

        private IRestoreEnvironmentViewModel ViewModel
        {
            get { return this.DataContext as IRestoreEnvironmentViewModel; }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A data context of any other type, or none, hooks nothing and leaves both boxes as
            // they are.
            var viewModel = this.ViewModel;
            if (viewModel == null)
            {
                return;
            }

            viewModel.ClearDBPasswordField += (s, a) => this.dbPasswordBox.Clear();
            viewModel.UpdateDBPasswordField += (s, a) => this.dbPasswordBox.Password = viewModel.TaskDetails.DBPassword ?? string.Empty;
            viewModel.ClearAdminPasswordField += (s, a) => this.adminPasswordBox.Clear();
            viewModel.UpdateAdminPasswordField += (s, a) => this.adminPasswordBox.Password = viewModel.TaskDetails.AdminPassword ?? string.Empty;
            this.dbPasswordBox.Password = viewModel.TaskDetails.DBPassword ?? string.Empty;
            this.adminPasswordBox.Password = viewModel.TaskDetails.AdminPassword ?? string.Empty;
        }

        private void OnDBPasswordChanged(object sender, RoutedEventArgs e)
        {
            if (this.ViewModel != null && this.ViewModel.TaskDetails.DBPassword != this.dbPasswordBox.Password)
            {
                this.ViewModel.TaskDetails.DBPassword = this.dbPasswordBox.Password;
            }
        }

        private void OnAdminPasswordChanged(object sender, RoutedEventArgs e)
        {
            // An unchanged password, such as one just copied in from the task details, is not
            // written back.
            if (this.ViewModel != null && this.ViewModel.TaskDetails.AdminPassword != this.adminPasswordBox.Password)
            {
                this.ViewModel.TaskDetails.AdminPassword = this.adminPasswordBox.Password;
            }
        }
    }
}
