/*
 * Wraps a TEXT element and maps two string properties onto its PURP and STEX attributes. Purpose
 * is written with the word-attribute setter and SText with the plain setter.
 */
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;
using System.Text;

namespace Dravarix.Core.Elements.Design
{
    internal class Text : Element, IText
    {
        public Text(DbElement element) : base(element, DbElementTypeInstance.TEXT) { }

        public string Purpose { get => DbElement.GetString(DbAttributeInstance.PURP); set => DbElement.SetWordAttribute(DbAttributeInstance.PURP, value); }

        public string SText { get => DbElement.GetString(DbAttributeInstance.STEX); set => DbElement.SetAttribute(DbAttributeInstance.STEX, value); }
    }
}
