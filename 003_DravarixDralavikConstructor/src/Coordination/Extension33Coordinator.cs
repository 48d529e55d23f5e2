using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Catalogs;
using System.Windows.Media.Media3D;

namespace Dravarix.Dralavik.Constructor.Coordination
{
    internal class Extension33Coordinator : ExtensionCoordinator
    {
        protected override void Construct(BuildingStep basePart, BuildingStep extension)
        {
            //lower the current base by the length of the extension element
            basePart.CPart.DesignParameters[5] = 0;
            basePart.CPart.Position = basePart.CPart.Position.OffsetBy(basePart.CPart.Orientation.Z, -extension.Part.E_Dim);

            //reposition the actual extension above the lowered base.
            extension.CPart.Position = extension.CPart.Position.OffsetBy(extension.CPart.Orientation.Z, -basePart.Part.E_Dim);
        }
    }
}
