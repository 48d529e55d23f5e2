/*
 * Fixes the layout of a piercing end-connector palette: ten lonely positions, six senior and six
 * junior positions derived from the top, bottom and side top/bottom lonely bricks, and a pairing
 * of each senior with juniors at the opposite height. AddPositionStates gives each brick provided
 * states chosen by fitting type and position, and lonely side bricks also carry a senior state for
 * their own side and a junior state for the other side. The class stays abstract because the
 * creation of the connectors themselves is left to subclasses.
 */
using System;
using Dravarix.Core.Arrangement.Cache;
using Dravarix.Core.Arrangement.Combinatorics;
using Dravarix.Core.Arrangement.Configuration;
using Dravarix.Core.Arrangement.Identification;

namespace Dravarix.Core.Arrangement.Steelwork.EndConnectors
{
    public abstract class PiercingEndConnectorPalette : AbstractConnectorPalette<EndConnectorBrick>
    {
        /// <summary>
        /// Ten lonely bricks: top, bottom, two centre positions, and top, centre and bottom on each
        /// side; all are set in BuildBricks.
        /// </summary>
        public EndConnectorBrick LonelyTop { get; private set; }
        public EndConnectorBrick LonelyBottom { get; private set; }
        public EndConnectorBrick LonelyCenterTop { get; private set; }
        public EndConnectorBrick LonelyCenterBottom { get; private set; }
        public EndConnectorBrick LonelyFirstTop { get; private set; }
        public EndConnectorBrick LonelyFirstCenter { get; private set; }
        public EndConnectorBrick LonelyFirstBottom { get; private set; }
        public EndConnectorBrick LonelySecondTop { get; private set; }
        public EndConnectorBrick LonelySecondCenter { get; private set; }
        public EndConnectorBrick LonelySecondBottom { get; private set; }

        /// <summary>
        /// Seniors exist only for top, bottom and the top and bottom of each side; there are no
        /// centre seniors.
        /// </summary>
        public EndConnectorBrick SeniorTop { get; private set; }
        public EndConnectorBrick SeniorBottom { get; private set; }
        public EndConnectorBrick SeniorFirstTop { get; private set; }
        public EndConnectorBrick SeniorFirstBottom { get; private set; }
        public EndConnectorBrick SeniorSecondTop { get; private set; }
        public EndConnectorBrick SeniorSecondBottom { get; private set; }

        /// <summary>
        /// Juniors cover the same six positions as the seniors.
        /// </summary>
        public EndConnectorBrick JuniorTop { get; private set; }
        public EndConnectorBrick JuniorBottom { get; private set; }
        public EndConnectorBrick JuniorFirstTop { get; private set; }
        public EndConnectorBrick JuniorFirstBottom { get; private set; }
        public EndConnectorBrick JuniorSecondTop { get; private set; }
        public EndConnectorBrick JuniorSecondBottom { get; private set; }

        protected PiercingEndConnectorPalette(ICachedSteelwork cachedSteelwork, IFamily family, int pieces) : base(cachedSteelwork, family, pieces)
        {
        }

