/*
 * Describes one validation check on an element, and its result.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Tools.Validation
{
    public interface ICheck
    {
        IAddinElement Element { get; }
        string Caption { get; }
        IResult Result { get; }
    }
}
