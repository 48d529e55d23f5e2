/*
 * Wraps a dataset element whose interface member list keeps only data elements. OfType skips every
 * other member and any null entry.
 */
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Catalogue;

    internal class Dataset : CatalogueComponentSet, IDataset
    {
        internal Dataset(DbElement dbElement) : base(dbElement, DbElementTypeInstance.DTSET)
        {

        }

        IEnumerable<IDataElement> IDataset.Members => Members.OfType<IDataElement>();
    }
