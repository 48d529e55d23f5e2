/*
 * A combination of bricks with an id, family, information states and soft requirements. It accepts
 * demanded and recommended requirables, reports validity and whether it has a start and an end,
 * and has a Finish step.
 */
using System.Collections.Generic;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Combination
{
    public interface IPackage : IDemander, IPictured
    {
        RowIdentifier Id { get; }

        RowFamily Family { get; }

        IBrick[] Bricks { get; }

        StateSet InformationStates { get; }

        IEnumerable<IRequirement> SoftRequirements { get; }

        bool IsValid { get; }

        bool HasStart();

        bool HasEnd();

        void Finish();

        void Recommend(IRequirable requirable);
    }
}
