using System.Collections.Generic;
using Dravarix.Core.Arrangement.Steelwork;

namespace Dravarix.Core.Arrangement.Cache
{
    /// <summary>
    /// A cached steelwork component with the extends its catalogue entry gives towards each side
    /// and its cutback; the subclasses fill them from the reference properties.
    /// </summary>
    public abstract class CachedSteelwork : CachedCatSpec, ICachedSteelwork
    {
        protected CachedSteelwork(string catSpecName, string descriptionOrNull = null) : base(catSpecName)
        {
            DescriptionOrNull = descriptionOrNull;
        }

        public string DescriptionOrNull { get; }

        public IDictionary<Extend, double> Extends { get; } = new Dictionary<Extend, double>();

        public virtual double Cutback => 0;
    }
}
