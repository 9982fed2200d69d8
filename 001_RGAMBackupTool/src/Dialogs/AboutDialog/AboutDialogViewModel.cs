namespace RGAMBackupTool.Dialogs.AboutDialog
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using Unity;
    using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
    using Qiagen.ApplicationFramework.Internationalization;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Concrete view model implementation for the AboutDialogViewModel.
    /// </summary>
    public class AboutDialogViewModel : ModalDialogViewModelBase, IAboutDialogViewModel
    {
        /// <summary>
        /// Stores Record the URI for application name icon
        /// </summary>
        private static readonly Uri UserManualIconPath = new Uri("/RGAMBackupTool;component/Themes/Shared/Images/Icons/UserManual.png", UriKind.Relative);

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutDialogViewModel" /> class.
        /// </summary>
        /// <param name="container">The unity container.</param>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="componentDispatcher">The component dispatcher.</param>
        public AboutDialogViewModel(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container, dispatcher, componentDispatcher)
        {
            // DisplayName holds a resource key, not the shown text. The framework is left to look
            // up the translated title.
            this.DisplayName = "Dialog_AboutHead";
        }

        #region Overrides of ModalDialogViewModelBase

        /// <summary>
        /// Called when the close command is executed. / if the dialog is closed. 
        /// </summary>
        /// <param name="result">The dialog result.</param>
        protected override void OnCloseCommandExecute(MessageBoxResult result)
        {
            // Every result closes the dialog the same way, so OK, Cancel and the window close
            // button all act alike.
            this.Close();
        }

        /// <summary>
        /// Called in order to determine if the close command can execute. 
        /// </summary>
        /// <param name="result">The dialog result.</param>
        /// <returns>True if the command can execute, otherwise false.</returns>
        protected override bool OnCloseCommandCanExecute(MessageBoxResult result)
        {
            // Closing is always allowed, since the dialog holds no state that needs checking
            // first.
            return true;
        }

        #endregion

        #region Overrides of WindowViewModelBase

        /// <summary>
        /// This is a hook that gets called within the Activate call. Derived
        /// classes can override this to make custom changes when the view becomes
        /// visible. Overrides should call the base first.
        /// </summary>
        protected override void OnActivate()
        {
            // The base call is kept first, as the hook contract above requires for any added
            // activation logic.
            base.OnActivate();
        }

        #endregion

        #region Public Properties
        
        /// <summary>
        /// Gets the URI for application name icon
        /// </summary>
        public static Uri ApplicationNameIcon
        {
            // Static, so every dialog instance shares the same URI object.
            get { return UserManualIconPath; }
        }

        /// <summary>
        /// Gets the version which should be displayed.
        /// </summary>
        /// <value>
        /// The displayed version.
        /// </value>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "RB: Currently implementation is pending and will be covered in future tasks.")]
        public string DisplayedVersion
        {
            get 
            {
                // The version text is fixed and does not come from the assembly version.
                return "1.0.0.0";
            }
        }

        /// <summary>
        /// Gets the information which should be displayed under version.
        /// </summary>
        /// <value>
        /// The additional information.
        /// </value>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "RB: Currently implementation is pending and will be covered in future tasks.")]
        public string AdditionalInformation
        {
            get
            {
                // The same fixed version string fills the placeholder in the translated label.
                string param = "1.0.0.0";
                // The installed UI culture is used, not the current thread culture, so the format
                // follows the operating system language.
                return StringFormatter.Format(CultureInfo.InstalledUICulture, Resources.Labels.AboutDialog_AdditionalInformation_lbl, param);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Shows this AboutDialog as a modal dialog.
        /// </summary>
        public void Show()
        {
            // ShowModal blocks until the dialog is closed.
            this.ShowModal();
        }

        #endregion
    }
}
