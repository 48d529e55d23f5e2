/*
 * A reconstructor that returns whatever identifier was last registered on it, ignoring the
 * element, list and data. Registering again logs an error but still overwrites, so the last
 * registration wins. Before any registration it returns null.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.Identification
{
    /// <summary>
    /// A trivial identification algorithm: provides the identifier
    /// of the brick registered on it.
    /// </summary>
    public class SimpleReconstructor : IReconstructor
    {
        private IIdentifier Identifier { get; set; }

        public int ExpectedIdentifiers { get; } = 1;

        public void Register(IDataBrick brick)
        {
            // A non-null identifier means an earlier registration; this only logs and does not
            // stop the overwrite below.
            if (Identifier != null) DravarixLog.Error
                ($"Multiple registrations on {nameof(SimpleReconstructor)}: {Identifier} and {brick.IdentifierOrNull}");
            Identifier = brick.IdentifierOrNull;
        }

        public IIdentifier GetIdentifierOrNull(ICatalogueDefinedElement element,
            IList<ICatalogueDefinedElement> elements, IReconstructionData data)
        {
            return Identifier;
        }
    }
}
