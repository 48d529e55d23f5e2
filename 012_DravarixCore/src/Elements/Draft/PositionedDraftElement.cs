/*
 * Base for drafting elements placed by an angle and a 2D position. Where the position lives
 * depends on the current era. For Aveva11To13, the draft point is found through the PTRF reference
 * and position writes run a command with this element current. Otherwise, the first direct
 * draft-point member is used and its shared position is set directly.
 */
using Dravarix.Core.PmlNet;
using System;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Draft
{
    internal class PositionedDraftElement : Element, IPositionedDraftElement
    {
        internal PositionedDraftElement(DbElement dbElement, DbElementType expectedType) 
            :base(dbElement,expectedType) { }

        internal IDraftPoint Point
        {
            get
            {
                if (PmlNet.CurrentAveva.Era == AvevaEra.Aveva11To13) 
                {
                    return DbElement.GetElement<IDraftPoint>(DbAttributeInstance.PTRF);
                }
                else
                {
                    // First() throws if the element has no direct draft-point member.
                    return  this.GetDirectMembersWithType<IDraftPoint>().First();
                }
            }
        }

        public double Angle
        {
            get => DbElement.GetDouble(DbAttributeInstance.ADEG);
            // The angle is reduced modulo 360 before it is stored, so 370 becomes 10. C# % keeps
            // the sign, so -30 stays -30 and -370 becomes -10.
            set => DbElement.SetAttribute(DbAttributeInstance.ADEG, value % 360);
        }

        public IXYPosition Position
        {
            // Reads go through Point in both eras, even though Aveva11To13 writes go through a
            // command.
            get => Point.SharedPosition;
            set 
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                if (PmlNet.CurrentAveva.Era == AvevaEra.Aveva11To13) 
                {
                    CurrentElement.WithInternalCurrentElement(this,$"at x {value.X.FormatAsNumber()} y {value.Y.FormatAsNumber()}");                    
                }
                else
                {
                    Point.SharedPosition = value;
                }
            } 
        }
    }
}
