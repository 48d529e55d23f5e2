namespace Dravarix.Base.Catalog.Data.Description.Part
{
    public interface IPartData : IPartDescription
    {
        /// <summary>
        /// Gets the DRAVARIX part ID of the associated clamp.
        /// NULL if no clamps are available for the part.
        /// </summary>
        /// <value>The DRAVARIX part ID of the associated clamp.</value>
        string ClampDravarixId { get; }

        /// <summary>
        /// Gets the DRAVARIX part ID of the associated raiser.
        /// NULL if no raisers are available for the part.
        /// </summary>
        /// <value>The DRAVARIX part ID of the associated raiser.</value>
        string RaiserDravarixId { get; }
    }
}
