/*
 * Wraps a database (DB) element of the admin hierarchy, reading its number, type, description and
 * foreign flag from database attributes. The last session number comes from a PML batch call
 * instead.
 */
using Aveva.Core.Database;
using Dravarix.Core.PmlNet;
using Dravarix.Core.Setup;
using JetBrains.Annotations;

namespace Dravarix.Core.Elements.Admin
{
    internal class DatabaseElement : Element, IDatabaseElement
    {
        [UsedImplicitly]
        internal DatabaseElement(DbElement element) : base(element, DbElementTypeInstance.DB)
        {
        }

        /// <summary>
        /// Read from NUMBDB on every access, with no caching.
        /// </summary>
        public int Number => DbElement.GetInteger(DbAttribute.GetDbAttribute("NUMBDB"));
        /// <summary>
        /// Drops the first two characters of Name, so "abcd" gives "cd". A name shorter than two
        /// characters throws.
        /// </summary>
        public string FullDbName => Name.Substring(2);
        public AvevaDbType AvevaDbType
        {
            get
            {
                // Only the exact codes DICT, CATA, PROP, DESI and PADD map to a named type. Any
                // other string, including an empty one, gives Other.
                var type = DbElement.GetString(DbAttribute.GetDbAttribute("TYPEDB"));
                switch (type)
                {
                    case "DICT":
                        return AvevaDbType.Lexicon;
                    case "CATA":
                        return AvevaDbType.Catalog;
                    case "PROP":
                        return AvevaDbType.Property;
                    case "DESI":
                        return AvevaDbType.Design;
                    case "PADD":
                        return AvevaDbType.Draw;
                    default:
                        return AvevaDbType.Other;
                }
            }
        }
        /// <summary>
        /// Runs a PML batch that builds a Db object from this element's reference and returns its
        /// last session number. A result that does not parse as an integer yields -1.
        /// </summary>
        public int Session => int.TryParse(PmlCommands.RunBatch($"!dravarixDb = object Db({RefNoString})", "return !dravarixDb.lastSession().Number").ToString(), out var res) ? res : -1;
        public string Description { get => DbElement.GetString(DbAttributeInstance.DESC); set => DbElement.SetAttribute(DbAttributeInstance.DESC, value); }
        /// <summary>
        /// True only for the exact, case-sensitive text "FOREIGN".
        /// </summary>
        public bool IsForeign => "FOREIGN" == DbElement.GetString(DbAttributeInstance.FOREDB);
    }
}
