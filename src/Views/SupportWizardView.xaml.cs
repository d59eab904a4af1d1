using System.Windows;
using System.Windows.Controls;
using torneTec.SupportManager.Interfaces;
using torneTec.SupportManager.ViewModels;

namespace torneTec.SupportManager.Views
{
    /// <summary>
    /// The support wizard; its view model is wired by Prism's ViewModelLocator.
    /// </summary>
    public partial class SupportWizardView : UserControl
    {
        public SupportWizardView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A tree view's selected item can't be bound, so the chosen item is handed on here.
        /// </summary>
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ((SupportWizardViewModel)this.DataContext).SelectedInformation = e.NewValue as ISupportInformationWrapper;
        }
    }
}
