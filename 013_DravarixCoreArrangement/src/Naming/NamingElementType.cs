namespace Dravarix.Core.Arrangement.Naming
{
    /// <summary>
    /// The kinds of element the core namer names, one element namer each: the support, the main
    /// attachment (i.e. pipe shoe) and the attachments subordinated to it (i.e. steel clamps).
    /// </summary>
    public enum NamingElementType
    {
        Support,
        MainAtta,
        SubAtta
    }
}
