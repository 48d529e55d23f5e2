using Dravarix.Base.Utils.App;
/*
 * Wraps a framework element as a support container whose shapes and revisions are both
 * subframeworks, told apart only by the REVI purpose. Shapes are every subframework without that
 * purpose, and revisions are the first one with it. The attachment list is kept in a construction
 * UDA on the framework itself. The create methods add a new subframework and wrap it the same way
 * the getters do.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Hierarchy
{
    internal class FrameworkSupport : Framework, IAddinSupportElement
    {
        public FrameworkSupport(IFramework framework) : base(framework.DbElement)
        {
        }

        public IEnumerable<IAddinShapeElement> Shapes =>
            this.GetAllMembersOfType<ISubFramework>().WithoutPurpose("REVI").Select(s => new SubframeworkShape(s));

        public IEnumerable<IAddinAttaElement> AssignedAttas
        {
            get { return ConstructionUdas.AttasUda(this).GetValidAfterRepair(); }
            // An unwritable element keeps its old list; the new value is dropped and only a
            // warning is logged.
            set { if (IsWritable) ConstructionUdas.AttasUda(this).SetOrClear(value.ToArray()); else Base.Utils.App.DravarixLog.Warning("Missing write rights on " + Name + ". Some functions might not as expected."); }
        }

        public IAddinContainerElement Revisions
        {
            get
            {
                // Only the first REVI subframework counts; with none, Revisions is null until
                // CreateRevisions is called.
                var revisions = this.GetAllMembersOfType<ISubFramework>().WithPurpose("REVI").FirstOrDefault();
                return revisions != null ? new FrameworkLikeTextContainer(revisions) : null;
            }
        }

        public IAddinShapeElement CreateShape() => new SubframeworkShape(CreateSubFramework(null));

        public IAddinContainerElement CreateRevisions() => new FrameworkLikeTextContainer(CreateSubFramework("REVI"));
    }
}
