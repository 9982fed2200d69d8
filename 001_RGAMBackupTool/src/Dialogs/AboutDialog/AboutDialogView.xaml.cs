namespace RGAMBackupTool.Dialogs.AboutDialog
{
    using System.CodeDom.Compiler;
    using System.Windows;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for AboutDialogView.xaml
    /// </summary>
    public partial class AboutDialogView : QiaViewBase, IAboutDialogView
    {
        /// <summary> 
        /// Initializes a new instance of the <see cref="AboutDialogView" /> class. 
        /// </summary>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the view creation via unit tests since it is without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public AboutDialogView()
        {
            // The view has no code-behind logic. Its layout and bindings come from the XAML, and
            // its data comes from the view model the framework attaches.
            InitializeComponent();
        }
    }
}
