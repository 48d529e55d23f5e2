using System.Collections.Generic;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Caching.Properties {

    /// <summary>
    /// Provider to resolve <see cref="IDataElement"/> hash keys into parameter lists.
    /// </summary>
    internal interface IDataFormation {

        /// <summary>
        /// Analyzes the given <see cref="IDataElement"/> and returns its hash key string.
        /// </summary>
        string AddAndReturnKey(IDataElement data);

        void FinishInitialization();

        IDictionary<string, double> GetValuesFor(ICatalogueDefinedElement designElement, ICatalogueComponent scom);
    }
}
