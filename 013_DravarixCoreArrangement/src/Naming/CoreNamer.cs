/*
 * Routes naming requests to one CoreElementNamer per element type. The namers are built from a
 * default presetting, and LoadPresetting later overwrites their values. Each request goes to the
 * first namer whose IsResponsibleFor accepts the element.
 */
using System.Collections.Generic;
using System.Linq;

using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;

namespace Dravarix.Core.Arrangement.Naming
{
/// <summary>
/// DRAVARIX implementation of the IAutoNamer interface.
/// </summary>
public class CoreNamer : IAutoNamer
{
  public CoreNamer(CoreNamerPresetting defaultPresetting)
  {
    this.Namers = new Dictionary<NamingElementType, CoreElementNamer>();

    foreach (var preset in defaultPresetting.ElementPresettings)
    {
      // If an element type appears twice, the last presetting for it wins.
      this.Namers[preset.ElementType] = new CoreElementNamer(preset);
    }
  }

  public IDictionary<NamingElementType, CoreElementNamer> Namers { get; }

  /// <summary>
  /// Load a naming presetting.
  /// </summary>
  public void LoadPresetting(CoreNamerPresetting presetting)
  {
    // Each element type in the presetting must already have a namer from the constructor, or the
    // indexer throws.
    foreach (var preset in presetting.ElementPresettings)
      this.Namers[preset.ElementType].LoadPresetting(preset);
  }

  public bool NeedsRenaming(IAddinElement element)
  {
    return this.Namers.Values.Any(n => n.IsResponsibleFor(element) && n.NeedsRenaming(element));
  }

  public string GetNameOrNull(IAddinElement element, out string error)
  {
    error = "";
    foreach (var namer in this.Namers.Values)
    {
      if (namer.IsResponsibleFor(element))
        return namer.GetNameOrNull(element, out error);
    }
    // When no namer is responsible, the result is null and the error is empty.
    return null;
  }
}
}
