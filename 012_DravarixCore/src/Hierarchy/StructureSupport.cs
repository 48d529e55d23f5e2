/*
 * Base for supports modelled as a structure: subclasses decide what a shape is, while this class
 * resolves the main steel framework, stores assigned attachments in a UDA and manages the REVI
 * substructure that holds revision texts.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog;
using Dravarix.Core.Attributes.Udas.Implementations;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Hierarchy
{
    internal abstract class StructureSupport : Structure, IAddinSupportElement
    {
        /// <summary>
        /// Cache for MainSteelFramework, filled by the constructor or on first access and never
        /// cleared.
        /// </summary>
        IFramework? _mainSteelFramework = null;
        public abstract IEnumerable<IAddinShapeElement> Shapes { get; }
        public abstract IAddinShapeElement CreateShape();
        /// <summary>
        /// Resolution order: the first framework with purpose STEE, else the first framework of any
        /// purpose, else a newly created STEE framework; the result is cached, so frameworks added
        /// later are not seen.
        /// </summary>
        protected IFramework MainSteelFramework => _mainSteelFramework ??=
            this.GetAllMembersOfType<IFramework>().WithPurpose("STEE").FirstOrDefault() ?? this.GetAllMembersOfType<IFramework>().FirstOrDefault() ?? CreateFramework("STEE");

        protected StructureSupport(IStructure structure, bool createMainSteelFramework) : base(structure.DbElement)
        {
            // Eager creation adds a new STEE framework even if one already exists; in this code
            // true is passed only for a structure StructureSupportOwner has just created.
            if (createMainSteelFramework)
            {
                this._mainSteelFramework = CreateFramework("STEE");
            }
        }

        public IEnumerable<IAddinAttaElement> AssignedAttas
        {
            get => ConstructionUdas.AttasUda(this).GetValidAfterRepair();
            set
            {
                // Without write access the value is discarded and only a warning is logged;
                // nothing is thrown.
                if (IsWritable)
                {
                    ConstructionUdas.AttasUda(this).SetOrClear(value.ToArray());
                    return;
                }
                DravarixLog.Warning(
                    $"Missing write rights on {Name}. Some functions might not as expected.");
            }
        }

        /// <summary>
        /// Only the first substructure with purpose REVI is used; when there is none this returns
        /// null instead of creating one, which CreateRevisions does.
        /// </summary>
        public IAddinContainerElement? Revisions => this.GetAllMembersOfType<ISubStructure>().WithPurpose("REVI").FirstOrDefault() is { } revisionStructure
            ? new StructureLikeTextContainer(revisionStructure)
            : (IAddinContainerElement?)null;

        public IAddinContainerElement CreateRevisions() => new StructureLikeTextContainer(CreateSubStructure("REVI"));
    }
}
