/*
 * One pipe support that binds a pipe point to its owning. The constructor creates a chooser over
 * the package provider and a builder from configuration, restores the chooser's earlier choice,
 * and then wraps both in PipeSupportData, which reads their live state. ChoosePackage and Rebuild
 * both select a package first and then build with the chooser's selected package and current
 * context. Delete deactivates the chooser before deleting through the builder. RequiresBuild is
 * true when the flag is forced or when the builder or chooser reports a need.
 */
using System.Collections.Generic;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Identification;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Synchronizing;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public class PipeSupport : IPipeSupport, ISynchronizable
  {
    internal PipeSupport(IPipePoint pipePoint, IPipeOwning owning, IPipePackageProvider packageProvider)
    {
      PipePoint = pipePoint;
      Owning = owning;
      Chooser = new PipeSupportChooser(pipePoint, owning, packageProvider);
      Builder = CatalogConfiguration.GetPipeSupportBuilder(pipePoint, owning);
      // Only the choice is restored here; nothing is built until ChoosePackage or Rebuild runs.
      Chooser.ChooseByReconstruct();
      Data = new PipeSupportData(pipePoint, owning, Chooser, Builder);
    }

    public IGirder OwningGirderOrNull { get; set; }

    private IPipePoint PipePoint { get; }
    private IPipeOwning Owning { get; }
    internal IPipeSupportBuilder Builder { get; }
    internal IPipeSupportChooser Chooser { get; }

    public virtual void ChoosePackage(IPackage package, bool allowSimilarOrDefault = false)
    {
      Chooser.Choose(package, allowSimilarOrDefault);
      Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
    }

    public void Delete()
    {
      Chooser.Deactivate();
      Builder.Delete();
    }

    public override string ToString()
    {
      // A support without a selected package prints as a connection without valid items.
      if (Chooser.SelectedPackage == null)
      {
        return string.Format("Connection without valid items to {0}", Owning);
      }

      return string.Format("Connection “{0}” to {1}", Chooser.SelectedPackage.Id, Owning);
    }

    public IPipeSupportData Data { get; }
    public IAddinElement IdentificationElement => Builder.IdentificationElement;

    public virtual IEnumerable<IAddinElement> RelatedElements
    {
      get
      {
        // Empty ownings have a null Element, so for them the sequence is empty.
        var owningElement = Owning.Element;
        if (owningElement != null)
        {
          yield return owningElement;
        }
      }
    }

    public bool ForceRebuild { get; set; }

    public virtual bool RequiresBuild()
    {
      if (ForceRebuild)
      {
        return true;
      }

      // Checks run in order and stop at the first true, so the chooser is not asked when the
      // builder already needs a build.
      if (Builder.RequiresBuild(Chooser.CurrentContext))
      {
        return true;
      }

      if (Chooser.RequiresBuild())
      {
        return true;
      }

      return false;
    }

    public void Rebuild()
    {
      Chooser.ChooseAnAvailablePackage();
      Builder.Build(Chooser.SelectedPackage, Chooser.CurrentContext);
      // The flag is cleared only after Build returns, so it stays set if Build throws.
      ForceRebuild = false;
    }
  }
}
