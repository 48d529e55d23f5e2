namespace Dravarix.Base.Addin.Picking
{
    public enum PickerMode
    {
        /// <summary>
        /// Picks existing or new positions.
        /// </summary>
        Position,

        /// <summary>
        /// Picks completely existing `IAddinElement` instances.
        /// </summary>
        Element,

        /// <summary>
        /// Picks `IAddinElement` instances that are a building element *or a profile* (gather points).
        /// </summary>
        BuildingElement,

        /// <summary>
        /// Picks `IAddinElement` instances that are a building element or a support element (gather points).
        /// </summary>
        SupportOrBuildingElement,

        /// <summary>
        /// Picks `IAddinElement` instances that are a building element or a *template element*, i.e loft support
        /// (gather points).
        /// </summary>
        SupportOrTemplateElement
    }
}