        /// <summary>
        /// Lonely bricks must be built first: the senior and junior getters read Positioning and
        /// SubPositioning from the lonely brick they receive, and a still-unassigned property would
        /// be null there. The call order also fixes the order of Lonelys, Seniors and Juniors, and
        /// so of All and Starters.
        /// </summary>
        protected override void BuildBricks()
        {
            // Top and bottom use SubPositioning.None; AddPositionStates only looks at the
            // sub-position for the two sides.
            LonelyTop = GetLonelyConnectorOrNull(Positioning.Top, SubPositioning.None);
            LonelyBottom = GetLonelyConnectorOrNull(Positioning.Bottom, SubPositioning.None);
            // The centre lonely bricks get no senior or junior counterpart below, and CreatePairs
            // leaves them unpaired.
            LonelyCenterTop = GetLonelyConnectorOrNull(Positioning.CenterTop, SubPositioning.None);
            LonelyCenterBottom = GetLonelyConnectorOrNull(Positioning.CenterBottom, SubPositioning.None);
            // Each side gets three lonely sub-positions, but only the top and bottom ones are
            // reused for seniors and juniors.
            LonelyFirstTop = GetLonelyConnectorOrNull(Positioning.FirstSide, SubPositioning.Top);
            LonelyFirstCenter = GetLonelyConnectorOrNull(Positioning.FirstSide, SubPositioning.Center);
            LonelyFirstBottom = GetLonelyConnectorOrNull(Positioning.FirstSide, SubPositioning.Bottom);
            LonelySecondTop = GetLonelyConnectorOrNull(Positioning.SecondSide, SubPositioning.Top);
            LonelySecondCenter = GetLonelyConnectorOrNull(Positioning.SecondSide, SubPositioning.Center);
            LonelySecondBottom = GetLonelyConnectorOrNull(Positioning.SecondSide, SubPositioning.Bottom);

            // Each senior copies the positions of its lonely brick; passing a centre brick here
            // would throw in AddPositionStates, because seniors have no case for centre positions.
            SeniorTop = GetSeniorConnectorOrNull(LonelyTop);
            SeniorBottom = GetSeniorConnectorOrNull(LonelyBottom);
            SeniorFirstTop = GetSeniorConnectorOrNull(LonelyFirstTop);
            SeniorFirstBottom = GetSeniorConnectorOrNull(LonelyFirstBottom);
            SeniorSecondTop = GetSeniorConnectorOrNull(LonelySecondTop);
            SeniorSecondBottom = GetSeniorConnectorOrNull(LonelySecondBottom);

            // Juniors are derived from the same six lonely bricks as the seniors.
            JuniorTop = GetJuniorConnectorOrNull(LonelyTop);
            JuniorBottom = GetJuniorConnectorOrNull(LonelyBottom);
            JuniorFirstTop = GetJuniorConnectorOrNull(LonelyFirstTop);
            JuniorFirstBottom = GetJuniorConnectorOrNull(LonelyFirstBottom);
            JuniorSecondTop = GetJuniorConnectorOrNull(LonelySecondTop);
            JuniorSecondBottom = GetJuniorConnectorOrNull(LonelySecondBottom);
        }

        /// <summary>
        /// Links each senior to juniors at the opposite height. For example, SeniorTop is followed
        /// only by JuniorBottom, and SeniorFirstTop by JuniorFirstBottom or JuniorSecondBottom, so
        /// side seniors accept a junior on either side.
        /// </summary>
        protected override void CreatePairs()
        {
            // Top and bottom seniors get exactly one successor each.
            SeniorTop.AddSuccessors(JuniorBottom);
            SeniorBottom.AddSuccessors(JuniorTop);
            // Side seniors get two successors, one from each side, both at the opposite height.
            SeniorFirstTop.AddSuccessors(JuniorFirstBottom, JuniorSecondBottom);
            SeniorFirstBottom.AddSuccessors(JuniorFirstTop, JuniorSecondTop);
            SeniorSecondTop.AddSuccessors(JuniorFirstBottom, JuniorSecondBottom);
            SeniorSecondBottom.AddSuccessors(JuniorFirstTop, JuniorSecondTop);
        }

