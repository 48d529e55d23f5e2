/*
 * Adds to the circular torus geometry an AppliesTo value, cast directly from the integer NAPP
 * attribute without any range check.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class NegativeSolidCircularTorus : SolidCircularTorus, INegativeSolidCircularTorus
    {
        public NegativeSolidCircularTorus(DbElement dbElement) : base(dbElement, DbElementTypeInstance.NSCTORUS)
        {
            
        }
        
        public NegativeApplicant AppliesTo => (NegativeApplicant)DbElement.GetInteger(DbAttributeInstance.NAPP);
    }
