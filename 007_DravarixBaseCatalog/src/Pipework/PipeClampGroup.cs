/*
 * Models a family of pipe clamps that share one config id and caption, and keeps its clamps sorted
 * by default width. GetStartBricks links each clamp's bricks, per supported rod size, to the
 * bricks of every supported linkage palette. Single-connection palettes attach to a lonely brick;
 * dual ones attach to a junior brick, which itself follows a senior brick. Only bricks that
 * received a link are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework
{
    public class PipeClampGroup : IConfigGroup
    {
        private readonly LinkagePalette[] _supportedLinkagePalettes;
        public IFamily Family { get; }
        public string ConfigId { get { return Family.DravarixId; } }
        public string ConfigCaption { get { return Family.Caption; } }

        public IEnumerable<IConfigEntry> ConfigEntries
        {
            get
            {
                foreach (var clamp in OrderedClamps)
                {
                    yield return clamp;
                }
            }
        }

        public ICollection<PipeClamp> OrderedClamps { get; private set; }

        public PipeClampGroup(string dravarixId, string caption, LinkagePalette[] supportedLinkagePalettes)
        {
            // Registering the family happens during construction, and ConfigId and ConfigCaption
            // read from it.
            this.Family = Identification.Identification.AddFamily(dravarixId, caption, null);
            this.OrderedClamps = new List<PipeClamp>();

            this._supportedLinkagePalettes = supportedLinkagePalettes;
        }

        protected void AddClamp(PipeClamp clamp)
        {
            this.OrderedClamps.Add(clamp);
            // The list is re-sorted and replaced on every add, so a reference to the old
            // collection misses later clamps; OrderBy is stable, so equal widths keep insertion
            // order.
            this.OrderedClamps = this.OrderedClamps.OrderBy(c => c.DefaultClampWidth).ToList();
        }

        private PipeClampBrick CreateJuniorBrick(PipeClamp clamp, PipeClampBrick seniorPipeClampBrick)
        {
            PipeClampBrick juniorBrick = clamp.GetBricks(BrickType.Junior);

            seniorPipeClampBrick.AddSuccessor(juniorBrick);

            return juniorBrick;
        }

        public IEnumerable<IBrick> GetStartBricks()
        {
            foreach (var clamp in this.OrderedClamps)
            {
                // Each brick type is built only when a palette of the matching connection type has
                // a brick for one of the clamp's rod sizes.
                DravarixLazy<PipeClampBrick> lonelyPipeClampBrick = new DravarixLazy<PipeClampBrick>(() => clamp.GetBricks(BrickType.Lonely));
                DravarixLazy<PipeClampBrick> seniorPipeClampBrick = new DravarixLazy<PipeClampBrick>(() => clamp.GetBricks(BrickType.Senior));
                // Forcing the junior also forces the senior and makes the junior its successor, so
                // a dual chain runs senior, junior, linkage.
                DravarixLazy<PipeClampBrick> juniorPipeClampBrick = new DravarixLazy<PipeClampBrick>(() => this.CreateJuniorBrick(clamp, seniorPipeClampBrick.Value));

                foreach (var rodSizeData in clamp.SupportedRodSizes)
                {
                    foreach (var linkagePalette in this._supportedLinkagePalettes)
                    {
                        foreach (var linkageBrick in linkagePalette.GetBricksByRod(rodSizeData.RodSize))
                        {
                            switch (linkagePalette.ConnectionType)
                            {
                                case ConnectionType.Single:
                                    lonelyPipeClampBrick.Value.GetBricksByRod(rodSizeData.RodSize).AddSuccessor(linkageBrick); 
                                    break;
                                case ConnectionType.Dual:
                                    juniorPipeClampBrick.Value.GetBricksByRod(rodSizeData.RodSize).AddSuccessor(linkageBrick);
                                    break;
                                default:
                                    DravarixLog.Error($"{clamp.DravarixId}: Encountered invalid connection type {linkagePalette.ConnectionType} while linking to linkage palettes");
                                    break;
                            }
                        }
                    }
                }

                // A clamp with no matching linkage bricks yields nothing; the junior is not
                // yielded, because it is reached through the senior.
                if (lonelyPipeClampBrick.ValueWasInitialised)
                    yield return lonelyPipeClampBrick.Value;

                if (seniorPipeClampBrick.ValueWasInitialised)
                    yield return seniorPipeClampBrick.Value;
            }
        }
    }
}
