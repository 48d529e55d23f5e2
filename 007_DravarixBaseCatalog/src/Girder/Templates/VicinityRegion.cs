namespace Dravarix.Base.Catalog.Girder.Templates
{
    /// <summary>
    /// The sides of a girder along which the clash checks collect what occupies them.
    /// </summary>
    public enum VicinityRegion
    {
        Top,
        Bottom,
        FirstSide,
        SecondSide
    }
}
