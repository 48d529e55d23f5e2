/*
 * Carries the data a pipe support build needs. Pre-selection, post-selection and package data are
 * fixed at construction, while the next-attachment factory and the restraint builder are optional
 * and may be set later, so they can be null.
 */
using System;
using Dravarix.Core.Elements.Helper;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class PipeSupportBuildContext : IPipeSupportBuildContext
    {
        public IPipePreSelectionData PreData { get; }

        public IPipePostSelectionData PostData { get; }

        public IPipePackageData PackageData { get; }

        public Func<IAttaLike>? GetNextAtta { get; set; }

        public IRestraintBuilder? RestraintBuilder { get; set; }

        public PipeSupportBuildContext(IPipePreSelectionData preData, IPipePostSelectionData postData,
            IPipePackageData packageData)
        {
            PreData = preData;
            PostData = postData;
            PackageData = packageData;
        }
    }
}
