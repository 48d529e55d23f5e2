/*
 * Registries collect data bricks of type T and act as reconstructors. Because T is contravariant,
 * a registry for IDataBrick can stand where one for a derived brick type is expected. A
 * reconstructor states how many identifiers it expects and returns an identifier for an element,
 * or null.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Identification.Reconstruction.Reconstructor
{
    public interface IReconstructionRegistry<in T> : IReconstructor
        where T : IDataBrick
    {
        void Register(T brick);
    }

    public interface IReconstructor
    {
        int ExpectedIdentifiers { get; }

        IIdentifier GetIdentifierOrNull(
            IAddinDesignElement element,
            IList<IAddinDesignElement> elements,
            IReconstructionData data);
    }
}
