/*
 * Builds a two-level selection tree: a category holds wrappers and a group holds categories. Both
 * share one base that derives a three-state IsSelected from its children. That state is never
 * stored. Every read compares the children's current states. Every IsSelected change of a child is
 * raised again as the parent's own change, so a change at the bottom travels up to the group and
 * bound views re-read each level.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using torneTec.SupportManager.Interfaces;

namespace torneTec.SupportManager
{
    /// <summary>
    /// A selectable collection: selected when all its items are, not selected when none is, null
    /// when mixed; selecting it selects all its items.
    /// </summary>
    internal abstract class SupportInformationSelection<T> : ISelectable where T : ISelectable
    {
        protected SupportInformationSelection(string displayName, IEnumerable<T> items)
        {
            this.DisplayName = displayName;
            // The items are copied into a list once, so later changes to the passed sequence are
            // not seen.
            this.Items = items.ToList();
            foreach (var item in this.Items)
            {
                item.PropertyChanged += (sender, e) =>
                {
                    // Only IsSelected changes are forwarded, and other property names are ignored.
                    if (e.PropertyName == nameof(this.IsSelected))
                    {
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsSelected)));
                    }
                };
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName { get; private set; }

        public bool? IsSelected
        {
            get
            {
                // E.g. items true, true give one distinct state, so true. Items true, false give
                // two, so null. With no items the list is empty and the result is null.
                var states = this.Items.Select(i => i.IsSelected).Distinct().ToList();
                return states.Count == 1 ? states[0] : null;
            }

            set
            {
                // Setting null, the mixed state, changes no child.
                if (value.HasValue)
                {
                    foreach (var item in this.Items)
                    {
                        // Each child that really changes raises its own notification, which
                        // reaches this object through the constructor's handler.
                        item.IsSelected = value;
                    }
                }
            }
        }

        protected List<T> Items { get; private set; }
    }

    internal class SupportInformationCategory : SupportInformationSelection<ISupportInformationWrapper>, ISupportInformationCategory
    {
        internal SupportInformationCategory(string displayName, IEnumerable<ISupportInformationWrapper> supportInformations)
            : base(displayName, supportInformations)
        {
        }

        public IEnumerable<ISupportInformationWrapper> SupportInformations
        {
            get { return this.Items; }
        }
    }

    internal class SupportInformationGroup : SupportInformationSelection<ISupportInformationCategory>, ISupportInformationGroup
    {
        internal SupportInformationGroup(string displayName, IEnumerable<ISupportInformationCategory> categories)
            : base(displayName, categories)
        {
        }

        public IEnumerable<ISupportInformationCategory> Categories
        {
            get { return this.Items; }
        }
    }
}
