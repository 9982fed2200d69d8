using System.Diagnostics.CodeAnalysis;
using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
using Qiagen.ApplicationFramework.Presentation.Commands;
using Qiagen.ApplicationFramework.Presentation.MVVM;
using RGAMBackupTool.Dialogs.AboutDialog;
using RGAMBackupTool.Resources;
using Unity;

namespace RGAMBackupTool.Dialogs
{
    /// <summary>
    /// Provides the logic to the menu bar which is displayed at the top of the application's main window.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063",
        Justification = "AP: Currently implementation is pending and will be covered in future tasks.")]
    public class MenuBarViewModel : ViewModelBase, IMenuBarViewModel
    {
        #region Fields

        /// <summary>
        /// Backing field for ShowAboutDialog; it is only set by CreateLocalCommands when the view
        /// model is constructed.
        /// </summary>
        QiagenCommand showAboutDialog;

        #endregion

        #region Constructors & Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuBarViewModel"/> class.
        /// </summary>
        /// <param name="container">The Unity container.</param>
        public MenuBarViewModel(IUnityContainer container) :
            base(container)
        {
            DisplayName = Labels.MenuBar_ViewModel_DisplayName_Lbl;

            // The command is created in the constructor so that ShowAboutDialog is already
            // non-null when the view binds to it.
            CreateLocalCommands();
        }

        #endregion

        #region Private methods

        private void CreateLocalCommands()
        {
            ShowAboutDialog = new QiagenCommand(
                   viewModel: this,
                   execute: OnShowAboutDialogCommandExecute,
                   canExecute: OnShowAboutDialogCommandCanExecute);
        }

        /// <summary>
        /// Every execution resolves a new about dialog view model from the container, so each
        /// opening of the dialog starts from fresh state.
        /// </summary>
        private void OnShowAboutDialogCommandExecute(EmptyCommandArgument empty)
        {
            var aboutDialog = Container.Resolve<IAboutDialogViewModel>();
            aboutDialog.Show();
        }

        /// <summary>
        /// The about dialog has no precondition, so the command is always enabled.
        /// </summary>
        private bool OnShowAboutDialogCommandCanExecute(EmptyCommandArgument empty)
        {
            return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="IApplicationCommands"/> implementation.
        /// </summary>
        [QiagenExcludeFromCodeCoverage("Excluded becaus IApplicationCommand from QFW can not be resolved in unit test.",
            ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public IApplicationCommands Commands { get { return Container.Resolve<IApplicationCommands>(); } }

        /// <summary>
        /// Gets or sets the ShowAboutDialog command.
        /// </summary>
        public QiagenCommand ShowAboutDialog { get { return this.showAboutDialog; } set { this.showAboutDialog = value; } }

        #endregion
    }
}
