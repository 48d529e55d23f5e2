using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Catalogs;
using System.Windows.Media.Media3D;

namespace Dravarix.Dralavik.Constructor.Coordination
{
    internal class Extension20Coordinator : ExtensionCoordinator
    {
        #region Overrides of ExtensionCoordinator

        protected override void Construct(BuildingStep basePart, BuildingStep extension)
        {
            //lower the current base, so the upper end is at position/2, because of the extension element
            basePart.CPart.DesignParameters[5] = 0;
            basePart.CPart.Position = new Point3D(extension.Part.Position.X, extension.Part.Position.Y, -extension.Part.Position.Z + 0.5 * basePart.CPart.Template.Parameters[6] - basePart.CPart.DesignParameters[3]);

            //reposition the actual extension above the lowered base.
            extension.CPart.Position = new Point3D(extension.Part.Position.X, extension.Part.Position.Y, -basePart.Part.Position.Z - basePart.Part.E_Dim);
        }

        #endregion
    }
}
