/*
 * List entry that links a demander property to its owning box and position, and keeps the box's
 * States in step with the entry. SetStateTo adds or removes the property and queues the box's
 * connected collectors. Apply counts the entry only when it is checked and its property is
 * fulfilled by the collected states.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class EntityCheckedListBoxItem
    {
        public EntityCheckedListBoxItem(IDemanderPresentProperty property, EntityCheckedListBox owningBox,
            int index)
        {
            Property = property;
            OwningBox = owningBox;
            Index = index;
        }

        public IDemanderPresentProperty Property { get; }

        EntityCheckedListBox OwningBox { get; }
        int Index { get; }

        public void SetStateTo(bool value)
        {
            if (value)
            {
                OwningBox.States.Add(Property);
            }
            else
            {
                OwningBox.States.Remove(Property);
            }

            FilterStateManager.EnqueueRefreshables(OwningBox.ConnectedCollectors);
        }

        public void Apply() => SetStateTo(OwningBox.CheckedIndices.Contains(Index) && Property.IsFulfilledBy(OwningBox.CollectedStates));

        public override string ToString()
        {
            return Property.ToString();
        }
    }
}
