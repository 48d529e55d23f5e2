using System.Collections.Generic;

namespace Dravarix.Base.Tools.WindowsForms.ProgressControls
{
    public interface IOperation
    {
        string Title { get; }
        ICollection<IStep> Steps { get; }
    }

    /// <summary>
    ///     An operation whose steps leave a result behind, read once they have run.
    /// </summary>
    public interface IOperation<out TResult> : IOperation
    {
        TResult Result { get; }
    }
}
