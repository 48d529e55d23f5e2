/*
 * Internal contract for choosing a pipe package in the current build context, by reconstruction,
 * from the available packages or explicitly, plus Deactivate.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Core.Construction.PipeSupport
{
    internal interface IPipeSupportChooser
    {
        IPipeSupportBuildContext CurrentContext { get; }
        IEnumerable<PipePackage> AvailablePackages { get; }
        PipePackage SelectedPackage { get; }
        bool RequiresBuild();
        void ChooseByReconstruct();
        void ChooseAnAvailablePackage();
        void Choose(PipePackage row, bool allowSimilarOrDefault);
        void Deactivate();
    }
}
