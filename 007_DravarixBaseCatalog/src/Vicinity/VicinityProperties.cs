using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Geometry.VolumeBox;
using Dravarix.Base.Geometry;
using System.Linq;

namespace Dravarix.Base.Catalog.Vicinity
{
    public static class VicinityProperties
    {
        public static readonly IObjectProperty<DefaultVolumeBox> OccupiedSpace = new ObjectProperty<DefaultVolumeBox>("Occupied Space");
    }


    /// <summary>
    /// This class represents an occupied space in a specific direction.
    /// </summary>
    public class OccupiedSpace
    {
        /// <summary>
        /// Creates an instance of OccupiedSpace given an object and IVolumeBox.
        /// </summary>
        /// <param name="master"> The master which is checked for vicinity </param>
        /// <param name="box">The IVolumeBox representing the occupied space</param>
        public OccupiedSpace(object master, IVolumeBox box)
        {
            Master = master;
            Box = box;
        }

        /// <summary>
        /// Gets the object which contains this vicinity
        /// </summary>
        public object Master { get; }


        /// <summary>
        /// The volume box representing the space volume
        /// </summary>
        private IVolumeBox Box { get; }

        /// <summary>
        /// Finds the minimum value along the specified direction for space using corners
        /// </summary>
        /// <param name="direction">The direction vector to decide the position along which the minimum value needs to be found</param>
        /// <returns>A double representing the minimum value along the direction vector</returns>
        public double GetMinValueAlong(IDirection direction) => Box.Corners.Min(c => c.GetOriginDistance(direction));

        /// <summary>
        /// Finds the maximum value along the specified direction for space using corners
        /// </summary>
        /// <param name="direction">The direction vector to decide the position along which the maximum value needs to be found</param>
        /// <returns>A double representing the maximum value along the direction vector</returns>
        public double GetMaxValueAlong(IDirection direction) => Box.Corners.Max(c => c.GetOriginDistance(direction));
    }
}
