// Stand-in for Prism (Prism.Modularity.IModule), written for this project because Prism is not
// served by the NuGet registry here.
using Prism.Ioc;

namespace Prism.Modularity
{
    /// <summary>
    /// A module the host shell loads: it registers its types, then initializes itself.
    /// </summary>
    public interface IModule
    {
        void RegisterTypes(IContainerRegistry containerRegistry);

        void OnInitialized(IContainerProvider containerProvider);
    }
}
