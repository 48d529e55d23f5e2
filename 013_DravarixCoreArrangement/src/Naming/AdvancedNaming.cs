/*
 * Applies naming to an add-in element, or to every usable atta of a pipe point, and then refreshes
 * the main view. Null and other object types return early, without naming anything and without
 * refreshing.
 */
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Catalog.PipeSupport;

namespace Dravarix.Core.Arrangement.Naming
{
    public static class AdvancedNaming
    {
        public static void Apply(object? obj, bool onlyIfRequired, bool silent = true)
        {
            if (obj == null)
            {
                return;
            }

            if (obj is IPipePoint pipePoint)
            {
                foreach (var atta in pipePoint.AllAttas.Where(a => a.IsUsable()))
                {
                    // The second argument is false, forcing a rename, when onlyIfRequired is false
                    // or when the atta needs renaming.
                    Namer.TryName(atta, onlyIfRequired && !Namer.NeedsRenaming(atta), silent);
                }
            }
            else if (obj is IAddinElement element)
            {
                Namer.TryName(element, onlyIfRequired && !Namer.NeedsRenaming(element), silent);
            }

            else
            {
                return;
            }

            AddinConfiguration.MainView?.Refresh();
        }
    }
}
