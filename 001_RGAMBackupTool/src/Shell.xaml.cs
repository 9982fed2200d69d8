namespace RGAMBackupTool
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using Unity;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// The shell that will be populated by the regions of the Prism framework
    /// </summary>
    /// <example>
    /// This sample shows the instantiation of the shell component.
    /// <code>
    /// var shell = new Shell();
    /// </code>
    /// </example>
    /// <seealso cref=" Qiagen.ApplicationFramework.Presentation.MVVM.IShell"/>
    /// <seealso cref="System.Windows.Window"/>
    public partial class Shell : Window, IShell
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Shell"/> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the shell creation via unit tests since it is only the starting point of the application without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public Shell()
        {
            // The initialization step runs before InitializeComponent so that it has already
            // happened before the XAML layout is loaded and the framework starts filling the empty
            // layout root grid with its views.
            UnityExtensionSample.RunOnceOnApplicationCreation();
            // Loads Shell.xaml, which only declares the layoutRoot grid; every visible view is
            // added later by the framework.
            this.InitializeComponent();
        }
    }
}
