/*
 * Wraps a fluid element whose description is read from and written straight to the DESC attribute
 * of the underlying database element, with no caching.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class FluidMaterial : Element, IFluidMaterial
    {
        public FluidMaterial(DbElement element) : base(element, DbElementTypeInstance.FLUID)
        {
            
        }

        public string Description
        {
            get => DbElement.GetString(DbAttributeInstance.DESC);
            set => DbElement.SetAttribute(DbAttributeInstance.DESC, value);
        }
    }
