namespace RGAMBackupTool.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Unity;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.Environments;

    /// <summary>
    /// This class contains the logic for the Environment Selector view.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1063:ImplementIDisposableCorrectly", Justification = "JD: Currently implementation is pending and will be covered in future tasks.")]
    public class EnvironmentSelectorViewModel : EnvironmentSelectorViewModelBase, IEnvironmentSelectorViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnvironmentSelectorViewModel"/> class.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        /// <param name="environmentRegistry">
        /// The environment registry.
        /// </param>
        public EnvironmentSelectorViewModel(IUnityContainer container, IEnvironmentRegistry environmentRegistry) :
            base(container, environmentRegistry)
        {
            // DisplayName is a fixed internal name rather than a localized label.
            this.DisplayName = "EnvironmentSelector";
        }

        /// <summary>
        /// Gets the standard environment group.
        /// </summary>
        /// <value>
        /// The standard environments group.
        /// </value>
        [QiagenExcludeFromCodeCoverage(
            "It does not make sense to cover the get-method via unit tests since it is without any business logic.",
            ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        public IEnumerable<IEnvironmentViewModel> StandardEnvironmentsGroup
        {
            get
            {
                // Registered view models are fetched by group and then filtered on GroupName
                // again, so only environments whose GroupName is exactly
                // "StandardEnvironmentsGroup" are shown. The query is lazy, so it is evaluated
                // again each time the binding reads it.
                return
                    this.GetAllRegisteredViewModels("StandardEnvironmentsGroup")
                        .Cast<IEnvironmentViewModel>()
                        .Where(viewModel => viewModel.ApplicationEnvironment.GroupName == "StandardEnvironmentsGroup");
            }
        }

        /// <summary>
        /// Called when the view model collection 'EnvironmentViewModels' has changed.
        /// </summary>
        [QiagenExcludeFromCodeCoverage(
            "No need to cover the property change invoke.",
            ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        protected override void OnEnvironmentViewModelsCollectionChanged()
        {
            // Raising these notifications makes the ItemsControl bound to
            // StandardEnvironmentsGroup query again once environments are added or removed.
            this.OnPropertyChanged("StandardEnvironmentsGroup");
            // The notification for CustomEnvironmentsGroup is raised for any binding to that name,
            // although this class defines no such property.
            this.OnPropertyChanged("CustomEnvironmentsGroup");
        }

        /// <summary>
        /// Activates the environment by key.
        /// </summary>
        /// <param name="environmentId">The environment id.</param>
        void IEnvironmentSelectorViewModel.ActivateEnvironmentByKey(string environmentId)
        {
            // The explicit interface member forwards to the base implementation so that callers
            // holding IEnvironmentSelectorViewModel can select an environment by its id.
            this.ActivateEnvironmentByKey(environmentId);
        }
    }
}
