/*
 * Reports an element that cannot be checked normally, and never passes it: unusable elements fail,
 * all others warn, with a specific message when an atta element has no blueprint.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Base.Tools.Validation.Checks
{
    public class InvalidElementCheck : Check<IAddinElement>
    {
        public override string Caption { get; } = "Invalid Elements Report";

        public InvalidElementCheck(IAddinElement element)
        {
            Candidate = element;
        }

        public override IAddinElement Element => Candidate;

        public override IResult RunCheck()
        {
            // Usability is tested first, so an unusable element fails even when its blueprint is
            // also missing.
            if (!Candidate.IsUsable())
                return new Result(this, Outcome.Fail, $"Element {Candidate} is invalid.");
            if (Candidate is IAddinAttaElement attaElement && attaElement.Blueprint == null)
                return new Result(this, Outcome.Warn, $"{attaElement} has no proper catalog background (SpRef).");
            return new Result(this, Outcome.Warn, $"Element {Candidate} can not be checked properly.");
        }
    }
}
