/*
 * Gives typed extension accessors for two fixation attributes, the reference and the profile, each
 * served by one factory built once in the static constructor. The single reference attribute is
 * read as different types: on a fixing it holds the built element, and on a section or panel it
 * holds the fixing that made it.
 */
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Arrangement.Fixation
{
  public static class FixationAidUdas
  {
    static FixationAidUdas()
    {
      // Evaluates CoreUdas.Instance first, so its setup runs before the fixation definitions are
      // read.
      _ = CoreUdas.Instance;
      FixationReferenceUdaFactory = UdaFactory.Create(FixationUdas.Instance.FixationReference);
      FixationProfileUdaFactory = UdaFactory.Create(FixationUdas.Instance.FixationProfile);
    }

    private static IUdaFactory FixationReferenceUdaFactory { get; }

    private static IUdaFactory FixationProfileUdaFactory { get; }


    public static IElementUda<IAddinElement> FixationReferenceUda(this IFreeDesignElement fixing)
      => FixationReferenceUdaFactory.GetElementUda<IAddinElement>(fixing);


    public static IElementUda<IFreeDesignElement> FixationReferenceUda(this IAddinSectionElement section)
      => FixationReferenceUdaFactory.GetElementUda<IFreeDesignElement>(section);


    public static IElementUda<IFreeDesignElement> FixationReferenceUda(this IPanel panel)
      => FixationReferenceUdaFactory.GetElementUda<IFreeDesignElement>(panel);


    /// <summary>
    /// The profile attribute holds the catalog spec used when building a steel section.
    /// </summary>
    public static IElementUda<ICatSpec> FixationProfileUda(this IFreeDesignElement fixing)
      => FixationProfileUdaFactory.GetElementUda<ICatSpec>(fixing);
  }
}
