/*
 * Builds the StateSet that describes a connection from its pre-selection data: attached presence,
 * bracing angle, end side, connection kind and the states for each relationship. When the attached
 * main profile is not an AddinProfile, the set stays empty. Cap adds Unconnected on its own, while
 * Start, End and Passing exclude one another, and so do Regular, Bracing, Cross, Parallel and
 * Coupling. In each group only the first side that matches, in code order, adds its state. So a
 * side partly in both Start and End records only Start. Each connection kind adds its own
 * relationship states plus the owning states.
 */
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
    public class ConnectionCircumstances 
    {
        public StateSet States { get; } = new StateSet();

        public ConnectionCircumstances(ISteelPreSelectionData dat)
        {
            var attached = dat.AttachedMainProfile as AddinProfile;

            if(attached == null)
            {
                return;
            }

            States.Add(attached.AsAttached.Present);
            States.Add(EndConnectorProperties.BracingAngle.GetState(dat.Angle));
            States.Add(SteelStates.GetStatesForAttached(dat));

            // Cap is tested on its own, so Unconnected can be added alongside Start, End or
            // Passing.
            if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Cap))
            {
                States.Add(SteelConnectionProperties.Unconnected);
            }

            if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Start))
            {
                States.Add(SteelConnectionProperties.Start);
            }
            else if(dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.End))
            {
                States.Add(SteelConnectionProperties.End);
            }
            else if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Passing))
            {
                States.Add(SteelConnectionProperties.Passing);
            }

            // The general attached–owning relationship states are added for every side, before the
            // states for the specific kind.
            States.Add(SteelStates.GetStatesForAttachedOwningRelationship(dat));

            if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Regular))
            {
                States.Add(SteelConnectionProperties.Regular);
                States.Add(SteelStates.GetStatesForRegularAttachedOwningRelationship(dat));
                States.Add(SteelStates.GetStatesForOwning(dat, null));
            }
            else if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Bracing))
            {
                States.Add(SteelConnectionProperties.Bracing);
                States.Add(SteelStates.GetStatesForBracingAttachedOwningRelationship(dat));
                States.Add(SteelStates.GetStatesForOwning(dat, null));
            }
            else if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Cross))
            {
                States.Add(SteelConnectionProperties.Cross);
                States.Add(SteelStates.GetStatesForCrossAttachedOwningRelationship(dat));
                States.Add(SteelStates.GetStatesForOwning(dat, null));
            }
            else if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Parallel))
            {
                States.Add(SteelConnectionProperties.Parallel);
                States.Add(SteelStates.GetStatesForParallelAttachedOwningRelationship(dat));
                States.Add(SteelStates.GetStatesForOwning(dat, null));
            }
            else if (dat.Side.IsPartlyIn(Elements.Helper.ConnectionSide.Coupling))
            {
                States.Add(SteelConnectionProperties.Coupling);
                // The data is cast to ICouplingPreSelectionData here, and only for coupling sides.
                States.Add(SteelStates.GetStatesForCouplingRelationship(dat as ICouplingPreSelectionData));
                States.Add(SteelStates.GetStatesForOwning(dat, null));
            }
        }
    }
}
