// Stand-in for the framework's MVVM base (Qiagen.ApplicationFramework.Presentation.MVVM): view models
// that create the view associated with them, bind it and put it in a region or in the shell, and
// that are prepared, activated, deactivated and released.
namespace Qiagen.ApplicationFramework.Presentation.MVVM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using Microsoft.Practices.Composite.Regions;
    using Qiagen.ApplicationFramework.Foundation.Model;
    using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
    using Qiagen.ApplicationFramework.Presentation.Commands;
    using Unity;

    /// <summary>The main window of the program.</summary>
    public interface IShell
    {
    }

    public interface IViewModel : INotifyPropertyChanged, IDisposable
    {
        string DisplayName { get; }

        void Prepare(IRegionManager regionManager, string regionName);

        void Prepare(IRegionManager regionManager, string regionName, bool showInRegion);

        void Activate();
    }

    public abstract class ViewModelBase : ObjectModelBase, IViewModel
    {
        private string displayName;
        private bool isActive;
        private IRegion region;
        private object view;

        protected ViewModelBase(IUnityContainer container)
        {
            this.Container = container;
        }

        public IUnityContainer Container { get; private set; }

        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            protected set
            {
                this.displayName = value;
                this.OnPropertyChanged("DisplayName");
            }
        }

        public bool IsActive
        {
            get { return this.isActive; }
        }

        /// <summary>Shows the view of this view model in the region of the given name.</summary>
        public void Prepare(IRegionManager regionManager, string regionName)
        {
            this.Prepare(regionManager, regionName, true);
        }

        /// <summary>
        /// Calls OnPrepare, then creates the view associated with this view model, binds it to this
        /// view model and shows it in the region of the given name, or, when showInRegion is false,
        /// in the shell, whose title the name then becomes. A view model with no associated view
        /// shows nothing.
        /// </summary>
        public void Prepare(IRegionManager regionManager, string regionName, bool showInRegion)
        {
            this.OnPrepare();
            if (!ViewPlacement.AssociatedViewTypes.ContainsKey(this.GetType()))
            {
                return;
            }

            this.view = ViewPlacement.CreateView(this.Container, this);
            if (showInRegion)
            {
                this.region = regionManager[regionName];
                this.region.Add(this.view);
            }
            else
            {
                ViewPlacement.ShowInShell(this.Container, this.view, regionName);
            }
        }

        public void Activate()
        {
            if (!this.isActive)
            {
                this.isActive = true;
                this.OnActivate();
            }
        }

        public void Deactivate()
        {
            if (this.isActive)
            {
                this.isActive = false;
                this.OnDeactivate();
            }
        }

        /// <summary>Deactivates, releases and takes the view out of its region.</summary>
        public void Dispose()
        {
            this.Deactivate();
            this.OnRelease();
            if (this.region != null)
            {
                this.region.Remove(this.view);
                this.region = null;
            }

            GC.SuppressFinalize(this);
        }

        protected virtual void OnPrepare()
        {
        }

        protected virtual void OnActivate()
        {
        }

        protected virtual void OnDeactivate()
        {
        }

        protected virtual void OnRelease()
        {
        }

        /// <summary>Derived classes raise CanExecuteChanged of their commands here.</summary>
        protected virtual void ReevaluateCommandsCanExecute()
        {
        }

        /// <summary>Whether the view model's own validation results count.</summary>
        protected virtual bool IsValidationActive()
        {
            return false;
        }
    }

    /// <summary>A view model shown in a modal window of its own.</summary>
    public abstract class ModalDialogViewModelBase : ViewModelBase
    {
        /// <summary>The stand-in's string table: the window titles of the resource keys that dialogs give as DisplayName.</summary>
        private static readonly Dictionary<string, string> Titles = new Dictionary<string, string> { { "Dialog_AboutHead", "About" } };

        private object window;

        protected ModalDialogViewModelBase(IUnityContainer container, IDispatcher dispatcher, IComponentDispatcher componentDispatcher)
            : base(container)
        {
            this.CloseCommand = new QiagenCommand(this, a => this.OnCloseCommandExecute(MessageBoxResult.OK), a => this.OnCloseCommandCanExecute(MessageBoxResult.OK));
        }

        /// <summary>Closes the dialog with OK.</summary>
        public QiagenCommand CloseCommand { get; private set; }

        /// <summary>The window title: the text of the DisplayName key, or the DisplayName itself when the table has no entry.</summary>
        public string Title
        {
            get
            {
                string title;
                return this.DisplayName != null && Titles.TryGetValue(this.DisplayName, out title) ? title : this.DisplayName;
            }
        }

        /// <summary>Shows the associated view in a modal window over the main window until it is closed.</summary>
        public void ShowModal()
        {
            var dialog = new Window
            {
                Title = this.Title,
                Content = ViewPlacement.CreateView(this.Container, this),
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current.MainWindow
            };
            this.window = dialog;
            this.Activate();
            dialog.ShowDialog();
            this.Deactivate();
        }

        public void Close()
        {
            if (this.window != null)
            {
                ((Window)this.window).Close();
                this.window = null;
            }
        }

        protected abstract void OnCloseCommandExecute(MessageBoxResult result);

        protected abstract bool OnCloseCommandCanExecute(MessageBoxResult result);
    }
}
