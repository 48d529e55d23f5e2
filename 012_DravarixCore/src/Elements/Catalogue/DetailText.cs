/*
 * Gives read-only access to a detail text element's RTEX, STEX and TTEX text attributes, each
 * fetched from the database element on every access.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class DetailText : Element, IDetailText
    {
        public DetailText(DbElement element) : base(element, DbElementTypeInstance.SDTEXT)
        {
            
        }

        
        public string RText => DbElement.GetString(DbAttributeInstance.RTEX);

        public string SText => DbElement.GetString(DbAttributeInstance.STEX);

        public string TText => DbElement.GetString(DbAttributeInstance.TTEX);
    }
