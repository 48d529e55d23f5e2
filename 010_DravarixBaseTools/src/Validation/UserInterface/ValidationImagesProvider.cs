/*
 * Maps each outcome to an image from the project resources through a replaceable delegate, so
 * callers can swap in other images by setting GetOutcomeImage.
 */
using System;
using System.Drawing;
using Dravarix.Base.Tools.Properties;

namespace Dravarix.Base.Tools.Validation.UserInterface
{
    public static class ValidationImagesProvider
    {
        static Image GetDefaultOutcomeImage(Outcome outcome)
        {
            switch (outcome)
            {
                case Outcome.Fail:
                    return Resources.FailColor;
                case Outcome.Warn:
                    return Resources.WarnColor;
                case Outcome.Fixed:
                    return Resources.Repair;
                case Outcome.Skip:
                    return Resources.SkipColor;
                case Outcome.Pass:
                    return Resources.WinColor;
                default:
                    // An outcome without an image throws rather than returning null.
                    throw new ArgumentOutOfRangeException(nameof(outcome), outcome, null);
            }
        }

        public static Func<Outcome, Image> GetOutcomeImage { get; set; } = GetDefaultOutcomeImage;
    }
}
