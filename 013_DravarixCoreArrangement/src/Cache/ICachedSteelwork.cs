namespace Dravarix.Core.Arrangement.Cache
{
    /// <summary>
    /// A cached catalogue component of the steelwork (a profile, a connector...).
    /// </summary>
    public interface ICachedSteelwork : ICachedCatSpec
    {
    }
}
