/*
 * Empties the piping and p-line caches whenever a GetWork database operation is reported, but only
 * when running in the Model/Design, Draw/Draft or Isodraft module. The module check and the event
 * subscription happen once, on first use of the class.
 */
using Aveva.Core.Database;
using Dravarix.Core.Events;
using Dravarix.Core.PmlNet;
using System.Linq;

namespace Dravarix.Core.Caching;

public static class CatalogCache
{
    internal static bool Active { get; }

    static CatalogCache()
    {
        // Active is fixed at first use and never changes afterwards; PipingCache.Register also
        // reads it.
        Active = new[] { AvevaModule.ModelOrDesign, AvevaModule.DrawOrDraft, AvevaModule.Isodraft }.Contains(PmlEnvironment.AvevaModule);
        if (Active)
        {
            // The handler is added once and is not removed anywhere here.
            DatabaseEvents.LocalChanged += GetWorkChanged;
        }
    }

    private static void GetWorkChanged(object sender, DbRawChangesEventArgs e)
    {
        if (e.Operation == DatabaseOperation.GetWork)
        {
            Reset();
        }
    }

    private static void Reset()
    {
        PipingCache.Clear();
        PLineCache.Clear();
    }
}
