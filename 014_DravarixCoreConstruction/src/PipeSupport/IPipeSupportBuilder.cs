/*
 * Contract for building pipe support elements from a chosen pipe package in a build context, with
 * RequiresBuild, Delete and the identifying element.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Construction.PipeSupport
{
    public interface IPipeSupportBuilder
    {
        IAddinElement IdentificationElement { get; }
        AttaProvider AttaProvider { get; }

        bool RequiresBuild(IPipeSupportBuildContext context);
        void Build(PipePackage package, IPipeSupportBuildContext context);
        void Delete();
    }
}
