namespace RGAMBackupTool.Dialogs
{
    using System.Diagnostics.CodeAnalysis;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for MenuBarView.xaml
    /// </summary>
    public partial class MenuBarView : QiaViewBase, IMenuBarView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MenuBarView"/> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage(
            "It does not make sense to cover the view creation via unit tests since it is without any business logic.",
            ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public MenuBarView()
        {
            // This call loads the XAML, which holds an empty layout root.
            this.InitializeComponent();
        }
    }
}
