/*
 * Adds to the box geometry an AppliesTo value cast from the integer NAPP attribute, with no range
 * check on that integer.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class NegativeSolidBox : SolidBox, INegativeSolidBox
    {
        public NegativeSolidBox(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSBOX)
        {
            
        }
        
        public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
    }
