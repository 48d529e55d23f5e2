using System;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Steelwork.Bracing
{
    /// <inheritdoc />
    public class BracingConfig : IBracingConfig
    {
        /// <summary>
        /// The rounding digits for the angle.
        /// </summary>
        public const int AngleRoundingDigits = 2;
        /// <summary>
        /// The tolerance of length comparisons.
        /// </summary>
        public const double LengthTolerance = 0.2;

        /// <summary>
        /// Constructor for a config with explicit values.
        /// </summary>
        /// <param name="minAngle"></param>
        /// <param name="maxAngle"></param>
        /// <param name="angleStep"></param>
        /// <param name="allowOtherSteps"></param>
        /// <param name="minLength"></param>
        /// <param name="maxLength"></param>
        /// <param name="minCutlength"></param>
        /// <param name="maxCutlength"></param>
        public BracingConfig(double minAngle, double maxAngle, int angleStep, double minLength, double maxLength, bool allowOtherSteps = true, double? minCutlength = null, double? maxCutlength = null)
        {
            MinAngle = Math.Max(minAngle, 0);
            MaxAngle = Math.Min(maxAngle, 180);
            AngleStep = angleStep;
            AllowOtherSteps = allowOtherSteps;
            MinLength = Math.Max(minLength, 0);
            MaxLength = Math.Min(maxLength, 100 * 1000);
            MinCutlength = minCutlength ?? MinLength;
            MaxCutlength = maxCutlength ?? MaxLength;
        }

        /// <summary>
        /// Constructor for a config created via combining the configs of all attached profiles.
        /// </summary>
        /// <param name="start">Config of the main branch</param>
        /// <param name="end">Config of the bracing branch</param>
        /// <param name="angleBetweenNormalOfPlanes">Angle between both planes normal, range 0 - 180</param>
        public BracingConfig(IBracingConfig start, IBracingConfig end, double angleBetweenNormalOfPlanes)
        {
            var otherAngle = Math.Round(180 - angleBetweenNormalOfPlanes, AngleRoundingDigits);
            MinAngle = Math.Max(start.MinAngle, otherAngle - end.MaxAngle);
            MaxAngle = Math.Min(start.MaxAngle, otherAngle - end.MinAngle);
            AngleStep = Math.Max(start.AngleStep, end.AngleStep);
            AllowOtherSteps = start.AllowOtherSteps && end.AllowOtherSteps;
            MinLength = Math.Max(start.MinLength, end.MinLength);
            MaxLength = Math.Min(start.MaxLength, end.MaxLength);
            MinCutlength = Math.Max(start.MinCutlength, end.MinCutlength);
            MaxCutlength = Math.Min(start.MaxCutlength, end.MaxCutlength);

            if (MinAngle > MaxAngle)
            {
                MaxAngle = MinAngle;
                DravarixLog.Warning($"Incompatible Bracing Config: Start Angle should be between {start.MinAngle} and {start.MaxAngle}, but End Angle should be between {end.MinAngle} and {end.MaxAngle}.");
            }

            if (MinCutlength > MaxCutlength)
            {
                MaxCutlength = MinCutlength;
                DravarixLog.Warning($"Incompatible Bracing Config: Start Length should be between {start.MinCutlength} and {start.MaxCutlength}, but End Length should be between {end.MinCutlength} and {end.MaxCutlength}.");
            }
        }

        /// <inheritdoc />
        public double MinAngle { get; }
        /// <inheritdoc />
        public double MaxAngle { get; }
        /// <inheritdoc />
        public int AngleStep { get; }
        /// <inheritdoc />
        public bool AllowOtherSteps { get; }
        /// <inheritdoc />
        public double MinLength { get; }
        /// <inheritdoc />
        public double MaxLength { get; }
        /// <inheritdoc />
        public double MinCutlength { get; }
        /// <inheritdoc />
        public double MaxCutlength { get; }

        /// <summary>
        /// Bracing Config that allows a continuos range of angles from 0° - 90° and allows all lengths.
        /// </summary>
        public static readonly IBracingConfig DefaultBracingConfig = new BracingConfig(0, 90, 1, 0, double.MaxValue);
    }
}