        /// <summary>
        /// Chooses states through nested switches on fitting type, positioning and sub-position;
        /// any combination without a case throws ArgumentOutOfRangeException. Examples are a senior
        /// at CenterTop or a senior side brick with SubPositioning.Center. BuildBricks only
        /// requests combinations that have a case.
        /// </summary>
        protected override void AddPositionStates(IBrick brick, FittingType type, Positioning positioning, SubPositioning subPositioning)
        {
            switch (type)
            {
                case FittingType.Lonely:
                    switch (positioning)
                    {
                        // Top, bottom and centre lonely bricks get a single lonely state each,
                        // unlike the side bricks below.
                        case Positioning.Top:
                            brick.ProvidedStates.Add(LonelyEndSteelProperties.Top);
                            break;
                        case Positioning.Bottom:
                            brick.ProvidedStates.Add(LonelyEndSteelProperties.Bottom);
                            break;
                        case Positioning.CenterTop:
                            brick.ProvidedStates.Add(LonelyEndSteelProperties.CenterTop);
                            break;
                        case Positioning.CenterBottom:
                            brick.ProvidedStates.Add(LonelyEndSteelProperties.CenterBottom);
                            break;
                        // A lonely side brick provides three states: its own lonely state, the
                        // senior state for the same side and height, and the junior state for the
                        // other side at the same height. For example, LonelyFirstTop provides
                        // lonely FirstTop, senior FirstTop and junior SecondTop.
                        case Positioning.FirstSide:
                            switch (subPositioning)
                            {
                                case SubPositioning.Top:
                                    brick.ProvidedStates.Add(LonelyEndSteelProperties.FirstTop);
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstTop);
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondTop);
                                    break;
                                case SubPositioning.Center:
                                    brick.ProvidedStates.Add(LonelyEndSteelProperties.FirstCenter);
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstCenter);
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondCenter);
                                    break;
                                case SubPositioning.Bottom:
                                    brick.ProvidedStates.Add(LonelyEndSteelProperties.FirstBottom);
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstBottom);
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondBottom);
                                    break;
                                default:
                                    // Only Top, Center and Bottom are valid for a side; None falls
                                    // through to here and throws.
                                    throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                            }

                            break;
                        // Mirror of the first side: the junior state points at the first side, so
                        // LonelySecondBottom provides lonely SecondBottom, senior SecondBottom and
                        // junior FirstBottom.
                        case Positioning.SecondSide:
                            switch (subPositioning)
                            {
                                case SubPositioning.Top:
                                    brick.ProvidedStates.Add(LonelyEndSteelProperties.SecondTop);
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondTop);
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstTop);
                                    break;
                                case SubPositioning.Center:
                                    brick.ProvidedStates.Add(LonelyEndSteelProperties.SecondCenter);
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondCenter);
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstCenter);
                                    break;
                                case SubPositioning.Bottom:
                                    brick.ProvidedStates.Add(LonelyEndSteelProperties.SecondBottom);
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondBottom);
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstBottom);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
                    }

                    break;
                // Each senior carries only its own senior state; the accepted cases are exactly
                // the six positions built in BuildBricks.
                case FittingType.Senior:
                    switch (positioning)
                    {
                        case Positioning.Top:
                            brick.ProvidedStates.Add(SeniorEndSteelProperties.Top);
                            break;
                        case Positioning.Bottom:
                            brick.ProvidedStates.Add(SeniorEndSteelProperties.Bottom);
                            break;
                        // A senior side brick has no Center case, so SubPositioning.Center reaches
                        // the default and throws.
                        case Positioning.FirstSide:
                            switch (subPositioning)
                            {
                                case SubPositioning.Top:
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstTop);
                                    break;
                                case SubPositioning.Bottom:
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.FirstBottom);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                            }

                            break;
                        case Positioning.SecondSide:
                            switch (subPositioning)
                            {
                                case SubPositioning.Top:
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondTop);
                                    break;
                                case SubPositioning.Bottom:
                                    brick.ProvidedStates.Add(SeniorEndSteelProperties.SecondBottom);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
                    }

                    break;
                // Juniors follow the same structure as seniors, with one junior state each and no
                // centre cases.
                case FittingType.Junior:
                    switch (positioning)
                    {
                        case Positioning.Top:
                            brick.ProvidedStates.Add(JuniorEndSteelProperties.Top);
                            break;
                        case Positioning.Bottom:
                            brick.ProvidedStates.Add(JuniorEndSteelProperties.Bottom);
                            break;
                        case Positioning.FirstSide:
                            switch (subPositioning)
                            {
                                case SubPositioning.Top:
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstTop);
                                    break;
                                case SubPositioning.Bottom:
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.FirstBottom);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                            }

                            break;
                        case Positioning.SecondSide:
                            switch (subPositioning)
                            {
                                case SubPositioning.Top:
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondTop);
                                    break;
                                case SubPositioning.Bottom:
                                    brick.ProvidedStates.Add(JuniorEndSteelProperties.SecondBottom);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException(nameof(subPositioning), subPositioning, null);
                            }

                            break;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(positioning), positioning, null);
                    }

                    break;
                // Any fitting type other than lonely, senior or junior throws.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
