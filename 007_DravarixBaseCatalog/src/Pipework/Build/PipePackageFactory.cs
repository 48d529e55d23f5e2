/*
 * Turns start bricks into pipe packages and defines the resting bricks. A resting brick skips
 * combination and becomes a one-brick resting package, while every other brick goes through the
 * brick combiner with a pipe package factory. The four resting bricks share one family and are
 * built once as statics. Building one delegates to the globally configured main pipework builder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Pipework.Build
{
    public static class PipePackageFactory
    {
        public static IList<IPackage> GetFor(IBrick startBrick) => GetFor(Enumerable.Repeat(startBrick, 1));
        
        public static IList<IPackage> GetFor(IEnumerable<IBrick> startBricks)
        {
            // One factory is reused for all start bricks.
            var factory = PipePackage.CreateFactory();
            var packages = new List<IPackage>();
            // Output keeps input order. A non-resting brick may add zero or several packages, and
            // an empty input gives an empty list.
            foreach (var startBrick in startBricks)
            {
                if (startBrick is RestingAttaBrick stubAtta)
                {
                    packages.Add(new RestingPipePackage(stubAtta));
                }
                else
                {
                    packages.AddRange(BrickCombiner.GetFor(Enumerable.Repeat(startBrick, 1), factory));
                }
            }

            return packages;
        }
    }
    
    public static class RestingBricks
    {
        private static IBaseData RestingPipeData { get; } = new AttaData("RestingPipe");
        private static IBaseData RestingTrayData { get; } = new AttaData("RestingCableTray");
        private static IBaseData RestingHvacData { get; } = new AttaData("RestingHvac");
        private static IBaseData RestingCwayData { get; } = new AttaData("RestingCableWay");
        /// <summary>
        /// Static initializers run in textual order, so the data objects and this family must stay
        /// above the bricks, whose constructors read Family.
        /// </summary>
        internal static IFamily Family { get; } = Identification.Identification.AddFamily("Resting", "Resting", RestingPipeData);
        
        public static RestingAttaBrick RestingPipe { get; } =
            new RestingAttaBrick(RestingPipeData, PipeSupportProperties.PipeSupport);

        public static RestingAttaBrick RestingTray { get; } =
            new RestingAttaBrick(RestingTrayData, PipeSupportProperties.CableTraySupport);
            
        public static RestingAttaBrick RestingHvac { get; } =
            new RestingAttaBrick(RestingHvacData, PipeSupportProperties.HvacSupport);

        public static RestingAttaBrick RestingCway { get; } =
            new RestingAttaBrick(RestingCwayData, PipeSupportProperties.CableWaySupport);
            
        public static IBrick[] All { get; } = {RestingPipe, RestingTray, RestingHvac, RestingCway};
    }
    
    public class RestingAttaBrick : Brick, IBuildablePipeBrick
    {
        public RestingAttaBrick(IBaseData data, params IPresentProperty[] routingTypes) : base(data.Caption)
        {
            Data = data;
            InformationStates.Add(routingTypes);
            this.DemandOneOf(routingTypes);
            IdentifierOrNull = Identification.Identification.AddIdentifier(Data, RestingBricks.Family, "");
            
            // Registration is skipped when every routing type is cable way support or none is
            // given, so RestingCway is never registered with the identification registry.
            if (routingTypes.Any(r => r != PipeSupportProperties.CableWaySupport))
            {
                IdentificationRegistry.Register<RestingAttaBrick>(data.Blueprint, this);
            }
        }
    
        public IBaseData Data { get; }
        
        public IIdentifier IdentifierOrNull { get; }
        
        public Func<Bitmap?> GetPic => Data?.GetPic;
        
        /// <summary>
        /// Uses the main builder, unlike steel clamp bricks, which use the sub builder.
        /// </summary>
        public void Build(IPipeSupportBuildContext context) => CatalogConfiguration.MainPipeworkBuilder.Build(this, context);
    }
}
