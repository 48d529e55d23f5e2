/*
 * Wraps one member of a hanger's routed sequence. It narrows the inherited owner and neighbour
 * accessors to hanger types and exposes the leave rod spec (LSRO). It also finds the TUBING
 * element that follows it, returned as a rod.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.PPoint;

namespace Dravarix.Core.Elements.Helper
{
    internal class HangerMember : RoutedElement, IHangerMember
    {
        public HangerMember(DbElement element)
            : this(element, element.GetElementType())
        {
        }

        protected HangerMember(DbElement element, DbElementType expectedType)
            : base(element, expectedType)
        {
        }

        #region Attribute Getters
        /// <summary>
        /// Casts, so a non-null owner that is not a hanger throws.
        /// </summary>
        public new IHanger Owner => (IHanger)base.Owner;

        /// <summary>
        /// Uses `as`, so a neighbour that is not a hanger member reads as null, the same as having
        /// no neighbour.
        /// </summary>
        public new IHangerMember PreviousOrNull => base.PreviousOrNull as IHangerMember;

        public new IHangerMember NextOrNull => base.NextOrNull as IHangerMember;

        public virtual ICatSpec LeaveRodCatSpec
        {
            get => DbElement.GetElement<ICatSpec>(DbAttributeInstance.LSRO);
            set => DbElement.SetAttribute(DbAttributeInstance.LSRO, value);
        }
        #endregion

        public IRod GetNextRodOrNull()
        {
            DbElement element = DbElement.Next(DbElementTypeInstance.TUBING);
            // The type check ensures that whatever `Next` returns is accepted only when it really
            // is TUBING.
            if (element.GetElementType() == DbElementTypeInstance.TUBING)
                return AvevaElementFactory.GetOrNull<IRod>(element);

            return null;
        }
        
        /// <summary>
        /// Throwing variant for callers that require a rod. The message includes this member's
        /// string form.
        /// </summary>
        public IRod GetNextRod() => GetNextRodOrNull() ?? throw new System.InvalidOperationException($"No rod found for {this}");
    }
}
