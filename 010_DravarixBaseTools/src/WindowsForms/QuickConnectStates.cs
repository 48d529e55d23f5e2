namespace Dravarix.Base.Tools.WindowsForms
{
    /// <summary>
    ///     A configuration of the OneClick (quick connect) states the template ribbon offers, see
    ///     <see cref="Templates.TemplatesFeatures.AvailableQuickConnectConfigurations"/>.
    /// </summary>
    public class QuickConnectStates
    {
    }
}
