/*
 * Lets present properties be added to a requirement set directly, through their Require form.
 */
using System.Linq;

namespace Dravarix.Base.Catalog.Configuration
{
    public static class RequirementSetExtensions
    {
        public static void Add(this RequirementSet set, params IPresentProperty[] presentProperties)
        {
            set.Add(presentProperties.Select(p => p.Require));
        }
    }
}
