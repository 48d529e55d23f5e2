namespace Dravarix.Core.Elements.Admin
{
    /// <summary>
    /// The kind of a host database (see AvevaDbTypeExtensions.ToAvevaDbType).
    /// </summary>
    public enum AvevaDbType
    {
        Other,
        Design,
        Catalog,
        Draw,
        Property,
        Lexicon
    }
}
