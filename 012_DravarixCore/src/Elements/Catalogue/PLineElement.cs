/*
 * Wraps a PLINE element, exposing its key from PKEY and its axis name from PLAX as plain strings
 * read on each access.
 */
using Aveva.Core.Database;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class PLineElement : Element, IPLineElement
    {
        public PLineElement(DbElement dbElement) : base(dbElement, DbElementTypeInstance.PLINE)
        {
            
        }

        public string Key => DbElement.GetString(DbAttributeInstance.PKEY);

        public string AxisName => DbElement.GetString(DbAttributeInstance.PLAX);
    }
