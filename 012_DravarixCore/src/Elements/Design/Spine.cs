using Aveva.Core.Database;
using Dravarix.Base.Geometry;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    /// A thin layer around AVEVA SPINE for typesafe development. Prefer this for
    /// new code.
    /// </summary>
    internal class Spine : Element, ISpine
    {
        /// <summary>
        /// Direct instanciation.
        /// </summary>
        /// <param name="dbElement">The dbelement.</param>
        public Spine(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SPINE)
        {
        }

        /// <inheritdoc />
        public IDirection YDirection
        {
            get => DbElement.GetWorldDirection(DbAttributeInstance.YDIR);
            set => DbElement.SetWorldDirection(DbAttributeInstance.YDIR, value);
        }

        /// <inheritdoc />
        public bool IsSingleStraightLine => GetStartEnd(out _, out _);

        /// <inheritdoc />
        public IPointOnSpine Start
        {
            get
            {
                GetStartEnd(out var start, out _);
                return start;
            }
        }

        /// <inheritdoc />
        public IPointOnSpine End
        {
            get
            {
                GetStartEnd(out _, out var end);
                return end;
            }
        }

        /// <inheritdoc />
        public IBoundedLine AsStraightLine => IsSingleStraightLine
            ? Start.Position.AsBoundedLineTo(End.Position)
            : null;

        /// <inheritdoc />
        public IDirection PlaneNormalAtStart
        {
            get => DbElement.GetWorldDirection(DbAttributeInstance.DRNS);
            set => DbElement.SetWorldDirection(DbAttributeInstance.DRNS, value);
        }
        /// <inheritdoc />
        public IDirection PlaneNormalAtEnd
        {
            get => DbElement.GetWorldDirection(DbAttributeInstance.DRNE);
            set => DbElement.SetWorldDirection(DbAttributeInstance.DRNE, value);
        }

        /// <inheritdoc />
        public IPointOnSpine AddLineTo(IPosition position)
        {
            var result = this.CreateAsLastMember<IPointOnSpine>(DbElementTypeInstance.POINSP);
            result.LocalPosition = WorldTransformations.WorldToElement(position, (Owner as Element)?.DbElement);
            return result;
        }

        /// <summary>
        /// Retrieves the start and the end points on the spine. Returns false, if
        /// no such line exists.
        /// </summary>
        /// <param name="start">Will be set to the start of the spine.</param>
        /// <param name="end">Will be set to the end of the spine.</param>
        /// <returns>True, if the spine can be drawn as one strainight line.</returns>
        private bool GetStartEnd(out IPointOnSpine start, out IPointOnSpine end)
        {
            start = null;
            end = null;

            // Start at the beginning of the spine.
            var first = DbElement.FirstMember();

            if (!first.IsValid
                || first.GetElementType() != DbElementTypeInstance.POINSP)
            {
                return false;
            }

            start = AvevaElementFactory.GetOrNull<IPointOnSpine>(first);

            // Move on to the end.
            var last = DbElement.LastMember();

            if (!last.IsValid
                || last.GetElementType() != DbElementTypeInstance.POINSP
                || last == first)
            {
                return false;
            }

            end = AvevaElementFactory.GetOrNull<IPointOnSpine>(last);

            // Make sure no PLINE is between first and last...
            return first.Next() == last;
        }

        /// <inheritdoc/>
        public IPointOnSpine CreatePointOnSpine()
        {
            return this.CreateAsLastMember<IPointOnSpine>(DbElementTypeInstance.POINSP);
        }
    }
}
