/*
 * Contract for a view model that activates environments, raises property-change notifications and
 * must be disposed by its owner.
 */
using System;
using System.ComponentModel;
using Qiagen.ApplicationFramework.Presentation.MVVM;
using RGAMBackupTool.ObjectModel;
using Qiagen.ApplicationFramework.Foundation.Utility.Collections;

namespace RGAMBackupTool.Dialogs
{
    public interface IEnvironmentSelectorViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Selects the environment to activate by its string key.
        /// </summary>
        void ActivateEnvironmentByKey(string environmentKey);
    }
}
