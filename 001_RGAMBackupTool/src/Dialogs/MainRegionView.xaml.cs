namespace RGAMBackupTool.Dialogs
{
    using System.Diagnostics.CodeAnalysis;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for MainRegionView.xaml
    /// </summary>
    public partial class MainRegionView : QiaViewBase, IMainRegionView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainRegionView"/> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage(
            "It does not make sense to cover the view creation via unit tests since it is without any business logic.",
            ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public MainRegionView()
        {
            // This call loads the XAML, which declares MenuBarRegion, StatusBarRegion and
            // MainEnvironmentSelectorRegion. These regions must exist before MainRegionViewModel
            // prepares views into them.
            this.InitializeComponent();
        }
    }
}
