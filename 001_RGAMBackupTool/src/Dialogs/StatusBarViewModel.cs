using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
using RGAMBackupTool.Resources;
using Unity;
using Qiagen.ApplicationFramework.Presentation.MVVM;
using Qiagen.ApplicationFramework.Internationalization;

namespace RGAMBackupTool.Dialogs
{
    /// <summary>
    /// Provides the logic to the status bar which is displayed at the bottom of the application's main window 
    /// and displays the current date and time.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063",
        Justification = "AP: Currently implementation is pending and will be covered in future tasks.")]
    public class StatusBarViewModel : ViewModelBase, IStatusBarViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusBarViewModel"/> class.        
        /// </summary>                
        /// <param name="container">The Unity container.</param>
        public StatusBarViewModel(IUnityContainer container) :
            base(container)
        {
            // Only the display name is set here; the date is filled in when the view is activated,
            // not when it is constructed.
            DisplayName = Labels.StatusBar_ViewModel_DisplayName_Lbl;
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// Occurs when the view is loaded and ready for display.
        /// </summary>
        protected override void OnActivate()
        {
            // The base activation runs first so that the base class's own activation steps take
            // place before the properties are filled.
            base.OnActivate();

            InitializeProperties();
        }

        #endregion

        #region IStatusBarViewModel Members

        string currentDate;

        /// <summary>
        /// Gets the current date as a formatted string.
        /// </summary>
        /// <value>The current date.</value>
        public string CurrentDate { get { return currentDate; } private set { if (currentDate != value) { currentDate = value; OnPropertyChanged("CurrentDate"); } } }

        #endregion

        #region Private methods

        /// <summary>
        /// The date is captured once per activation and is not refreshed afterwards, so a window
        /// left open past midnight keeps showing the earlier date until it is activated again.
        /// </summary>
        private void InitializeProperties()
        {          
            // The format comes from a resource string and is applied with the current UI culture,
            // so the order and names of date parts follow the user's language setting.
            CurrentDate = StringFormatter.Format(CultureInfo.CurrentUICulture,
                                                 Labels.StatusBar_CurrentDateTimeFormat_Lbl, DateTime.Now);
        }

        #endregion
    }
}
