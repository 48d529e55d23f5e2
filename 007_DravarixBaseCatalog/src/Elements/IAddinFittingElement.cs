/*
 * A design element placed as a fitting: extra blueprints, a position-line identifier, a local
 * position and a master joint. Orientation is read through IsNormalOriented but changed only by
 * the two set methods. Position is set from a connection side or an explicit position.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Geometry;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Elements
{
    public interface IAddinFittingElement : IAddinDesignElement
    {
        IEnumerable<IBlueprint> AdditionalBlueprints { get; set; }

        bool IsNormalOriented { get; }

        IPLineIdentifier PLineIdentifier { get; }

        IPosition LocalPosition { get; set; }

        IAddinJointElement MasterJoint { get; set; }

        void SetNormalOrientation();

        void SetInvertedOrientation();

        void SetPosition(ConnectionSide side);

        void SetPosition(IPosition explicitPosition);
    }
}
