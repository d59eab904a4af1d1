// Stand-in for Prism (Prism.Mvvm: view model registration and the property change base class),
// written for this project because Prism is not served by the NuGet registry here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prism.Mvvm
{
    /// <summary>
    /// Maps view type names to view model types for ViewModelLocator.
    /// </summary>
    public static class ViewModelLocationProvider
    {
        private static readonly Dictionary<string, Type> viewModelTypes = new Dictionary<string, Type>();

        public static void Register(string viewTypeName, Type viewModelType)
        {
            viewModelTypes[viewTypeName] = viewModelType;
        }

        internal static Type GetViewModelType(string viewTypeName)
        {
            Type viewModelType;
            return viewModelTypes.TryGetValue(viewTypeName, out viewModelType) ? viewModelType : null;
        }
    }

    /// <summary>
    /// Base class for view models that notify bindings of property changes.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the value and raises PropertyChanged if it differs; returns whether it changed.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
