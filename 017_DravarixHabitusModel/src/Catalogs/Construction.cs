using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Primitives;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Dravarix.Habitus.Model.Catalogs
{
    /// <summary>
    /// A construction is something that can be painted in 3D.
    /// </summary>
    /// <remarks>
    /// To use this class, override <see cref="PaintLocal"/> method.
    /// </remarks>
    public abstract class Construction
    {
        protected Construction() : base()
        {
            // The anchor starts at the origin with the default orientation, so Position and
            // Orientation never read through a null anchor unless a caller assigns null to Anchor.
            this.Anchor =
                new Anchor(
                    new Point3D(0.0, 0.0, 0.0),
                    Orientation.Default);
        }

        /// <summary>
        /// The anchor (position+orientation) of this construction.
        /// </summary>
        public Anchor Anchor { get; set; }

        /// <summary>
        /// Position part of the anchor.
        /// </summary>
        /// <remarks>
        /// This property is actually a <i>derived</i> property: it acceses the <see cref="Anchor"/>.
        /// Use this to get/set the position of the anchor.
        /// </remarks>
        public Point3D Position
        {
            get
            {
                return this.Anchor.Position;
            }
            set
            {
                // A new Anchor is built from the new position and the current orientation rather
                // than changed in place, so the orientation part always survives a position
                // change.
                this.Anchor = new Anchor(value, this.Anchor.Orientation);
            }
        }

        /// <summary>
        /// Orientation part of the anchor.
        /// </summary>
        /// <remarks>
        /// This property is actually a <i>derived</i> property: it acceses the <see cref="Anchor"/>.
        /// Use this to get/set the orientation of the anchor.
        /// </remarks>
        public Orientation Orientation
        {
            get
            {
                return this.Anchor.Orientation;
            }
            set
            {
                // Mirrors the Position setter: only the orientation is swapped, and the current
                // position is carried into the new Anchor.
                this.Anchor = new Anchor(this.Anchor.Position, value);
            }
        }

        /// <summary>
        /// Name of the construction.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Object linked to this construction.
        /// </summary>
        /// <remarks>
        /// Namely, repository has this as <see cref="CatalogItem.LinkedObject"/>.
        /// </remarks>
        public object LinkedObject { get; set; }

        /// <summary>
        /// Paints this construction (and any subconstructions that it may have).
        /// </summary>
        /// <param name="painter"></param>
        public void Paint(IPainter3D painter)
        {
            // Everything painted inside this block uses the frame set by this construction's
            // anchor. Disposing the subpainter closes that frame, so it must wrap both the name
            // assignment and PaintLocal.
            using (var subpainter = painter.BeginGroup(this.Anchor))
            {
                // The name is set on the subpainter, not on the caller's painter, so each nested
                // construction reports its own name only within its own group.
                subpainter.CurrentConstructionName = this.Name;
                this.PaintLocal(subpainter);
            }
        }

        /// <summary>
        /// Paints only the geometrical entities that are directly associated with this construction.
        /// I.e. does not paint subconstructions (in case this construction is a group).
        /// </summary>
        /// <param name="painter"></param>
        protected abstract void PaintLocal(IPainter3D painter);

        /// <summary>
        /// Returns a meaningful string describing this construction.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With no name set, the text falls back to the default object text, which is the type
            // name.
            if (this.Name == null)
                return base.ToString();
            else
                return this.Name;
        }
    }

    /// <summary>
    /// A construction consisting of other constructions.
    /// </summary>
    public class ConstructionGroup : Construction, IList<Construction>
    {
        /// <summary>
        /// Creates an empty group.
        /// </summary>
        public ConstructionGroup() : base()
        {
            // Starts with an empty list, so Count is zero and painting a new group draws nothing.
            this.Members = new List<Construction>();
        }

        /// <summary>
        /// The members of this group.
        /// </summary>
        /// <remarks>
        /// Note the members have their own anchors,
        /// which are relative to the anchor of the group.
        /// </remarks>
        public IList<Construction> Members { get; set; }

        public int Count
        {
            get
            {
                // All list operations go through Members, so assigning a different list to Members
                // replaces the whole content of the group.
                return this.Members.Count;
            }
        }

        /// <summary>
        /// Gets or sets an item of <see cref="Members"/> by index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Construction this[int index]
        {
            get
            {
                return this.Members[index];
            }
            set
            {
                this.Members[index] = value;
            }
        }

        protected override void PaintLocal(IPainter3D painter)
        {
            // Each member paints through its own Paint and opens a nested group with its own
            // anchor. Member anchors therefore compose with the group's anchor rather than being
            // absolute.
            foreach (var construction in this.Members)
                construction.Paint(painter);
        }

        // The rest just wraps the 'Members' property...

        bool ICollection<Construction>.IsReadOnly
        {
            get
            {
                // Read-only status is whatever the current Members list reports.
                return this.Members.IsReadOnly;
            }
        }

        public int IndexOf(Construction item)
        {
            return this.Members.IndexOf(item);
        }

        public void Insert(int index, Construction item)
        {
            this.Members.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this.Members.RemoveAt(index);
        }

        public void Add(Construction item)
        {
            this.Members.Add(item);
        }

        public void Clear()
        {
            this.Members.Clear();
        }

        public bool Contains(Construction item)
        {
            return this.Members.Contains(item);
        }

        public void CopyTo(Construction[] array, int arrayIndex)
        {
            this.Members.CopyTo(array, arrayIndex);
        }

        public bool Remove(Construction item)
        {
            return this.Members.Remove(item);
        }

        /// <summary>
        /// Enumerates however the children are enumerated.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Construction> GetEnumerator()
        {
            return this.Members.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.Members.GetEnumerator();
        }
    }
}
