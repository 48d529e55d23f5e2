using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.PipeSupport;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;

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
            Owning = owning;
            AttaProvider = new AttaProvider(pipePoint);
        }

        private IPipePoint PipePoint { get; }

        private IPipeOwning Owning { get; }

        private AttaProvider AttaProvider { get; }

        public IAddinElement IdentificationElement => PipePoint.Element;

        public IAddinAttaElement MasterAtta => AttaProvider.MasterAtta;

        public IEnumerable<IAddinAttaElement> Attas => AttaProvider.Attas;

        /// <summary>
        /// A support needs building when one of its attas is gone or its tail no longer touches the owning where the context puts it.
        /// </summary>
        public bool RequiresBuild(IPipeSupportBuildContext context)
        {
            if (!Attas.All(a => a.IsUsable()))
                return true;

            var tail = PipePoint.TailPosition;
            return tail == null || context.PreData.TailPosition == null || !tail.IsLike(context.PreData.TailPosition);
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

        public override string ToString() => $"Pipe support at {PipePoint.FullName} on {Owning}";
    }
}
