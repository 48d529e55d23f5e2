/*
 * Lists a section's PLine names from its PLNA attribute and turns them into PLine objects, with
 * the subclass deciding which PLine type the indexer creates. Names are re-read from the database
 * on each use, so Count, Exists and enumeration follow the current attribute. Every indexer call
 * creates a new PLine object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Core.Data;

namespace Dravarix.Core.Elements.Helper
{
    internal class SctnPLines : PLines
    {
        public SctnPLines(DbElement section, IAddinElement owner) : base(section)
        {
            Owner = owner;
        }

        private IAddinElement Owner { get; }
        public override IPLine this[IPLineIdentifier identifier] => new SctnPLine(Section, Owner, identifier);
    }

    internal class GenSecPLines : PLines
    {
        public GenSecPLines(DbElement section, ISectionLike dravarixSection) : base(section)
        {
            DravarixSection = dravarixSection;
        }

        private ISectionLike DravarixSection { get; }

        public override IPLine this[IPLineIdentifier identifier] =>
            new GenSecPLine(Section, DravarixSection, identifier);
    }

    internal abstract class PLines : IPLines
    {
        protected readonly DbElement Section;

        public PLines(DbElement section)
        {
            Section = section;
        }

        public int Count => Names.Length;

        /// <summary>
        /// Builds NA from a fixed identifier without checking that NA appears among the names.
        /// </summary>
        public IPLine NA => this[new PLineIdentifier("NA", ModelAxis.NA)];

        private string[] Names => Section.GetAsStringArray(DbAttributeInstance.PLNA);

        public bool Exists(string name)
        {
            // Uses the default string comparison, so matching is case-sensitive.
            return Names.Contains(name);
        }

        public bool ContainsAll(IEnumerable<string> searchedNames)
        {
            var itemSet = new HashSet<string>(Names);
            // An empty searchedNames gives true, because every set is a superset of the empty set.
            return itemSet.IsSupersetOf(searchedNames);
        }

        public abstract IPLine this[IPLineIdentifier name] { get; }

        public IEnumerator<IPLine> GetEnumerator()
        {
            var plineIds = new List<IPLineIdentifier>();
            foreach (var name in Names)
            {
                // All names are resolved to identifiers first, and the PLine objects are then
                // created as the enumerator advances.
                plineIds.Add(AvevaPLineResolver.Instance.GetPLineIdentifier(name));
            }

            return plineIds.Select(axis => this[axis]).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return "Count = " + Count;
        }
    }
}
