namespace Dravarix.Dralavik.Common
{
    /// <summary>
    /// The kind of trunnion or lug on a support package; None when it has none.
    /// </summary>
    public enum TLType
    {
        None,
        Trunnion1,
        Trunnion2,
        Lug2,
        Lug3,
        Lug4
    }
}
