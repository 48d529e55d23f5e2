using System;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Steelwork.Bracing
{
    /// <summary>
    /// Represents a calculation result of a bracing angle and length comparisons to a config.
    /// </summary>
    public class BracingState
    {
        /// <summary>
        /// Create a bracing state.
        /// </summary>
        /// <param name="currentAngle"></param>
        /// <param name="currentLength"></param>
        /// <param name="config"></param>
        public BracingState(double currentAngle, double currentLength, IBracingConfig config)
        {
            var angle = Math.Round(currentAngle, BracingConfig.AngleRoundingDigits);
            if (config.MinAngle <= angle && angle <= config.MaxAngle)
            {
                var diff = (angle - config.MinAngle) % config.AngleStep;
                var perfect = Math.Abs(Math.Min(diff, config.AngleStep - diff)) < 0.1;
                AnglePerfect = perfect;
                AngleCorrect = perfect || config.AllowOtherSteps;

                if (diff < config.AngleStep / 2d)
                {
                    ClosestPerfectAngle = angle - diff;
                }
                else
                {
                    ClosestPerfectAngle = angle + (config.AngleStep - diff);
                }
            }
            else
            {
                AnglePerfect = false;
                AngleCorrect = false;
                ClosestPerfectAngle = config.MinAngle > angle ? config.MinAngle : config.MaxAngle;
            }

            if (config.MinLength <= currentLength + BracingConfig.LengthTolerance && (currentLength - BracingConfig.LengthTolerance) <= config.MaxLength)
            {
                LengthCorrect = true;
                ClosestCorrectLength = currentLength;
            }
            else
            {
                LengthCorrect = false;
                ClosestCorrectLength = config.MinLength > currentLength ? config.MinLength : config.MaxLength;
            }
        }

        /// <summary>
        /// True, if the angle is a perfect step, false otherwise.
        /// </summary>
        public bool AnglePerfect { get; }
        /// <summary>
        /// True, if the angle is a perfect step or allowed other steps in general.
        /// </summary>
        public bool AngleCorrect { get; }
        /// <summary>
        /// Value to shift the angle to be inside the perfect steps.
        /// </summary>
        public double ClosestPerfectAngle { get; }

        /// <summary>
        /// True, if the length is perfect or not.
        /// </summary>
        public bool LengthCorrect { get; }
        /// <summary>
        /// Value to shift the length to be inside the configured bounds
        /// </summary>
        public double ClosestCorrectLength { get; }
    }
}
