namespace Dravarix.Core.Arrangement.Steelwork
{
    /// <summary>
    /// The thread by which a hanger part joins the next one: an inner (female) or outer (male)
    /// thread of size M6 to M24 or Z12 to Z44, or an open M12/M16 outlet.
    /// </summary>
    public enum ThreadOutlet
    {
        InnerM6,
        InnerM8,
        InnerM10,
        InnerM12,
        InnerM16,
        InnerM20,
        InnerM24,
        InnerZ12,
        InnerZ34,
        InnerZ44,
        OuterM6,
        OuterM8,
        OuterM10,
        OuterM12,
        OuterM16,
        OuterM20,
        OuterM24,
        OuterZ12,
        OuterZ34,
        OuterZ44,
        OpenM12,
        OpenM16
    }
}
