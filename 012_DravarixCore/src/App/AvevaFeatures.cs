/*
 * Global switch that DrawingAccess reads once to allow Draw in Model.
 */
namespace Dravarix.Core.App
{
    public static class AvevaFeatures
    {
        public static bool DrawInModel { get; set; }
    }
}
