/*
 * Code-behind for a WPF view that derives from QiaViewBase and implements
 * IBackupHistoryEnvironmentView; its only logic is the constructor, which loads the XAML markup.
 */
namespace RGAMBackupTool.Dialogs.BackupHistory
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// Interaction logic for BackupHistoryEnvironmentView.xaml
    /// </summary>
    public partial class BackupHistoryEnvironmentView : QiaViewBase, IBackupHistoryEnvironmentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupHistoryEnvironmentView" /> class.
        /// </summary>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the view creation via unit tests since it is without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public BackupHistoryEnvironmentView()
        {
            // Builds the element tree from the companion XAML; controls declared there stay null
            // until this runs, so it must come before any code that uses them.
            InitializeComponent();
        }
    }
}
