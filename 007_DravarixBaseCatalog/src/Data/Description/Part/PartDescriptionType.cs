namespace Dravarix.Base.Catalog.Data.Description.Part
{
    public enum PartDescriptionType
    {
        /// <summary>
        /// Virtual, which means that we have item number description but no item number
        /// </summary>
        Virtual = 0,
        /// <summary>
        /// The normal case (real item number and description)
        /// </summary>
        Normal = 1
    }
}
