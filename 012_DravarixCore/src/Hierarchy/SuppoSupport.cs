/*
 * Support backed by a SUPPO element: shapes are its subframework members, assigned attachments are
 * its attachment-like members, and revisions live in a REVI structure. MainSteelFramework, in
 * which new shapes are created, is found or built lazily and then cached.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Hierarchy
{
    internal class SuppoSupport : Suppo, IAddinSupportElement
    {
        /// <summary>
        /// Set on the first MainSteelFramework access and never reset.
        /// </summary>
        private IFramework? _mainSteelFramework = null;

        internal SuppoSupport(ISuppo support) : base(support.DbElement) { }

        internal IFramework MainSteelFramework
        {
            get
            {
                if (_mainSteelFramework == null)
                {
                    // First framework with purpose STEE, else the first framework of any purpose.
                    _mainSteelFramework = this.GetAllMembersOfType<IFramework>().WithPurpose("STEE").FirstOrDefault() ?? this.GetAllMembersOfType<IFramework>().FirstOrDefault();
                    if (_mainSteelFramework == null)
                    {
                        // With no framework at all, a structure is found the same way or created;
                        // when the support is named, new elements get derived names, e.g. support
                        // X yields structure X/STRU and framework X/STRU/MAIN.
                        var structure = this.GetAllMembersOfType<IStructure>().WithPurpose("STEE").FirstOrDefault() ?? this.GetAllMembersOfType<IStructure>().FirstOrDefault() ?? CreateStructure("STEE", IsNamed ? Name + "/STRU" : null);
                        _mainSteelFramework = structure.CreateFramework("STEE", IsNamed ? Name + "/STRU/MAIN" : null);
                    }
                }
                return _mainSteelFramework;
            }
        }

        /// <summary>
        /// Reads subframeworks from the members without touching MainSteelFramework, so listing
        /// shapes never creates any element.
        /// </summary>
        public IEnumerable<IAddinShapeElement> Shapes => this.GetAllMembersOfType<ISubFramework>().Select(s => new SubframeworkShape(s));

        public IEnumerable<IAddinAttaElement> AssignedAttas { get => this.GetAllMembersOfType<IAttaLike>(); set { } }

        public IAddinContainerElement? Revisions => this.GetAllMembersOfType<IStructure>().WithPurpose("REVI").FirstOrDefault() is { } revisionStructure
            ? new StructureLikeTextContainer(revisionStructure)
            : (IAddinContainerElement?)null;

        /// <summary>
        /// Reaching MainSteelFramework here may first create a structure and a framework.
        /// </summary>
        public IAddinShapeElement CreateShape() => new SubframeworkShape(MainSteelFramework.CreateSubFramework());
        public IAddinContainerElement CreateRevisions() => new StructureLikeTextContainer(CreateStructure("REVI"));
    }
}
