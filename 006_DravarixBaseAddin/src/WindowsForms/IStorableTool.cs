namespace Dravarix.Base.Addin.WindowsForms
{
    /// <summary>
    ///     A tool whose settings are stored for the user, see <see cref="AddinFeatures.StoringEnabled"/>.
    /// </summary>
    public interface IStorableTool
    {
        ToolConfig GetToolConfig();
    }
}
