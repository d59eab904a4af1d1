/*
 * Prism module that registers the SupportManager class as a singleton and, on initialization, sets
 * up SupportWizardView for navigation, binds it to SupportWizardViewModel and places it in the
 * InstallationManager.MainView region. Both steps log their start and end.
 */
using torneTec.SessionManager;
using torneTec.SupportManager.ViewModels;
using torneTec.SupportManager.Views;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Mvvm;
using Prism.Regions;

namespace torneTec.SupportManager.Modules
{
    public class SupportManagerModule : IModule
    {
        public SupportManagerModule()
        {
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            SessionManagerLogging.WriteInfoLogEntry(GetType(), "Start.", "RegisterTypes");

            containerRegistry.RegisterSingleton(typeof(torneTec.SupportManager.SupportManager));

            SessionManagerLogging.WriteInfoLogEntry(GetType(), "End.", "RegisterTypes");
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            SessionManagerLogging.WriteInfoLogEntry(GetType(), "Start.", "OnInitialized");

            // The region manager comes from ContainerLocator.Current, not from the
            // containerProvider argument; if it resolves to null, the view is neither registered
            // nor shown.
            var regionManager = ContainerLocator.Current.Resolve<IRegionManager>();

            if (regionManager != null)
            {
                // Navigation registrations
                ContainerLocator.Current.RegisterForNavigation<SupportWizardView>("SupportWizardView");

                // Register all views with ViewModelLocator (MVVM)
                ViewModelLocationProvider.Register(typeof(SupportWizardView).ToString(), typeof(SupportWizardViewModel));

                regionManager.RegisterViewWithRegion("InstallationManager.MainView", typeof(SupportWizardView));
            }

            SessionManagerLogging.WriteInfoLogEntry(GetType(), "End.", "OnInitialized");
        }
    }
}
