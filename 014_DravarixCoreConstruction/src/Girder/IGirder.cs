using System.Collections.Generic;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;
using Dravarix.Core.Construction.ConnectionPoint;

namespace Dravarix.Core.Construction.Girder
{
    public interface IGirder : ISynchronizable
    {
        /// <summary>
        /// Gets the represented section.
        /// </summary>
        IAddinSectionElement Section { get; }

        /// <summary>
        /// The connection linked to the start of the girder.
        /// </summary>
        IConnectionPoint StartLink { get; }
        
        /// <summary>
        /// The connection linked to the end of the girder.
        /// </summary>
        IConnectionPoint EndLink { get; }
        
        /// <summary>
        /// Gets all links links besides the start and end links.
        /// </summary>
        IEnumerable<ISynchronizable> BetweenLinks { get; }
        
        /// <summary>
        /// Gets all links including the start and end links.
        /// </summary>
        IEnumerable<ISynchronizable> AllLinks { get; }

        /// <summary>
        /// Sets the profile  of the section and all appearances.
        /// </summary>
        /// <param name="mainProfile">New main main profile of the section.</param>
        void SetMainProfile(AddinProfile mainProfile);
        
        /// <summary>
        /// Rotates the girder by <see cref="degree"/> around its Z axis.
        /// </summary>
        /// <param name="degree">Rotation angle in degree.</param>
        void RotateBy(double degree);
        
        /// <summary>
        /// Rotates the girder around its Z axis until its Z axis heas into the <see cref="direction"/>.
        /// </summary>
        /// <param name="direction">Direction to rotate towards.</param>
        void RotateNaZTowards(IDirection direction);
        
        /// <summary>
        /// Sets the position of both ends of the girder to the <see cref="startPosition"/>
        /// and <see cref="endPosition"/>.
        /// </summary>
        void SetPosition(IPosition startPosition, IPosition endPosition);

        /// <summary>
        /// Moves the girder into <see cref="direction"/> by <see cref="distance"/>.
        /// </summary>
        void Move(IDirection direction, double distance);

        /// <summary>
        /// Forces the girder to build all <see cref="BetweenLinks"/>.
        /// </summary>
        void ForceBuildAllLinks();
    }
}
