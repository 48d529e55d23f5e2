using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Catalog.Pipework.Inlay
{
    /// <summary>
    /// Holds the shared "Inlays" option node under the pipework root; each inlay category attaches
    /// its own node as a child here.
    /// </summary>
    public static class InlaySettings
    {
        public static IOptionNode Inlays { get; } = OptionNodeFactory.GetCaptionNode(
            "Inlays",
            RootNodes.Pipework,
            "Allowed inlays",
            false,
            true);
    }
}
