using System.Collections.Generic;

namespace Dravarix.Base.Tools.WindowsForms.ProgressControls
{
    public interface IOperation
    {
        string Title { get; }
        ICollection<IStep> Steps { get; }
    }
}
