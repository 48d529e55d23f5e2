/*
 * Sets the base type's GetPic from Picturing.GenerateGetPic for the given picture name and returns
 * the same instance, so calls can be chained.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Settings;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Pipework
{
    public static class PipeBaseTypeExtensions
    {
        public static PipeBaseType AddPic(this PipeBaseType baseType, string picName)
        {
            baseType.GetPic = Picturing.GenerateGetPic(picName);
            return baseType;
        }
    }
}
