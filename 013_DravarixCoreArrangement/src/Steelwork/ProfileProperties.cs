/*
 * Declares shared profile properties as static getter-only properties, each created once by its
 * initializer. Slot and Hole are side properties captioned by their own names. The four Aveva
 * present properties come in Attached and Owning pairs with identical captions, told apart only by
 * the group each is placed in.
 */
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Catalog.Profile;

namespace Dravarix.Core.Arrangement.Steelwork
{
    public static class ProfileProperties
    {
        public static ProfileSideProperty Slot { get; } = new ProfileSideProperty(nameof(Slot));

        public static ProfileSideProperty Hole { get; } = new ProfileSideProperty(nameof(Hole));
        public static ProfileProperty DoubleSlotProfile { get; } = new ProfileProperty("Double-Slot Profile");

        internal static IPropertyGroup AttachedGroup { get; } = new PropertyGroup("as Attached");
        internal static IPropertyGroup OwningGroup { get; } = new PropertyGroup("as Owning");

        public static IPresentProperty AttachedAvevaSteelProfile { get; } =
            new PresentProperty("Aveva Steel Profile", AttachedGroup);

        public static IPresentProperty AttachedAvevaConcreteProfile { get; } =
            new PresentProperty("Aveva Concrete Profile", AttachedGroup);

        public static IPresentProperty OwningAvevaSteelProfile { get; } =
            new PresentProperty("Aveva Steel Profile", OwningGroup);

        public static IPresentProperty OwningAvevaConcreteProfile { get; } =
            new PresentProperty("Aveva Concrete Profile", OwningGroup);
    }
}
