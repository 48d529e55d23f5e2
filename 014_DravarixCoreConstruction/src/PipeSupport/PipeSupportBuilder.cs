using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Core.Arrangement.Catalog;

namespace Dravarix.Core.Construction.PipeSupport
{
    /// <summary>
    /// Builds a pipe package at a pipe point: each buildable brick builds on the attas the <see cref="AttaProvider"/> hands out.
    /// </summary>
    public class PipeSupportBuilder : IPipeSupportBuilder
    {
        public PipeSupportBuilder(IPipePoint pipePoint, IPipeOwning owning)
        {
            PipePoint = pipePoint;
            AttaProvider = new AttaProvider(pipePoint);
        }

        private IPipePoint PipePoint { get; }

        private AttaProvider AttaProvider { get; }

        public IAddinElement IdentificationElement => PipePoint.Element;

        public IAddinAttaElement MasterAtta => AttaProvider.MasterAtta;

        public IEnumerable<IAddinAttaElement> Attas => AttaProvider.Attas;

        /// <summary>
        /// A support needs building when one of its attas is gone, no longer sits at the pipe point, or keeps another pipe
        /// clearance than the context gives.
        /// </summary>
        public bool RequiresBuild(IPipeSupportBuildContext context)
        {
            return Attas.Any(a => !a.IsUsable()
                                  || !a.Position.IsLike(context.PreData.HeadPosition)
                                  || !a.DesignParameter.TryGetValue(AttaDataset.PipeClearance, out var clearance)
                                  || !clearance.IsLike(context.PreData.PipeClearance));
        }

        public void Build(IPackage package, IPipeSupportBuildContext context)
        {
            AttaProvider.ResetCounter();
            context.GetNextAtta = AttaProvider.GetNext;
            foreach (var brick in package.Bricks.OfType<IBuildablePipeBrick>())
                brick.Build(context);
            AttaProvider.DeleteCurrentlyUnused();
        }

        public void Delete()
        {
            AttaProvider.DeleteAll();
        }
    }
}
