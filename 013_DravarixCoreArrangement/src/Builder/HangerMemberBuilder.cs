 /*
  * Builds one hanger member from a brick and connects it to the members built before it through
  * the shared restraint builder. The brick's provided states choose how the member is built. First
  * they switch the builder's mode. Then they pick the leave bore and the screw-in depth that go
  * into the design parameters. Each lookup checks its state flags in a fixed priority order, and
  * the lookups are virtual so subclasses can change them.
  */
 using System;
 using Dravarix.Core.Arrangement.Combinatorics;
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.FixationAid;
 using Dravarix.Core.Arrangement.PipeSupport;
 using Dravarix.Core.Elements;
 using Dravarix.Core.Elements.Catalogue;
 using Dravarix.Core.Elements.Design;
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Core.Geometry;
 using Dravarix.Base.Catalog.Combination;
 using Dravarix.Base.Catalog.Pipework.Build;
 
 namespace Dravarix.Core.Arrangement.Builder
 {
   public class HangerMemberBuilder
   {
     protected IPipeSupportBuildContext Context { get; }
     protected IHangerBrick Brick { get; }
 
     public HangerMemberBuilder(IPipeSupportBuildContext context, IHangerBrick brick)
     {
       Context = context;
       Brick = brick;
     }
 
     public void Build()
     {
       // A brick without a catalogue spec produces nothing, and the builder's mode stays as it
       // was.
       if (Brick.CatSpec == null)
         return;
 
       // The mode is switched before CreateAndConnect so that the new member is created under the
       // mode this brick asks for.
       Context.RestraintBuilder.ChangeBuildModeAccordingTo ( Brick.ProvidedStates );
       Context.RestraintBuilder.CreateAndConnect(Brick.CatSpec, GetLeaveBore(), GetDesignParameters());
     }
 
     /// <summary>
     /// Priority order is an explicit LeaveBore value, then the section-width flag, then the
     /// dowel-spread flag, then the builder's last bore plus an optional delta. For example,
     /// LastBore 20 with LeaveBoreDelta 4 gives 24, and with no delta it gives 20.
     /// </summary>
     protected virtual double GetLeaveBore()
     {
       if (Brick.ProvidedStates.TryGetStateOf(HangerMemberProperties.LeaveBore, out double leaveBore))
         return leaveBore;
 
       if (Brick.ProvidedStates.Contains ( HangerMemberProperties.UseSectionWidthAsLeaveBore ) )
         return Context.PreData.OwningWidth;
 
       if (Brick.ProvidedStates.Contains ( HangerMemberProperties.UseDowelSpreadAsLeaveBore ) )
         return Context.PackageData.DowelSpread;
 
       return Context.RestraintBuilder.LastBore + Brick.ProvidedStates.GetStateOf( HangerMemberProperties.LeaveBoreDelta, 0);
     }
 
     /// <summary>
     /// The first flag found wins. The nut-on-scla case is negative: PhysicalHeight 10 and
     /// HeleToSclaScrewInDepth 15 give -25. When no flag is set the result is 0.
     /// </summary>
     protected virtual double GetScrewInDepth()
     {
       if (Brick.ProvidedStates.Contains ( ScrewProperties.UsePclaDepth ))
         return Context.PackageData.PclaToHeleScrewInDepth;
       if (Brick.ProvidedStates.Contains ( ScrewProperties.UseNutOnSclaDepth ))
         return -Brick.PhysicalHeight - Context.PackageData.HeleToSclaScrewInDepth;
       if (Brick.ProvidedStates.Contains ( ScrewProperties.UseSocketOnSclaDepth ))
         return -Brick.PhysicalHeight;
       if (Brick.ProvidedStates.Contains ( ScrewProperties.UseSclaDepth ))
         return Context.PackageData.HeleToSclaScrewInDepth;
       if (Brick.ProvidedStates.Contains ( ScrewProperties.UseShoeFixationDepth ))
         return Context.PackageData.ShoeFixationDepth;
       return 0;
     }
 
     protected virtual double[] GetDesignParameters()
     {
       // The array holds the entry bore, the leave bore and the screw-in depth, in that order.
       // LastBore is read while Build evaluates its arguments, before CreateAndConnect runs, so it
       // is the bore of the previous member.
       return new[] { Context.RestraintBuilder.LastBore, GetLeaveBore(), GetScrewInDepth() };
     }
   }
 }
