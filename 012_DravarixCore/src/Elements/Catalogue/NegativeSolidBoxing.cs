/*
 * Adds to the boxing geometry an AppliesTo value, cast directly from the integer NAPP attribute
 * without any range check.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class NegativeSolidBoxing : SolidBoxing, INegativeSolidBoxing
    {
        public NegativeSolidBoxing(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NBOXING)
        {
            
        }
        
        public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
    }
