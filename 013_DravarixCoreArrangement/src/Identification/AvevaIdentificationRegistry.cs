/*
 * Passes catalogue-element lookups to the shared identification registry after recasting every
 * list item to IAddinDesignElement.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Identification.Reconstruction;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor;

namespace Dravarix.Core.Arrangement.Identification
{
    static class AvevaIdentificationRegistry
    {
        #region Interface

        public static IIdentifier GetIdentifierOrNull(ICatalogueDefinedElement element, IList<ICatalogueDefinedElement> elements,
            IReconstructionData reconstructionData = null)
        {
            // ToList runs the Cast right away, so any element that is not an IAddinDesignElement
            // throws InvalidCastException here, before the registry is called.
            return IdentificationRegistry.GetIdentifierOrNull(element, elements.Cast<IAddinDesignElement>().ToList(), reconstructionData);
        }

        #endregion
    }
}
