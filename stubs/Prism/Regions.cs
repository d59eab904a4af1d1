// Stand-in for Prism (Prism.Regions), written for this project because Prism is not served by
// the NuGet registry here. The region manager only keeps the registrations; it shows nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionManager RegisterViewWithRegion(string regionName, Type viewType);
    }

    /// <summary>
    /// Keeps the view types registered with each region.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        private readonly List<KeyValuePair<string, Type>> views = new List<KeyValuePair<string, Type>>();

        public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            this.views.Add(new KeyValuePair<string, Type>(regionName, viewType));
            return this;
        }

        public IEnumerable<Type> GetViews(string regionName)
        {
            return this.views.Where(v => v.Key == regionName).Select(v => v.Value);
        }
    }
}
