using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
using Qiagen.ApplicationFramework.Presentation.MVVM;

namespace RGAMBackupTool.Dialogs
{
    /// <summary>
    /// This class realises the application's status bar view.
    /// </summary>
    public partial class StatusBarView : QiaViewBase, IStatusBarView
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusBarView"/> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the view creation via unit tests since it is without any business logic.",
            ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public StatusBarView()
        {
            // Loads the XAML, which holds only an empty layout grid; what the status bar shows
            // comes from its view model.
            this.InitializeComponent();
        }

        #endregion
    }
}
