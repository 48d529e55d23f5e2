namespace Dravarix.Base.Tools.WindowsForms.ProgressControls
{
    /// <summary>
    ///     One step the progress dialog runs; its weight is its share of the progress bar.
    /// </summary>
    public interface IStep
    {
        string Caption { get; }

        int Weight { get; }

        void Run();
    }
}
