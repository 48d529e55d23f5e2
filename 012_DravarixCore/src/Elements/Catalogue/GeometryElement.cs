/*
 * Base for catalogue geometry primitives. It reads obstruction, centre-line, visibility and
 * drawing level range from the wrapped element, and it includes a value type that tests levels
 * against that range.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue
{
    public struct DrawingLevelRange
    {
        public int Minimum { get; set; }
        public int Maximum{ get; set; }
        public DrawingLevelRange(int min, int max)
        {
            Minimum = min;
            Maximum = max;
        }
        
        public bool Contains(int level)
        {
            // Both bounds are inclusive: with a range of 2 to 5, levels 2 and 5 match and 6 does
            // not.
            return Minimum <= level && level <= Maximum;
        }
    }
    internal abstract class GeometryElement : Element, IGeometryElement
    {
        public GeometryElement(DbElement dbElement, DbElementType expectedType) : base(dbElement, expectedType)
        {
            
        }
        
        public Obstruction Obstruction => (Obstruction)DbElement.GetInteger(DbAttributeInstance.OBST);
        
        public bool CenterLineFlag => DbElement.GetBool(DbAttributeInstance.CLFL);

        public bool Visible => DbElement.GetBool(DbAttributeInstance.TUFL);

        
        public DrawingLevelRange Level
        {
            get
            {
                // Index 0 of LEVE is taken as the minimum and index 1 as the maximum, so the array
                // needs at least two entries.
                var a = DbElement.GetIntegerArray(DbAttributeInstance.LEVE);
                return new DrawingLevelRange(a[0], a[1]);
            }
        }
    }
}
