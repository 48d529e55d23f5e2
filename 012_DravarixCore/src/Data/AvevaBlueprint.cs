/*
 * A blueprint keyed by a catalog id that resolves its catalog spec element lazily. The ICatSpec
 * constructor sets the spec up front, while the id-only constructor leaves the lookup to the first
 * CatSpec read.
 */
using Dravarix.Base.Addin.Elements;
using System.Diagnostics.CodeAnalysis;
using Dravarix.Base.Addin;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Data
{
    public class AvevaBlueprint : BaseBlueprint
    {
        private ICatSpec? _catSpec;

        public AvevaBlueprint(string catalogId) : base(catalogId)
        {
            
        }

        public AvevaBlueprint(ICatSpec catSpec) : base(catSpec.Name)
        {
            CatSpec = catSpec;
        }

        public ICatSpec? CatSpec 
        {
            // The ?? assignment caches only a non-null result, so while the lookup finds nothing,
            // each read repeats it.
            get { return _catSpec ?? (_catSpec = ElementProvider.GetOrNullWithWarning<ICatSpec>(CatalogId)); }
            private set { _catSpec = value; }
        }
    }
}
