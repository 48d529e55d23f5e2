using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;
using Aveva.Core.Geometry;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;
using JetBrains.Annotations;

// ReSharper disable once CheckNamespace

namespace Dravarix.Core.Elements.Design {
  /// <summary>
  /// A branch <see cref="IBranch"/> implementation.
  /// </summary>
  class Branch : Element, IBranch
  {
    /// <summary> Create a new Branch object. </summary>
    /// <param name="element">
    /// Reference to the DbElement.
    /// </param>
    public Branch(DbElement element)
        : base(element, DbElementTypeInstance.BRANCH)
    {
      this.Head = new HeadEndPoint(element);
      this.Tail = new TailEndPoint(element);
    }

    #region IBranch implementation

    /// <summary> Gets head ppoint. </summary>
    public IEndPoint Head {
      get;
    }

    /// <summary> Gets tail ppoint. </summary>
    public IEndPoint Tail {
      get;
    }

    IBranchMember IBranch.FirstMemberOrNull {
      get {
        return (IBranchMember)this.FirstMemberOrNull;
      }
    }

    /// <summary> Gets or sets the material list mode of the head tubing. </summary>
    public MaterialListMode HeadTubeMaterialListMode {
      get {
        return MaterialListModeExtensions.Parse(this.DbElement.GetString(
            DbAttributeInstance.MTOH));
      }

      set {
        this.DbElement.SetAttribute(DbAttributeInstance.MTOH, value.ToPmlFormat());
      }
    }

    /// <summary>
    /// Gets the insulation thickness.
    /// </summary>
    public virtual double InsulationThickness {
      get {
        return this.DbElement.GetDouble(DbAttributeInstance.INTHK);
      }
    }

    /// <summary>
    /// Gets the list of ancillaries connected to the branch
    /// </summary>
    public IEnumerable<IAncillary> ConnectedAncillaries {
      get {
        try {
          return this.DbElement.GetElementArray<IAncillary>(DbAttributeInstance.SUPRFA);
        }
        catch {
          return Enumerable.Empty<IAncillary>();
        }
      }
    }
    #endregion

    /// <summary>
    /// Returns the next tubing of me if any.
    /// </summary>
    /// <returns>The tubing or <c>null</c> if none.</returns>
    public ITubing GetNextTubingOrNull()
    {
      var firstFlow = Members.FirstOrDefault() as IStraightFixedTube;
      if (firstFlow != null) return firstFlow;

      return ElementProvider.GetOrNullWithoutWarning<ITubing>("ileave tube of " + Name);
    }

    public ITubing GetNextTubing()
    {
      return GetNextTubingOrNull() ?? throw new System.InvalidOperationException($"Does not cast a tubing: {this}");
    }

    class HeadEndPoint : HeadEndPointBase
    {
      public HeadEndPoint(DbElement element)
          : base(element)
      {
      }

      protected override DbAttribute OutsideDiameterAttribute
      {
        get
        {
          return DbAttributeInstance.PHOD;
        }
      }
    }

    class TailEndPoint : TailEndPointBase
    {
      public TailEndPoint(DbElement element)
          : base(element)
      {
      }

      protected override DbAttribute OutsideDiameterAttribute
      {
        get
        {
          return DbAttributeInstance.PTOD;
        }
      }
    }
  }
}
