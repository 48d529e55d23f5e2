/*
 * Support variant in which shapes are subframeworks of the structure's main steel framework; both
 * Shapes and CreateShape go through MainSteelFramework, so even reading Shapes may create that
 * framework when the structure has none.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;

namespace Dravarix.Core.Hierarchy
{
    internal class StructureSubframeworkSupport : StructureSupport
    {
        public StructureSubframeworkSupport(IStructure structure, bool createMainSteelFramework) : base(structure, createMainSteelFramework) { }
        public override IEnumerable<IAddinShapeElement> Shapes => MainSteelFramework.GetAllMembersOfType<ISubFramework>()
            .Select(f => new SubframeworkShape(f));
        public override IAddinShapeElement CreateShape() => new SubframeworkShape(MainSteelFramework.CreateSubFramework());
    }
}
