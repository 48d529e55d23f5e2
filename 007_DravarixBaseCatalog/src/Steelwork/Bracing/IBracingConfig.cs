/*
 * Limits for a bracing: an angle range with an integer step and whether other steps are allowed,
 * plus length and cut-length ranges.
 */
namespace Dravarix.Base.Catalog.Steelwork.Bracing
{
    public interface IBracingConfig
    {
        double MinAngle { get; }
        double MaxAngle { get; }
        int AngleStep { get; }
        bool AllowOtherSteps { get; }
        double MinLength { get; }
        double MaxLength { get; }
        double MinCutlength { get; }
        double MaxCutlength { get; }
    }
}
