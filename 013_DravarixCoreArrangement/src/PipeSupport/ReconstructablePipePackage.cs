using System;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    /// <summary>
    /// When a pipe support is build column inside the hierarchy,
    /// we reconstruct one from the brick chain of the actual object,
    /// but without some of its requirements.
    /// </summary>
    public class ReconstructablePipePackage : PipePackage
    {
        #region Singleton

        /// <summary>
        /// We use a BrickCopier in order to memoize all created BrickRows, but we
        /// can reconstruct the requirements from the Id inside the BuildAction, so
        /// we don't need to memoize them as they are recreated from the PipeLabel inside
        /// the hierarchy. Don't mix this with <see cref="PipeSupportGenerator"/>s Copier.
        /// </summary>
        public static IBrickRowCopier<PipePackage, ReconstructablePipePackage> Copier { get; } =
            new BrickRowCopier<PipePackage, ReconstructablePipePackage>(br =>
            {
                var copy = new ReconstructablePipePackage(br);
                copy.Finish();
                return copy;
            });

        /// <summary>
        /// Ignore some requirements from the original, when copying to ths one.
        /// </summary>
        public static IList<IProperty> IgnoreProperties { get; } =
            new List<IProperty>();

        public ReconstructablePipePackage(PipePackage original) : base(original)
        {
        }

        #endregion

        /// <summary>
        /// Requirements to demander properties (and to the ones in <see cref="IgnoreProperties"/>)
        /// are removed. The BrickRow is then demanded by a RowFamily requirement.
        /// </summary>
        protected override void CollectRequirements()
        {
            base.CollectRequirements();
            // this removes the demands and the requirements to ignored properties
            Requirements.RemoveWhere(r => r is IPropertyRequirement pr &&
                                          (pr.Property is IDemanderPresentProperty || IgnoreProperties.Contains(pr.Property)));
            // this demands the BrickRow based on its Id
            Demand(FavouriteProperties.PipeworkFamilyRow.GetAnyRequirement(Id.RowFamily));
        }
    }
}
