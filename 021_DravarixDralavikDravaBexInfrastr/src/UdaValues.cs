/*
 * Collects the load and movement figures of an attachment point or a restraint into one object,
 * reading each one through the shared readers in Udas when it is constructed. The two constructors
 * differ only in where the static load comes from; every other property uses the same reader for
 * both element kinds.
 */
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Dralavik.DravaBex.Infrastructure
{
    internal class UdaValues
    {
        internal double StaticLoad { get; }
        internal double StaticLoadHydro { get; }

        internal double DynamicLoadH { get; }
        internal double DynamicLoadHZ { get; }
        internal double DynamicLoadHS { get; }

        internal double MovementLateral { get; }
        internal double MovementHorizontal { get; }
        internal double MovementVertical { get; }
        internal double MovementPositive { get; }
        internal double MovementNegative { get; }

        /// <summary>
        /// Every value is read once here, and the properties are get-only, so later changes on the
        /// element do not show up in this object.
        /// </summary>
        public UdaValues(IAttachmentPoint atta)
        {
            StaticLoad = Udas.StaticLoad.GetFrom(atta);
            StaticLoadHydro = Udas.StaticHydroLoad.GetFrom(atta);

            // The three dynamic values are entries 0, 1 and 2 of the single :USTDYNLOADS
            // attribute.
            DynamicLoadH = Udas.DynamicLoadH.GetFrom(atta);
            DynamicLoadHZ = Udas.DynamicLoadHZ.GetFrom(atta);
            DynamicLoadHS = Udas.DynamicLoadHS.GetFrom(atta);

            MovementLateral = Udas.MovementLateral.GetFrom(atta);
            MovementHorizontal = Udas.MovementHorizontal.GetFrom(atta);
            MovementVertical = Udas.MovementVertical.GetFrom(atta);
            MovementPositive = Udas.MovementPositive.GetFrom(atta);
            MovementNegative = Udas.MovementNegative.GetFrom(atta);
        }

        public UdaValues(IRestraint restraint)
        {
            // Restraints take their static load from entry 2 of :USTFORCES, while attachment
            // points read :USTSTATLOAD as a whole.
            StaticLoad = Udas.ForcesLast.GetFrom(restraint);
            StaticLoadHydro = Udas.StaticHydroLoad.GetFrom(restraint);

            DynamicLoadH = Udas.DynamicLoadH.GetFrom(restraint);
            DynamicLoadHZ = Udas.DynamicLoadHZ.GetFrom(restraint);
            DynamicLoadHS = Udas.DynamicLoadHS.GetFrom(restraint);

            MovementLateral = Udas.MovementLateral.GetFrom(restraint);
            MovementHorizontal = Udas.MovementHorizontal.GetFrom(restraint);
            MovementVertical = Udas.MovementVertical.GetFrom(restraint);
            MovementPositive = Udas.MovementPositive.GetFrom(restraint);
            MovementNegative = Udas.MovementNegative.GetFrom(restraint);
        }
    }
}
