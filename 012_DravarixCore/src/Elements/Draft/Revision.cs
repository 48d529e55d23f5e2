/*
 * A revision element under a sheet. It exposes its date, number, author and STEX text as plain
 * string attributes.
 */
using System.Text;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Catalog;
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Draft
{
    internal class Revision : Element, IRevision
    {
        internal Revision(DbElement element)
            : base(element, AvevaWorkarounds.RevisionType) { }

        public new ISheet Owner => (ISheet)base.Owner;

        public string RevisionDate
        {
            get => DbElement.GetString(DbAttributeInstance.RVDT);
            set => DbElement.SetAttribute(DbAttributeInstance.RVDT, value);
        }

        public string RevisionNumber
        {
            get => DbElement.GetString(DbAttributeInstance.RVSN);
            set => DbElement.SetAttribute(DbAttributeInstance.RVSN, value);
        }

        public string RevisionAuthor
        {
            get => DbElement.GetString(DbAttributeInstance.RVAU);
            set => DbElement.SetAttribute(DbAttributeInstance.RVAU, value);
        }

        public string SText
        {
            get => DbElement.GetString(DbAttributeInstance.STEX);
            set => DbElement.SetAttribute(DbAttributeInstance.STEX, value);
        }
    }
}
