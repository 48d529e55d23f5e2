/*
 * Three shared direction properties for the left, opposite and right sides, which
 * ProvideConnection accepts as the master's directions.
 */
using Dravarix.Base.Catalog.Configuration;

namespace Dravarix.Base.Catalog.Steelwork
{
    public static class MultisideProperties
    {
        public static MultisideDirectionProperty ProvidesMultisideSubToLeft { get; } = new MultisideDirectionProperty("Left");
        public static MultisideDirectionProperty ProvidesMultisideSubToOpposite { get; } = new MultisideDirectionProperty("Opposite");
        public static MultisideDirectionProperty ProvidesMultisideSubToRight { get; } = new MultisideDirectionProperty("Right");
    }
}
