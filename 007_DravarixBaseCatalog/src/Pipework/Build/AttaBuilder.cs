/*
 * Base for pipework builders that turn a pipe brick and a build context into an add-in attachment
 * element; subclasses supply Build and can reuse or override a Z rotation that is computed only
 * when the owning element is an IfcProxy.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Pipework.Build
{
    public abstract class AttaBuilder : IPipeworkBuilder
    {
        public abstract IAddinAttaElement Build(IDataBrick pipeBrick, IPipeSupportBuildContext context);
        
        protected virtual double? GetZRotation(IBlueprint blueprint, IAddinAttaElement header, IPipeSupportBuildContext context)
        {
            if (context.PreData.OwningType != OwningType.IfcProxy)
            {
                return null;
            }
            var wantedZ = context.PreData.TubingDirection;
            var parent = context.PreData.DirectionToBase;
            var currentSurface = context.PreData.OwningOrientation.Z.ProjectedOn(new Plane(context.PreData.HeadPosition, parent));
            var angleToTurn = 90 - wantedZ.OrientedAngle(currentSurface, parent);
            // The angle is folded by 180 into the range -90 to 90, e.g. 250 becomes 70 and -200
            // becomes -20.
            while (angleToTurn > 90)
            {
                angleToTurn -= 180;
            }

            while (angleToTurn < -90)
            {
                angleToTurn += 180;
            }

            return angleToTurn;
        }
    }
}
