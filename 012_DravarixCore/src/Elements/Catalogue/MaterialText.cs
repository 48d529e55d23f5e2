/*
 * Gives read-only access to a material text element's XTEX, YTEX and ZTEX attributes, each fetched
 * from the database element on every access.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class MaterialText : Element, IMaterialText
    {
        public MaterialText(DbElement element) : base(element, DbElementTypeInstance.SMTEXT)
        {
            
        }

        public string XText => DbElement.GetString(DbAttributeInstance.XTEX); 

        public string YText => DbElement.GetString(DbAttributeInstance.YTEX);

        public string ZText => DbElement.GetString(DbAttributeInstance.ZTEX);
    }
