/*
 * Shared base for reconstructors: holds the blueprint and the number of identifiers that
 * IdentificationRegistry.Validate allows for it. Subclasses may raise that number as they register
 * bricks, and each subclass supplies its own lookup from a design element.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    public abstract class BaseReconstructor : IReconstructor
    {
        protected BaseReconstructor(IBlueprint blueprint, int expectedIdentifiers)
        {
            Blueprint = blueprint;
            ExpectedIdentifiers = expectedIdentifiers;
        }

        protected IBlueprint Blueprint { get; }

        public int ExpectedIdentifiers { get; protected set; }

        public abstract IIdentifier GetIdentifierOrNull(IAddinDesignElement element, IList<IAddinDesignElement> elements, IReconstructionData reconstructionData);
    }
}
