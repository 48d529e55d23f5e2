/*
 * Reports a validation outcome for an element, and offers an open-tool action or a quick-fix
 * action that can run silently.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Base.Tools.Validation
{
    public interface IResult
    {
        Outcome Outcome { get; set; }
        string CheckName { get; }
        IAddinElement MainElement { get; }
        string Description { get; }
        string ActionDescription { get; }
        bool CanPerformOpenToolAction();
        bool CanPerformQuickfixAction();
        void PerformAction(bool silent);
    }
}
