/*
 * Defines the five hidden user-defined attributes that hold revision data on TEXT elements, all in
 * the Revision group. They are exposed through one shared instance. AvevaDesignRevision builds its
 * attribute accessors from these definitions, and the existence of Number decides whether it
 * creates any of them.
 */
using Dravarix.Core.Attributes.Udas;
using System.Collections.ObjectModel;

namespace Dravarix.Core.Construction.Revision
{
    public class RevisionUdas : UdaDefinitionProvider
    {
        private RevisionUdas()
        {
            // The number is the only integer attribute, and revisions are ordered by it.
            Number = new UdaDefinition("Revision", "RevNumber")
            {
                Description = "Internal number of revision",
                AbbreviationLength = 7,
                UdaType = "INT",
                ReporterText = "Revision Number",
                ElementTypes = new ReadOnlyCollection<string>(new[] { "TEXT" }),
                Hidden = true
            };
            // The shortcut is limited to 12 characters and is compared with the revision number of
            // a sheet revision.
            Shortcut = new UdaDefinition("Revision", "RevShortcut")
            {
                Description = "Shortcut of revision",
                AbbreviationLength = 7,
                UdaType = "TEXT",
                UdaLength = 12,
                ReporterText = "Revision Shortcut",
                ElementTypes = new ReadOnlyCollection<string>(new[] { "TEXT" }),
                Hidden = true
            };
            // The length of 14 is exactly the length of a yyyyMMddHHmmss value.
            Date = new UdaDefinition("Revision", "RevDate")
            {
                Description = "Date of Revision in format yyyyMMddHHmmss",
                AbbreviationLength = 8,
                UdaType = "TEXT",
                UdaLength = 14,
                ReporterText = "Revision Date",
                ElementTypes = new ReadOnlyCollection<string>(new[] { "TEXT" }),
                Hidden = true
            };
            // Planner and description each allow up to 120 characters.
            Planner = new UdaDefinition("Revision", "RevPlanner")
            {
                Description = "Planner, who created the revision",
                AbbreviationLength = 7,
                UdaType = "TEXT",
                UdaLength = 120,
                ReporterText = "Revision Creator",
                ElementTypes = new ReadOnlyCollection<string>(new[] { "TEXT" }),
                Hidden = true
            };
            Description = new UdaDefinition("Revision", "RevDescription")
            {
                Description = "Description of Revision",
                AbbreviationLength = 8,
                UdaType = "TEXT",
                UdaLength = 120,
                ReporterText = "Revision Description",
                ElementTypes = new ReadOnlyCollection<string>(new[] { "TEXT" }),
                Hidden = true
            };
        }

        /// <summary>
        /// Created once when the class is first used; the private constructor prevents any other
        /// instance.
        /// </summary>
        public static RevisionUdas Instance { get; } = new RevisionUdas();
        public IUdaDefinition Number { get; }
        public IUdaDefinition Shortcut { get; }
        public IUdaDefinition Date { get; }
        public IUdaDefinition Planner { get; }
        public IUdaDefinition Description { get; }
    }
}
