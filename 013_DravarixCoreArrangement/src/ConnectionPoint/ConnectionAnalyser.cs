/*
 * Works out the connection data for an addin that has just been attached to a steel owning
 * element. The constructor only stores the pair, and Apply does the work. Apply picks a
 * pre-selection data class from the owning's connection side, builds ConnectionCircumstances from
 * it to get the connection states, and then queues the connected collectors for refresh.
 * SteelPreSelectionData and States mean nothing until Apply has run with a non-null Attached.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.Owning;
using Dravarix.Base.Catalog.Steelwork.SmallParts;

namespace Dravarix.Core.Arrangement.ConnectionPoint
{
    public class ConnectionAnalyser : IStatesProvider
    {
        /// <summary>
        /// The addin that just has been attach to <see cref="IElement.Owning"/> by the user.
        /// </summary>
        public IAddinSectionElement Attached { get; }

        /// <summary>
        /// The element to which the addin has been connected.
        /// Never <see langword="null"/>
        /// </summary>
        public ISteelOwning Owning { get; }

        public ISteelPreSelectionData SteelPreSelectionData { get; private set; }

        public IList<IStatesCollector> ConnectedCollectors { get; } = new List<IStatesCollector>();

        /// <summary>
        /// States starts as a StateSet built from a null sequence and is replaced in Apply.
        /// </summary>
        public StateSet States { get; set; } = new StateSet((IEnumerable<IState>)null);

        /// <param name="owning">
        /// Never <see langword="null"/>.
        /// </param>
        public ConnectionAnalyser(IAddinSectionElement attached, ISteelOwning owning)
        {
            Attached = attached;
            this.Owning = owning;
        }

        public void Apply()
        {
            // With no attached addin, Apply returns early. SteelPreSelectionData keeps its
            // previous value, States is not replaced and no collector is queued.
            if (this.Attached is null)
            {
                return;
            }

            // The side is tested for Corner, then Cross, then Coupling, and the first match wins.
            // A side that is partly in both Corner and Cross gets bracing data. A side in none of
            // them falls back to the regular data.
            if (this.Owning.Side.IsPartlyIn(ConnectionSide.Corner))
            {
                SteelPreSelectionData = new BracingSteelPreSelectionData(Attached, Owning);
            }
            else if (this.Owning.Side.IsPartlyIn(ConnectionSide.Cross))
            {
                SteelPreSelectionData = new CrossSteelPreSelectionData(Attached, Owning);
            }
            else if (this.Owning.Side.IsPartlyIn(ConnectionSide.Coupling))
            {
                SteelPreSelectionData = new CouplingSteelPreSelectionData(Attached, Owning);
            }
            else
            {
                SteelPreSelectionData = new RegularSteelPreSelectionData(Attached, Owning);
            }

            var circum = new ConnectionCircumstances(this.SteelPreSelectionData);
            this.States = circum.States;
            // Queued only after States has been replaced, so the collectors refresh against the
            // new states.
            FilterStateManager.EnqueueRefreshables(this.ConnectedCollectors);
        }
    }
}
