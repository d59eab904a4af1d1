// Stand-in for Prism (Prism.Mvvm.ViewModelLocator: automatic view model wiring in XAML), written
// for this project because Prism is not served by the NuGet registry here. WPF: runs on Windows.
using System.Windows;
using Prism.Ioc;

namespace Prism.Mvvm
{
    /// <summary>
    /// The AutoWireViewModel attached property: when true, the view model registered for the
    /// view's type is resolved from ContainerLocator.Current and becomes the view's DataContext.
    /// </summary>
    public static class ViewModelLocator
    {
        public static readonly DependencyProperty AutoWireViewModelProperty = DependencyProperty.RegisterAttached(
            "AutoWireViewModel", typeof(bool?), typeof(ViewModelLocator), new PropertyMetadata(null, OnAutoWireViewModelChanged));

        public static bool? GetAutoWireViewModel(DependencyObject obj)
        {
            return (bool?)obj.GetValue(AutoWireViewModelProperty);
        }

        public static void SetAutoWireViewModel(DependencyObject obj, bool? value)
        {
            obj.SetValue(AutoWireViewModelProperty, value);
        }

        private static void OnAutoWireViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = d as FrameworkElement;
            var viewModelType = view == null ? null : ViewModelLocationProvider.GetViewModelType(view.GetType().ToString());
            if ((bool?)e.NewValue == true && viewModelType != null)
            {
                view.DataContext = ContainerLocator.Current.Resolve(viewModelType);
            }
        }
    }
}
