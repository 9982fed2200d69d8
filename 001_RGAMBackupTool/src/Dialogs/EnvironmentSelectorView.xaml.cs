namespace RGAMBackupTool.Dialogs
{
    using System.Diagnostics.CodeAnalysis;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for EnvironmentSelectorView.xaml
    /// </summary>
    public partial class EnvironmentSelectorView : QiaViewBase, IEnvironmentSelectorView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentSelectorView"/> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage(
            "It does not make sense to cover the view creation via unit tests since it is without any business logic.",
            ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public EnvironmentSelectorView()
        {
            // This call loads the XAML, whose ItemsControl binds to StandardEnvironmentsGroup on
            // the data context.
            this.InitializeComponent();
        }
    }
}
