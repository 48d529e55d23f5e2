using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Model.Catalogs;
using System.Windows.Media.Media3D;

namespace Dravarix.Dralavik.Constructor.Coordination
{
    internal class Extension27Coordinator : ExtensionCoordinator
    {
        protected override void Construct(BuildingStep basePart, BuildingStep extension)
        {
            basePart.CPart.DesignParameters[5] = 0;
            basePart.CPart.DesignParameters[3] -= basePart.CPart.Template.Parameters[4];
            basePart.CPart.Position = new Point3D(basePart.Part.Position.X, basePart.Part.Position.Y, -basePart.Part.Position.Z - 0.5 * basePart.CPart.Template.Parameters[8] - extension.CPart.DesignParameters[3]);

            //position of part is same as the base, but with corrected Z position, so Rodlenght is adjusted
            extension.CPart.SetPositionAtZ(basePart.Part);
        }
    }
}
