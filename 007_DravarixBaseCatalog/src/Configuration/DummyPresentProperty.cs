/*
 * Implements IPresentProperty with fixed outcomes: Require and Forbid both report the
 * constructor's flag whatever the states, adding or removing its state does nothing, and identity
 * rests on a Guid drawn per instance.
 */
using System;

namespace Dravarix.Base.Catalog.Configuration
{
    public class DummyPresentProperty : IPresentProperty
    {
        public Guid Id { get; } = Guid.NewGuid();

        public DummyPresentProperty(bool fulfilled)
        {
            // For true, Result is "Fulfilled" and Caption becomes "Fulfilled Dummy Present
            // Property".
            Result = fulfilled ? "Fulfilled" : "Unfulfilled";
            Caption = Result + " Dummy Present Property";
            Group = null;

            Present = new PresentState("Dummy State", this);
            Require = fulfilled ? new FulfilledDummyRequirement() : new UnfulfilledDummyRequirement();
            // Takes the same branch as Require, so Forbid answers exactly as Require does.
            Forbid = fulfilled ? new FulfilledDummyRequirement() : new UnfulfilledDummyRequirement();
        }

        private string Result { get; }

        public string Caption { get; }
        public IPropertyGroup Group { get; }
        public IPresentState Present { get; }
        public IRequirement Require { get; }
        public IRequirement Forbid { get; }

        public void AddStateTo(StateSet state)
        {
        }

        public void RemoveStateFrom(StateSet state)
        {
        }

        /// <summary>
        /// Compares Ids only, so any IProperty sharing this Id is equal; a null other yields false.
        /// </summary>
        public bool Equals(IProperty other)
        {
            return Id.Equals(other?.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!(obj is IProperty property))
            {
                return false;
            }

            return Equals(property);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
