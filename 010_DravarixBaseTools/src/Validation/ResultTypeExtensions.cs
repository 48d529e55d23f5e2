/*
 * Maps each outcome to the caption shown for it, for example Warn to "Warnings". Any value outside
 * the five handled cases throws ArgumentOutOfRangeException.
 */
using System;

// ReSharper disable ConvertSwitchStatementToSwitchExpression

namespace Dravarix.Base.Tools.Validation
{
    public static class ResultTypeExtensions
    {
        public static string GetCaption(this Outcome type)
        {
            switch (type)
            {
                case Outcome.Fail:
                    return "Failed";
                case Outcome.Warn:
                    return "Warnings";
                case Outcome.Fixed:
                    return "Fixed";
                case Outcome.Skip:
                    return "Skipped";
                case Outcome.Pass:
                    return "Success";
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }

    
}
