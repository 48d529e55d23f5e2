/*
 * Bundles the pre-selection, post-selection and package data handed to pipework builders, plus a
 * settable callback for fetching the next attachment element.
 */
using System;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Pipework.Build;
using Dravarix.Base.Catalog.Pipework.Fullblock;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.Pipework
{
    public class PipeSupportBuildContext : IPipeSupportBuildContext
    {
        public PipeSupportBuildContext(IPipePreSelectionData preData, IPipePostSelectionData postData, IPipePackageData packageData)
        {
            PreData = preData;
            PostData = postData;
            PackageData = packageData;
        }
    
        public IPipePreSelectionData PreData { get; }
        public IPipePostSelectionData PostData { get; }
    
        public IPipePackageData PackageData { get; }

        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public Func<IAddinAttaElement> GetNextAtta { get; set; }
    }
}
