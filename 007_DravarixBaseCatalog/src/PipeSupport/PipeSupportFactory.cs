/*
 * Creates pipe supports from an atta element by resolving the pipe point through configuration,
 * the owning through OwningFactory, and then constructing PipeSupport. One overload takes an
 * explicit fallback clearance and base type. Another wraps an optional fallback package in a
 * FixedPipePackageProvider. The provider-only overload returns null for an unusable atta or when
 * no pipe point resolves.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Pipework;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public static class PipeSupportFactory
  {
    public static IPipeSupport GetFor(
      IAddinAttaElement atta,
      IPipePackageProvider packageProvider,
      double fallbackPipeClearance,
      PipeBaseType fallbackBaseType)
    {
      var pipePoint = CatalogConfiguration.GetPipePoint(atta);
      var owning = OwningFactory.GetFor(pipePoint, fallbackPipeClearance, fallbackBaseType);
      return new PipeSupport(pipePoint, owning, packageProvider);
    }

    public static IPipeSupport GetFor(IAddinAttaElement atta, IPackage fallbackPackage = null)
    {
      // Routes through the provider overload below, so its null checks apply.
      return GetFor(atta, new FixedPipePackageProvider(fallbackPackage));
    }

    public static IPipeSupport GetFor(IAddinAttaElement atta, IPipePackageProvider packageProvider)
    {
      if (!atta.IsUsable())
        return null;

      var pipePoint = CatalogConfiguration.GetPipePoint(atta);
      if (pipePoint == null)
        return null;

      // Passes no fallback clearance and the Unset base type.
      var owning = OwningFactory.GetFor(pipePoint, null, PipeBaseTypes.Unset);
      return new PipeSupport(pipePoint, owning, packageProvider);
    }
  }
}
