/*
 * Resets the selection of a support information group so that exactly the items marked as basic
 * are selected and all others are deselected.
 */
using torneTec.SupportManager.Interfaces;

namespace torneTec.SupportManager.Misc
{
    internal static class ExtensionMethods
    {
        internal static void SelectBasicInformation(this ISupportInformationGroup value)
        {
            foreach (var category in value.Categories)
            {
                foreach (var item in category.SupportInformations)
                {
                    item.IsSelected = item.IsBasicInformation;
                }
            }
        }
    }
}
