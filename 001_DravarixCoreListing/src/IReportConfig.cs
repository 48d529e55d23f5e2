/*
 * Describes one material take-off report run: the elements to report, the output file, language
 * and units, how steel and pipework are linked, item numbering, weight and label modes, and a
 * check that accepts or rejects the elements. GetDatas returns the report rows, and GetResource
 * gives a text for a key.
 */
using System;
using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Listing;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Core.Listing.Tabulation;

namespace Dravarix.Core.Listing
{
    public interface IReportConfig
    {
        IList<IAddinElement> Elements { get; }
        string FileNameOrNull { get; set; }
        DravarixLanguage Language { get; set; }
        LengthUnit LengthFormat { get; set; }
        MassUnit MassFormat { get; set; }
        bool LinkSteelAndPipework { get; set; }
        bool AddUserItemNumbers { get; set; }
        WeightMode WeightMode { get; set; }
        ItemDataVariantType Variant { get; set; }
        Func<IEnumerable<IAddinElement>, bool> PreReportCheck { get; }
        EnumerationMode EnumerationMode { get; set; }
        PartslistLabelMode PartslistLabelMode { get; set; }


        string GetResource(string key);
        ICollection<IData> GetDatas();
    }
}
