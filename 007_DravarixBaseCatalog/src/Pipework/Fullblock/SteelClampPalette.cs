/*
 * Lazily creates and caches steel clamp bricks for one fixation, one per brick type, and links
 * them into chains. A lonely brick leads straight to the end bricks, while a senior brick leads to
 * a junior brick that leads to the end bricks. Information states, provided states and
 * requirements gathered in the constructor are copied onto each lonely and senior brick when it is
 * created. Fixations listed in the shared static set turn senior requests into lonely ones. The
 * helper palette serves one fixed brick for both roles.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Combinatorics;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Infrastructure;

namespace Dravarix.Base.Catalog.Pipework.Fullblock
{
    public class SteelClampPalette : ISteelClampPalette
    {
        /// <summary>
        /// Shared by all palettes and checked on every Senior read, so a fixation added here
        /// affects all later reads of every palette with that fixation.
        /// </summary>
        public static ICollection<IPresentProperty> SingleSetFixations { get; } =
            new HashSet<IPresentProperty>();

        private readonly IDictionary<BrickType, SteelClampBrick> _pipeBricks
            = new Dictionary<BrickType, SteelClampBrick>();

        private readonly IFamily _family;
        private readonly IBrick[] _endBricks;

        /// <summary>
        /// The shorter constructors default onlyOrthogonal to true and the steel clamp distance to
        /// none.
        /// </summary>
        public SteelClampPalette(IFamily family, string dravarixId, IPresentProperty fixation, params PipeEndBrick[] endBricks) : this(
            family, dravarixId, fixation, true, null, endBricks)
        {
        }

        public SteelClampPalette(IFamily family, string dravarixId, IPresentProperty fixation, bool onlyOrthogonal, params PipeEndBrick[] endBricks) : this(
            family, dravarixId, fixation, onlyOrthogonal, null, endBricks)
        {
        }

        public SteelClampPalette(IFamily family, string dravarixId, IPresentProperty fixation, IRangeState? steelClampDistanceOrNull, params PipeEndBrick[] endBricks) : this(
            family, dravarixId, fixation, true, steelClampDistanceOrNull, endBricks)
        {
        }
        
        public SteelClampPalette(IFamily family, string dravarixId, IPresentProperty fixation, bool onlyOrthogonal, IRangeState? steelClampDistanceOrNull, params PipeEndBrick[] endBricks)
        {
            _family = family;
            _endBricks = endBricks;

            Data = new Data.AttaData(dravarixId);
            Fixation = fixation;

            InformationStates.Add(fixation.Present);
            if (steelClampDistanceOrNull != null)
            {
                ProvidedStates.Add(steelClampDistanceOrNull);
            }

            // The fixation's requirement is always added; orthogonal orientation is added only
            // when onlyOrthogonal is true.
            Requirements.Add(fixation.Require);
            if (onlyOrthogonal)
            {
                Requirements.Add(PipeSupportProperties.OrthogonalOriented);
            }
        }
            
        public IBaseData Data { get; }

        public IPresentProperty Fixation { get; }

        public ICollection<IState> InformationStates { get; } = new List<IState>();
        public ICollection<IState> ProvidedStates { get; } = new List<IState>();
        public ICollection<IRequirable> Requirements { get; } = new HashSet<IRequirable>();
            
        public IBrick Lonely => GetBrick(BrickType.Lonely);
        public virtual IBrick Senior => GetBrick(BrickType.Senior);

        protected virtual SteelClampBrick CreateBrick(IBaseData data, IFamily family, BrickType type)
        {
            var brick = new SteelClampBrick(data, family, type);
            // Cached before successors are linked, so a later GetBrick for this type returns this
            // same instance.
            _pipeBricks[type] = brick;

            switch (type)
            {
                case BrickType.Lonely:
                case BrickType.Junior:
                    brick.AddSuccessors(_endBricks);
                    break;

                case BrickType.Senior:
                    brick.AddSuccessors(GetBrick(BrickType.Junior));
                    break;
            }

            // Junior bricks return here without the palette's states and requirements, which only
            // the other types receive.
            if (type == BrickType.Junior)
            {
                return brick;
            }

            brick.InformationStates.Add(InformationStates);
            brick.ProvidedStates.Add(ProvidedStates);
            brick.Demand(Requirements);

            return brick;
        }

        private SteelClampBrick GetBrick(BrickType brickType)
        {
            // For example, with the fixation in SingleSetFixations, Senior returns the lonely
            // brick and no junior brick is created.
            if (brickType == BrickType.Senior && SingleSetFixations.Contains(Fixation))
            {
                brickType = BrickType.Lonely;
            }

            if (!_pipeBricks.TryGetValue(brickType, out var brick))
            {
                brick = CreateBrick(Data, _family, brickType);
            }

            return brick;
        }
    }

    public class SteelClampHelperPalette : ISteelClampPalette
    {
        public SteelClampHelperPalette(IBrick brick)
        {
            Lonely = brick;
            Senior = brick;
        }

        public IBrick Lonely { get; }
        public IBrick Senior { get; }
    }
}
