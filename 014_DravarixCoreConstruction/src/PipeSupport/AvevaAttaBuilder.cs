using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Geometry;
using Dravarix.Core.Arrangement.Catalog;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Construction.PipeSupport
{
    /// <summary>
    /// Builds a pipe brick on the next atta of a pipe support: the atta takes the brick's catalogue component, sits at the
    /// pipe point, turned as the owning asks, and keeps the pipe's values in the design parameters of the atta dataset.
    /// </summary>
    public class AvevaAttaBuilder : AttaBuilder
    {
        public override IAddinAttaElement Build(IDataBrick pipeBrick, IPipeSupportBuildContext context)
        {
            var atta = context.GetNextAtta();
            atta.Blueprint = pipeBrick.Data.Blueprint;
            atta.DesignParameter = new Dictionary<string, double>
            {
                { AttaDataset.Bore, context.PreData.Bore },
                { AttaDataset.OutsideDiameter, context.PreData.PipeOutsideDiameter },
                { AttaDataset.PipeClearance, context.PreData.PipeClearance },
                { AttaDataset.CenterlineDistance, context.PreData.CenterDistance },
            };

            if (atta is IAttaLike placed)
            {
                placed.Position = context.PreData.HeadPosition;
                var zRotation = GetZRotation(atta.Blueprint, atta, context);
                if (zRotation != null)
                    placed.Orientation = placed.Orientation.Rotate(placed.Orientation.Z, zRotation.Value);
            }

            return atta;
        }
    }
}
