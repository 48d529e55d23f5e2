/*
 * Builds the singleton set of construction-related definitions once, in the private constructor,
 * and exposes each as a read-only property. Every definition uses an abbreviation length of 6 and
 * lists the element types it applies to; REF definitions also list the element types they may
 * refer to. The type lists pair sections, supports and walls with their attachments and joints.
 * For example, Attas on sections refers to exactly the types that carry Base.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
    public class ConstructionUdas : UdaDefinitionProvider
    {
        /// <summary>
        /// Created during static initialization, so all ten definitions exist as soon as the class
        /// is first used.
        /// </summary>
        public static ConstructionUdas Instance { get; } = new ConstructionUdas();
        public IUdaDefinition AddItems { get; }
        public IUdaDefinition Attas { get; }
        public IUdaDefinition Base { get; }
        public IUdaDefinition Building { get; }
        public IUdaDefinition Cutmode { get; }
        public IUdaDefinition ExplicitSupport { get; }
        public IUdaDefinition Links { get; }
        public IUdaDefinition Master { get; }
        public IUdaDefinition Support { get; }
        public IUdaDefinition Typical { get; }

        private ConstructionUdas()
        {
            // Filed under Catalog rather than Construction, although it lives in this class; it
            // refers only to SPCO elements, with a length of 50.
            AddItems = new UdaDefinition("Catalog", "AddItems")
            {
                Description = "Additional items for MTO",
                AbbreviationLength = 6,
                UdaType = "REF",
                UdaLength = 50,
                ReporterText = "Additional items",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"FITT", "FIXING", "ATTA", "ANCI", "RATTA"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"SPCO"}),
            };
            // Mirrors Base: it sits on GENSEC, SCTN, SUPPO, STRU and FRMW and refers to ANCI, ATTA
            // and RATTA, the types that carry Base.
            Attas = new UdaDefinition("Construction", "Attas")
            {
                Description = "Reference to all main attachments supported by this section",
                AbbreviationLength = 6,
                UdaType = "REF",
                UdaLength = 120,
                ReporterText = "Connected Attas",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"GENSEC","SCTN", "SUPPO", "STRU", "FRMW"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"ANCI", "ATTA","RATTA"}),
            };
            // No UdaLength is given, so the UdaDefinition default applies; the same holds for
            // Building, ExplicitSupport, Master and Support.
            Base = new UdaDefinition("Construction", "Base")
            {
                Description = "Reference to section or wall the attachment is connected to",
                AbbreviationLength = 6,
                UdaType = "REF",
                ReporterText = "Connected Base",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"ANCI", "ATTA", "RATTA"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"BOX", "EXTR", "FIXING", "FLOOR", "GENSEC", "GWALL", "PANE", "PYRA", "SCREED", "SCTN", "STWALL"}),
            };
            // Shares Base's referred-type list but sits on PJOI and FIXING, two of the three types
            // that Links refers to; SJOI is not among them.
            Building = new UdaDefinition("Construction", "Building")
            {
                Description = "Reference to section or wall the joint is connected to",
                AbbreviationLength = 6,
                UdaType = "REF",
                ReporterText = "Building Element",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"PJOI", "FIXING"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"BOX", "EXTR", "FIXING", "FLOOR", "GENSEC", "GWALL", "PANE", "PYRA", "SCREED", "SCTN", "STWALL"}),
            };
            // REAL rather than REF, with a length of 8 and no referred types; it is hidden and
            // applies to the same three joint types that Links refers to.
            Cutmode = new UdaDefinition("Construction", "Cutmode")
            {
                Description = "Real Array for reconstruction of cutmode",
                AbbreviationLength = 6,
                UdaType = "REAL",
                UdaLength = 8,
                ReporterText = "Cutmode",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"PJOI", "SJOI", "FIXING"}),
                Hidden = true,
            };
            // Sets no ReporterText, unlike the other definitions here, and applies only to ATTA
            // and RATTA.
            ExplicitSupport = new UdaDefinition("Construction", "ExplicitSupport")
            {
                Description = "Explicitly assigned support",
                AbbreviationLength = 6,
                UdaType = "REF",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"ATTA", "RATTA"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"SUPPO", "STRU", "FRMW"}),
            };
            Links = new UdaDefinition("Construction", "Links")
            {
                Description = "Reference to all joints connected to this section.",
                AbbreviationLength = 6,
                UdaType = "REF",
                UdaLength = 120,
                ReporterText = "Connected Joints",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"GENSEC","SCTN"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"PJOI", "SJOI", "FIXING"}),
            };
            // Hidden; it covers eight element types and may refer to joints, fixings and
            // attachments.
            Master = new UdaDefinition("Construction", "Master")
            {
                Description = "Reference to main element of construction",
                AbbreviationLength = 6,
                UdaType = "REF",
                ReporterText = "Main connection element",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"FITT", "FIXING", "SCTN", "GENSEC", "ATTA", "ANCI", "RATTA", "PJOI"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"PJOI", "SJOI", "FIXING", "ATTA", "ANCI", "RATTA"}),
                Hidden = true,
            };
            // The only definition here marked as a pseudo attribute; it refers to FRMW, STRU and
            // SUPPO, which also carry Attas.
            Support = new UdaDefinition("Construction", "Support")
            {
                Description = "Reference to support element for isometrics",
                AbbreviationLength = 6,
                UdaType = "REF",
                ReporterText = "Support Reference",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"ATTA", "ANCI", "RATTA"}),
                ReferredTypes = new ReadOnlyCollection<string>(new[] {"FRMW", "STRU", "SUPPO"}),
                PseudoAttribute = true,
            };
            // TEXT of length 255, hidden, on FRMW and SBFR only.
            Typical = new UdaDefinition("Construction", "Typical")
            {
                Description = "String Data for the type and state of a shape",
                AbbreviationLength = 6,
                UdaType = "TEXT",
                UdaLength = 255,
                ReporterText = "Typical",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"FRMW", "SBFR"}),
                Hidden = true,
            };
        }
    }
}
