/*
 * Holds the outcome and description that a quickfix produces; Result.PerformAction copies both
 * onto the result being fixed.
 */
using System;

namespace Dravarix.Base.Tools.Validation
{
    public class QuickfixResult
    {
        public QuickfixResult(Outcome outcome, string description)
        {
            Outcome = outcome;
            Description = description;
        }
        
        public QuickfixResult(Outcome outcome)
        {
            Outcome = outcome;
            // Only Fail and Fixed have a default description, and Fail's is an empty string. Every
            // other outcome, including Warn, throws ArgumentOutOfRangeException.
            Description = GetDefaultSummary(outcome);
        }

        public Outcome Outcome { get; }

        public string Description { get; }


        private static string GetDefaultSummary(Outcome outcome)
        {
            switch (outcome)
            {
                case Outcome.Fail:
                    return "";
                case Outcome.Fixed:
                    return "Quickfix successful";
                case Outcome.Skip:
                case Outcome.Pass:
                default:
                    throw new ArgumentOutOfRangeException(nameof(outcome), outcome, null);
            }
        }
    }
}
