/*
 * Represents one check outcome with up to two follow-up actions. The first is a quickfix delegate,
 * offered only when ValidationFeatures.ShowQuickfix is on; the second is an open-tool action that
 * subclasses install. RoutingResult and SteelworkResult set that action to open the pipework or
 * steelwork tool on the check's element.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Utils;
using JetBrains.Annotations;

namespace Dravarix.Base.Tools.Validation
{
    public class Result : IResult
    {
        public Result(ICheck check, Outcome outcome, [CanBeNull] string summary, Func<bool, QuickfixResult> quickfix = null)
        {
            Check = check;
            Outcome = outcome;
            Description = summary;
            QuickfixActionOrNull = quickfix;
        }

        public ICheck Check { get; }
        
        public Outcome Outcome { get; set; }

        public string Description { get; set; }
        
        public string CheckName => Check.Caption;

        public IAddinElement MainElement => Check.Element;

        /// <summary>
        /// The quickfix takes precedence over the open-tool action, in the same order that
        /// PerformAction tries them.
        /// </summary>
        public string ActionDescription
        {
            get
            {
                if (CanPerformQuickfixAction()) return "Quickfix";

                if (CanPerformOpenToolAction()) return OpenToolActionDescription ?? "Open Tool";

                return "No Action available";
            }
        }
        
        protected string OpenToolActionDescription { get; set; }
        
        protected Action OpenToolActionOrNull { get; set; }
        
        protected Func<bool, QuickfixResult> QuickfixActionOrNull { get; set; }

        public bool CanPerformOpenToolAction()
        {
            return OpenToolActionOrNull != null;
        }

        public bool CanPerformQuickfixAction()
        {
            return ValidationFeatures.ShowQuickfix && QuickfixActionOrNull != null;
        }

        /// <summary>
        /// A quickfix runs at most once: its delegate is cleared after use and the result takes on
        /// its outcome and description. A later call therefore falls through to the open-tool
        /// action, if there is one. The silent flag is passed straight to the quickfix.
        /// </summary>
        public void PerformAction(bool  silent)
        {
            if (CanPerformQuickfixAction())
            {
                var quickfixResult = QuickfixActionOrNull.Invoke(silent);
                QuickfixActionOrNull = null;
                Outcome = quickfixResult.Outcome;
                Description = quickfixResult.Description;
                return;
            }

            OpenToolActionOrNull?.Invoke();
        }
    }


    public class RoutingResult : Result
    {
        public RoutingResult(ICheck check, Outcome outcome, string summary, Func<bool, QuickfixResult> quickfix = null) : base(check, outcome, summary, quickfix)
        {
            OpenToolActionDescription = "Edit Pipework";
            // MainElement is read when the action runs, not when the result is built, so it
            // reflects the check's Element at that moment.
            OpenToolActionOrNull = () => ToolInteraction.OpenPipeworkTool(MainElement);
            
        }
    }

    public class SteelworkResult : Result
    {
        public SteelworkResult(ICheck check, Outcome outcome, string summary, Func<bool, QuickfixResult> quickfix = null) : base(check, outcome, summary, quickfix)
        {
            OpenToolActionDescription = "Edit Steelwork";
            OpenToolActionOrNull = () => ToolInteraction.OpenSteelworkTool(MainElement);
        }
    }
}
