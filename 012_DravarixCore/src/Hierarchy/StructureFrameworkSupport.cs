/*
 * Support variant in which each shape is a framework with purpose STEE inside the structure;
 * Shapes wraps each such framework as a FrameworkShape, and CreateShape adds a new STEE framework.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Hierarchy
{
    internal class StructureFrameworkSupport : StructureSupport
    {
        public StructureFrameworkSupport(IStructure structure, bool createMainSteelFramework) : base(structure, createMainSteelFramework) { }
        public override IEnumerable<IAddinShapeElement> Shapes => this.GetAllMembersOfType<IFramework>().WithPurpose("STEE")
            .Select(f => new FrameworkShape(f));
        public override IAddinShapeElement CreateShape() => new FrameworkShape(CreateFramework("STEE"));
    }
}
