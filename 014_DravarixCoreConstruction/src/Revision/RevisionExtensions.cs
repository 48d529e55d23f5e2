/*
 * Finds and orders the revisions of a support and links drawing sheets back to their support. A
 * revision is a text element tagged with a fixed purpose word inside the support's revision
 * container. Revisions are sorted by their internal number, so the last one is the latest.
 * GetDifferencesTo compares a design revision with a sheet revision element field by field and
 * returns readable mismatch messages.
 */
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Draft;
using Dravarix.Core.Hierarchy;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Construction.Revision
{
    public static class RevisionExtensions
    {
        private const string RevisionWord = "REVI";

        public static string GetLatestRevisionShortcutOrNull(this IAddinSupportElement support)
        {
            return support?.GetLatestRevisionOrNull()?.Shortcut;
        }

        public static IDesignRevision GetLatestRevisionOrNull(this IAddinSupportElement support)
        {
            return support?.GetOrderedRevisions().LastOrDefault();
        }

        public static IEnumerable<IDesignRevision> GetOrderedRevisions(this IAddinSupportElement support)
        {
            // A null support, or a Revisions value that is not a text container, yields an empty
            // sequence rather than null.
            return (support?.Revisions as ITextContainer)?.GetOrderedRevisions() ?? Enumerable.Empty<IDesignRevision>();
        }

        public static IEnumerable<IDesignRevision> GetOrderedRevisions(this ITextContainer textContainer)
        {
            // Only direct member texts whose purpose equals the revision word count. OrderBy is
            // stable, so revisions with equal numbers keep their member order.
            return textContainer.GetDirectMembersWithType<IText>()
                .Where(t => t.Purpose == RevisionWord)
                .Select(t => new AvevaDesignRevision(t))
                .Cast<IDesignRevision>().OrderBy(r => r.Number);
        }

        public static void SetRevisionPurpose(this IText text)
        {
            text.Purpose = RevisionWord;
        }

        public static IAddinSupportElement GetSupport(this ISheet sheet)
        {
            // When the sheet has no drawlist, the first view's drawlist is used. The support is
            // then resolved from the first drawlist member, which must be a framework, or null is
            // returned.
            var drawlist = sheet.Drawlist ?? sheet.GetDirectMembersWithType<IView>().FirstOrDefault()?.Drawlist;
            var framework = drawlist?.Members.FirstOrDefault()?.IdEntry as IFramework;
            return framework != null ? CatalogConfiguration.GetSupportOrNull(framework, true) : null;
        }

        public static IRevision GetLastRevision(this ISheet sheet)
        {
            // Sorting uses only the element at index 1 of RefNo.
            return sheet.GetDirectMembersWithType<IRevision>().OrderBy(r => r.RefNo[1]).LastOrDefault();
        }

        public static string[] GetDifferencesTo(this IDesignRevision designRevision, IRevision element)
        {
            var differences = new List<string>();
            // The date is compared in its display form, so a stored date that fails to parse is
            // compared as "Invalid Date".
            if (element.RevisionNumber != designRevision.Shortcut)
                differences.Add($"Id: Expected `{designRevision.Shortcut}` Currently: `{element.RevisionNumber}`");
            if (element.RevisionDate != designRevision.Date)
                differences.Add($"Date: Expected `{designRevision.Date}` Currently: `{element.RevisionDate}`");
            if (element.RevisionAuthor != designRevision.Planner)
                differences.Add($"Author: Expected `{designRevision.Planner}` Currently: `{element.RevisionAuthor}`");
            if (element.SText != designRevision.Description)
                differences.Add($"Description: Expected `{designRevision.Description}` Currently: `{element.SText}`");
            return differences.ToArray();
        }
    }
}
