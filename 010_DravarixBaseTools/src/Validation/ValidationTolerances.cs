/*
 * Global numeric tolerances for validation, with the shown defaults and public setters so they can
 * be changed at runtime.
 */
namespace Dravarix.Base.Tools.Validation
{
    public static class ValidationTolerances
    {
        public static double Bore { get; set; } = 0.5;
        public static double Micro { get; set; } = 0.0001;
        public static double SupportHeight  { get; set; } = 1;
        public static double Steel  { get; set; } = 0.5;
        public static double SteelGap  { get; set; } = 7;
        public static double Pipe { get; set; } = 0.5;
    }
}
