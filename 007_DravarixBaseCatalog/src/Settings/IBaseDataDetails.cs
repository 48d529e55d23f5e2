/*
 * One variant of base data: descriptions per language, a length with fixed and special flags, and
 * an item number.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Data.Description.Common;

namespace Dravarix.Base.Catalog.Settings
{
    public interface IBaseDataDetails
    {
        IDictionary<DravarixLanguage, string> Descriptions { get; }

        double Length { get; }

        string ItemNumber { get; }

        bool IsFixedLength { get; }

        bool IsSpecialLength { get; }
    }
}
