/*
 * Property and state objects that describe conditions on the attached and the owning profile.
 * ProfileState pairs an attached state with an owning state. These states come either from two
 * presence properties or from two range properties evaluated at one value. ProfileProperty and
 * ProfileSideProperty build captioned PresentProperty sets. The side property maps
 * Steelwork.Positioning to top, bottom, first side and second side, so an attached top pairs with
 * the owning profile's side towards the attached one, and an attached bottom pairs with the side
 * facing away from it. RangeProfileSideProperty adds a matching set of angle or distance range
 * properties. The static holders at the end expose shared instances, and ProfileStateProvider
 * evaluates measured dimensions against them.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Profiles {

    /// <summary>
    /// Both constructors read the states once and store them; the object keeps no reference to the
    /// properties it was built from.
    /// </summary>
    public class ProfileState : IProfileState {
        public ProfileState(IPresentProperty attachedProperty, IPresentProperty owningProperty) {
            AttachedState = attachedProperty.Present;
            OwningState = owningProperty.Present;
        }

        /// <summary>
        /// The same value is evaluated against both properties. For example, a width of 80 goes to
        /// GetState on the attached property and on the owning property.
        /// </summary>
        public ProfileState(IRangeProperty attachedProperty, IRangeProperty owningProperty, double value) {
            AttachedState = attachedProperty.GetState(value);
            OwningState = owningProperty.GetState(value);
        }

        public IState AttachedState { get; }
        public IState OwningState { get; }
    }

    /// <summary>
    /// Captions are the given caption plus " for attached" or " for owning", with no property
    /// group. State is built once from these two properties in the constructor.
    /// </summary>
    public class ProfileProperty : IProfileProperty {
        public ProfileProperty(string caption) {
            AsAttached = new PresentProperty(caption + " for attached", null);
            AsOwning = new PresentProperty(caption + " for owning", null);
            State = new ProfileState(AsAttached, AsOwning);
        }

        public IPresentProperty AsAttached { get; }

        public IPresentProperty AsOwning { get; }

        public IProfileState State { get; }

        /// <summary>
        /// Yields the attached property first, then the owning one; the sequence is rebuilt on each
        /// enumeration.
        /// </summary>
        public IEnumerable<IPresentProperty> AsAttachedAndOwning {
            get {
                yield return AsAttached;
                yield return AsOwning;
            }
        }
    }

    /// <summary>
    /// All eight captions derive from one caption. With "Slot", for example, the captions are "Slot
    /// at top of attached" and "Slot towards attached on owning". The four stored states pair the
    /// attached top with the owning side towards the attached profile, the bottom with the side
    /// away from it, and each side with its like-numbered side.
    /// </summary>
    public class ProfileSideProperty {
        public ProfileSideProperty(string caption) {
            OnAttachedAtTop = new PresentProperty(caption + " at top of attached", null);
            OnAttachedAtBottom = new PresentProperty(caption + " at bottom of attached", null);
            OnAttachedAtFirstSide = new PresentProperty(caption + " at first side of attached", null);
            OnAttachedAtSecondSide = new PresentProperty(caption + " at second side of attached", null);
            OnOwningTowardsAttached = new PresentProperty(caption + " towards attached on owning", null);
            OnOwningAwayFromAttached =
                new PresentProperty(caption + " away from attached on owning", null);
            OnOwningAtFirstSide = new PresentProperty(caption + " at first side of owning", null);
            OnOwningAtSecondSide = new PresentProperty(caption + " at second side of owning", null);
            AtTop = new ProfileState(OnAttachedAtTop, OnOwningTowardsAttached);
            AtBottom = new ProfileState(OnAttachedAtBottom, OnOwningAwayFromAttached);
            AtFirstSide = new ProfileState(OnAttachedAtFirstSide, OnOwningAtFirstSide);
            AtSecondSide = new ProfileState(OnAttachedAtSecondSide, OnOwningAtSecondSide);
        }

        public IPresentProperty OnAttachedAtTop { get; }
        public IPresentProperty OnAttachedAtBottom { get; }
        public IPresentProperty OnAttachedAtFirstSide { get; }
        public IPresentProperty OnAttachedAtSecondSide { get; }
        public IPresentProperty OnOwningTowardsAttached { get; }
        public IPresentProperty OnOwningAwayFromAttached { get; }
        public IPresentProperty OnOwningAtFirstSide { get; }
        public IPresentProperty OnOwningAtSecondSide { get; }
        public IProfileState AtTop { get; }
        public IProfileState AtBottom { get; }
        public IProfileState AtFirstSide { get; }
        public IProfileState AtSecondSide { get; }

        /// <summary>
        /// Each Center position maps the same as its plain counterpart, so CenterTop returns the
        /// top property. Any other Positioning value throws ArgumentException.
        /// </summary>
        public IPresentProperty OnAttachedAt(Steelwork.Positioning position) {
            switch (position) {
                case Steelwork.Positioning.Top:
                case Steelwork.Positioning.CenterTop:
                    return OnAttachedAtTop;
                case Steelwork.Positioning.Bottom:
                case Steelwork.Positioning.CenterBottom:
                    return OnAttachedAtBottom;
                case Steelwork.Positioning.FirstSide:
                case Steelwork.Positioning.CenterFirstSide:
                    return OnAttachedAtFirstSide;
                case Steelwork.Positioning.SecondSide:
                case Steelwork.Positioning.CenterSecondSide:
                    return OnAttachedAtSecondSide;
                default:
                    throw new System.ArgumentException($"Invalid position: '{position}'");
            }
        }

        /// <summary>
        /// Uses the same grouping as OnAttachedAt, but on the owning profile Top means the side
        /// towards the attached profile and Bottom means the side away from it.
        /// </summary>
        public IPresentProperty OnOwningAt(Steelwork.Positioning position) {
            switch (position) {
                case Steelwork.Positioning.Top:
                case Steelwork.Positioning.CenterTop:
                    return OnOwningTowardsAttached;
                case Steelwork.Positioning.Bottom:
                case Steelwork.Positioning.CenterBottom:
                    return OnOwningAwayFromAttached;
                case Steelwork.Positioning.FirstSide:
                case Steelwork.Positioning.CenterFirstSide:
                    return OnOwningAtFirstSide;
                case Steelwork.Positioning.SecondSide:
                case Steelwork.Positioning.CenterSecondSide:
                    return OnOwningAtSecondSide;
                default:
                    throw new System.ArgumentException($"Invalid position: '{position}'");
            }
        }

        /// <summary>
        /// Builds a new ProfileState on each call instead of returning AtTop and the other stored
        /// states, though the pairing is the same. An unknown position throws from OnAttachedAt
        /// before the owning side is looked up.
        /// </summary>
        public IProfileState At(Steelwork.Positioning position) {
            var aState = OnAttachedAt(position);
            var oState = OnOwningAt(position);
            return new ProfileState(aState, oState);
        }
    }
    
    /// <summary>
    /// The constructor is private, so instances only come from ForAngle or ForDistance. The base
    /// constructor runs first and creates the presence properties. Each range property then reuses
    /// exactly the same caption, so "Slot at top of attached" names both a presence property and a
    /// range property.
    /// </summary>
    public class RangeProfileSideProperty : ProfileSideProperty {
        private RangeProfileSideProperty(System.Func<string, IRangeProperty> propertyFactoryFunc, string caption) :
            base(caption) {
            ValueOnAttachedAtTop = propertyFactoryFunc.Invoke(caption + " at top of attached");
            ValueOnAttachedAtBottom = propertyFactoryFunc.Invoke(caption + " at bottom of attached");
            ValueOnAttachedAtFirstSide = propertyFactoryFunc.Invoke(caption + " at first side of attached");
            ValueOnAttachedAtSecondSide = propertyFactoryFunc.Invoke(caption + " at second side of attached");
            ValueOnOwningTowardsAttached = propertyFactoryFunc.Invoke(caption + " towards attached on owning");
            ValueOnOwningAwayFromAttached = propertyFactoryFunc.Invoke(caption + " away from attached on owning");
            ValueOnOwningAtFirstSide = propertyFactoryFunc.Invoke(caption + " at first side of owning");
            ValueOnOwningAtSecondSide = propertyFactoryFunc.Invoke(caption + " at second side of owning");
        }

        /// <summary>
        /// The factory lambda receives each derived caption, so every one of the eight range
        /// properties is an AngleRangeProperty here.
        /// </summary>
        public static RangeProfileSideProperty ForAngle(string caption) {
            return new RangeProfileSideProperty(cap => new AngleRangeProperty(cap), caption);
        }

        /// <summary>
        /// Same as ForAngle, but every range property is a DistanceRangeProperty.
        /// </summary>
        public static RangeProfileSideProperty ForDistance(string caption) {
            return new RangeProfileSideProperty(cap => new DistanceRangeProperty(cap), caption);
        }

        public IRangeProperty ValueOnAttachedAtTop { get; }
        public IRangeProperty ValueOnAttachedAtBottom { get; }
        public IRangeProperty ValueOnAttachedAtFirstSide { get; }
        public IRangeProperty ValueOnAttachedAtSecondSide { get; }
        public IRangeProperty ValueOnOwningTowardsAttached { get; }
        public IRangeProperty ValueOnOwningAwayFromAttached { get; }
        public IRangeProperty ValueOnOwningAtFirstSide { get; }
        public IRangeProperty ValueOnOwningAtSecondSide { get; }

        /// <summary>
        /// These four methods pair the range properties exactly as the base class pairs its stored
        /// states, evaluating the one value on both sides.
        /// </summary>
        public IProfileState GetForValueAtTop(double value) {
            return new ProfileState(ValueOnAttachedAtTop, ValueOnOwningTowardsAttached, value);
        }

        public IProfileState GetForValueAtBottom(double value) {
            return new ProfileState(ValueOnAttachedAtBottom, ValueOnOwningAwayFromAttached, value);
        }

        public IProfileState GetForValueAtFirstSide(double value) {
            return new ProfileState(ValueOnAttachedAtFirstSide, ValueOnOwningAtFirstSide, value);
        }

        public IProfileState GetForValueAtSecondSide(double value) {
            return new ProfileState(ValueOnAttachedAtSecondSide, ValueOnOwningAtSecondSide, value);
        }

        /// <summary>
        /// Range counterpart of OnAttachedAt, with the same Center grouping and an
        /// ArgumentException for any other position.
        /// </summary>
        public IRangeProperty ValueOnAttachedAt(Steelwork.Positioning position) {
            switch (position) {
                case Steelwork.Positioning.Top:
                case Steelwork.Positioning.CenterTop:
                    return ValueOnAttachedAtTop;
                case Steelwork.Positioning.Bottom:
                case Steelwork.Positioning.CenterBottom:
                    return ValueOnAttachedAtBottom;
                case Steelwork.Positioning.FirstSide:
                case Steelwork.Positioning.CenterFirstSide:
                    return ValueOnAttachedAtFirstSide;
                case Steelwork.Positioning.SecondSide:
                case Steelwork.Positioning.CenterSecondSide:
                    return ValueOnAttachedAtSecondSide;
                default:
                    throw new System.ArgumentException($"Invalid position: '{position}'");
            }
        }

        /// <summary>
        /// Range counterpart of OnOwningAt: Top maps to the side towards the attached profile and
        /// Bottom to the side away from it.
        /// </summary>
        public IRangeProperty ValueOnOwningAt(Steelwork.Positioning position) {
            switch (position) {
                case Steelwork.Positioning.Top:
                case Steelwork.Positioning.CenterTop:
                    return ValueOnOwningTowardsAttached;
                case Steelwork.Positioning.Bottom:
                case Steelwork.Positioning.CenterBottom:
                    return ValueOnOwningAwayFromAttached;
                case Steelwork.Positioning.FirstSide:
                case Steelwork.Positioning.CenterFirstSide:
                    return ValueOnOwningAtFirstSide;
                case Steelwork.Positioning.SecondSide:
                case Steelwork.Positioning.CenterSecondSide:
                    return ValueOnOwningAtSecondSide;
                default:
                    throw new System.ArgumentException($"Invalid position: '{position}'");
            }
        }
    }

    /// <summary>
    /// Each method evaluates one measured value against two fixed range properties. Width and depth
    /// pair the attached property with its OwningProperties counterpart, while steel thickness and
    /// flange pair it with GapProperties instead.
    /// </summary>
    public static class ProfileStateProvider {
        public static IProfileState GetWidth(double width) {
            return new ProfileState(
                AttachedProperties.Width,
                OwningProperties.Width,
                width);
        }

        public static IProfileState GetDepth(double depth) {
            return new ProfileState(
                AttachedProperties.Depth,
                OwningProperties.Depth,
                depth);
        }

        public static IProfileState GetSteelThickness(double steelThickness) {
            return new ProfileState(
                AttachedProperties.SteelThickness,
                GapProperties.SteelThickness,
                steelThickness);
        }

        public static IProfileState GetFlange(double flangeThickness) {
            return new ProfileState(
                AttachedProperties.ClampingFlange,
                GapProperties.ClampingFlangeThickness,
                flangeThickness);
        }
    }

    public static class ProfileLogger {
        public static void LogAll() {
        }
    }

    /// <summary>
    /// Shared static instances. The three side properties each create eight presence properties on
    /// first use of this class.
    /// </summary>
    public static class ProfileProperties {
        public static ProfileSideProperty Slot { get; } = new ProfileSideProperty("Slot");
        public static ProfileSideProperty Hole { get; } = new ProfileSideProperty("Hole");
        public static ProfileSideProperty Flange { get; } = new ProfileSideProperty("Flange");

        public static ProfileProperty DoubleSlotProfile { get; } =
            new ProfileProperty("Double-Slot Profile");

        /// <summary>
        /// Static initializers run in textual order, so both groups must stay declared above the
        /// presence properties that use them; otherwise those properties would receive a null
        /// group.
        /// </summary>
        internal static IPropertyGroup AttachedGroup { get; } =
            new PropertyGroup("as Attached");

        internal static IPropertyGroup OwningGroup { get; } =
            new PropertyGroup("as Owning");

        /// <summary>
        /// The attached and owning versions share the caption "Norm Steel Profile" and differ only
        /// by group; the same holds for the concrete pair.
        /// </summary>
        public static IPresentProperty AttachedNormSteelProfile { get; } =
            new PresentProperty("Norm Steel Profile", AttachedGroup);

        public static IPresentProperty AttachedNormConcreteProfile { get; } =
            new PresentProperty("Norm Concrete Profile", AttachedGroup);

        public static IPresentProperty OwningNormSteelProfile { get; } =
            new PresentProperty("Norm Steel Profile", OwningGroup);

        public static IPresentProperty OwningNormConcreteProfile { get; } =
            new PresentProperty("Norm Concrete Profile", OwningGroup);

        /// <summary>
        /// Four distance range properties that have no group, unlike the grouped presence
        /// properties above.
        /// </summary>
        public static IRangeProperty AttachedProfileLength { get; } =
            new DistanceRangeProperty("Attached Profile Length");

        public static IRangeProperty OwningProfileLength { get; } =
            new DistanceRangeProperty("Owning Profile Length");

        public static IRangeProperty OwningLengthToStart { get; } =
            new DistanceRangeProperty("Owning Profile Length to Start");

        public static IRangeProperty OwningLengthToEnd { get; } =
            new DistanceRangeProperty("Owning Profile Length to End");
    }
    
    /// <summary>
    /// Static range and presence properties for the attached profile. Width and Depth are also the
    /// attached half of the ProfileStateProvider states.
    /// </summary>
    public static class AttachedProperties {
        public static IRangeProperty Width = new DistanceRangeProperty(
            "Width of Attached (normal side)");

        public static IRangeProperty Depth = new DistanceRangeProperty(
            "Depth of Attached (`side` side)");

        public static IRangeProperty SteelThickness = new DistanceRangeProperty(
            "Thickness of Attached");

        public static IRangeProperty ClampingFlange = new DistanceRangeProperty(
            "Clamping Flange Thickness");

        /// <summary>
        /// Both orientation properties have no group; the ±10° figure appears only in their
        /// captions.
        /// </summary>
        public static IPresentProperty AttachedIsAlmostVertical = new PresentProperty(
            "Attached is almost vertical (±10°)", null);

        public static IPresentProperty AttachedIsAlmostHorizontal = new PresentProperty(
            "Attached is almost horizontal (±10°)", null);

        public static IProxyProperty PlateThicknessForAll { get; } = ProxyProperty.ForDistance(
            "Additional Span");

        /// <summary>
        /// One provider is keyed by Steelwork.RelativePositioning and the other by
        /// Steelwork.Positioning. Both are built as distance providers with different captions.
        /// </summary>
        public static IProxyPropertyProvider<Steelwork.RelativePositioning> PlateThickness { get; } =
            ProxyPropertyProvider<Steelwork.RelativePositioning>.ForDistance(
                "Attached Plate Thickness");

        public static IProxyPropertyProvider<Steelwork.Positioning> PlateThicknessProxy { get; } =
            ProxyPropertyProvider<Steelwork.Positioning>.ForDistance(
                "Proxy for Attached Plate Thickness");
    }
}
