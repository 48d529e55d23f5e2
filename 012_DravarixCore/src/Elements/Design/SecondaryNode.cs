/*
 * Presents an SNODE database element, whose ZDISTANCE attribute is read and written directly.
 * Position converts the node's local POS attribute into world coordinates relative to its owner.
 * CreateSecondaryJoint appends a new SJOINT as the node's last member.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Elements.Design
{
    /// <summary>
    /// An AVEVA SNODE. Owned by a <see cref="SpineLike"/>.
    /// </summary>
    internal class SecondaryNode : Element, ISecondaryNode
    {
        public SecondaryNode(DbElement dbElement) : base(dbElement, DbElementTypeInstance.SNODE)
        {
        }

        /// <inheritdoc/>
        public IPosition Position
        {
            get
            {
                // The owner's database element supplies the frame for the local-to-world
                // transformation.
                var owner = DbElement.GetElement(Owner.RefNo);
                return WorldTransformations.OwnerToWorld(DbElement.GetPosition(DbAttributeInstance.POS).ToIPosition(), owner);
            }
        }


        public double ZDistance
        {
            get => DbElement.GetDouble(DbAttributeInstance.ZDIS);
            set => DbElement.SetAttribute(DbAttributeInstance.ZDIS, value); 
        }

        /// <inheritdoc/>
        public ISecondaryJointLike CreateSecondaryJoint()
        {
            return this.CreateAsLastMember<ISecondaryJointLike>(DbElementTypeInstance.SJOINT);
        }
    }
}
