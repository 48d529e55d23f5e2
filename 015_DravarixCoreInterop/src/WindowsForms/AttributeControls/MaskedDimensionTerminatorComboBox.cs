using System.ComponentModel;

namespace Dravarix.Core.Interop.WindowsForms.AttributeControls
{
  using System.Collections.Generic;
  using System.Windows.Forms;
  using Dravarix.Base.Addin.UserInterface;
  using Dravarix.Core.Attributes;

  /// <summary>
  /// Facilitates the selection of a DimensionTerminatorCode attribute value.
  /// </summary>
  public class MaskedDimensionTerminatorComboBox : AttributeComboBox<ISelectableAttribute<DimensionTerminatorCode>, DimensionTerminatorCode>
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MaskedDimensionTerminatorComboBox"/> class.
    /// </summary>
    public MaskedDimensionTerminatorComboBox()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MaskedDimensionTerminatorComboBox"/> class.
    /// </summary>
    /// <param name="container">
    /// Interface for components that may contain other components.
    /// </param>
    public MaskedDimensionTerminatorComboBox(IContainer container)
      : base(container)
    {
    }

    #endregion
  }

  public class DimensionTerminatorComboBox : MaskedDimensionTerminatorComboBox
  {
    /// <summary>
    /// Gets the preferred attribute default value for an enqueued control.
    /// </summary>
    public static DimensionTerminatorCode DefaultDimensionTerminatorCode { get; } = DimensionTerminatorCode.Inherit;

    /// <summary>
    /// Gets the preferred set of attributes for an enqueued control.
    /// </summary>
    public static IList<ISelectableAttribute<DimensionTerminatorCode>> AvailableItems { get; } =
    [
      new SelectableAttribute<DimensionTerminatorCode>("Inherit", DimensionTerminatorCode.Inherit),
      new SelectableAttribute<DimensionTerminatorCode>("Off", DimensionTerminatorCode.Off),
      new SelectableAttribute<DimensionTerminatorCode>("Arrows", DimensionTerminatorCode.Arrows),
      new SelectableAttribute<DimensionTerminatorCode>("Dots", DimensionTerminatorCode.Dots),
      new SelectableAttribute<DimensionTerminatorCode>("Narrow Darts", DimensionTerminatorCode.NarrowDarts),
      new SelectableAttribute<DimensionTerminatorCode>("Obliques", DimensionTerminatorCode.Obliques),
      new SelectableAttribute<DimensionTerminatorCode>("Open Arrows", DimensionTerminatorCode.OpenArrows),
      new SelectableAttribute<DimensionTerminatorCode>("Open Dots", DimensionTerminatorCode.OpenDots),
      new SelectableAttribute<DimensionTerminatorCode>("Slashes", DimensionTerminatorCode.Slashes),
      new SelectableAttribute<DimensionTerminatorCode>("Wide Darts", DimensionTerminatorCode.WideDarts)
    ];

    /// <summary>
    /// Initializes a new instance of the <see cref="DimensionTerminatorComboBox"/> class.
    /// </summary>
    public DimensionTerminatorComboBox()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DimensionTerminatorComboBox"/> class.
    /// </summary>
    /// <param name="container">
    /// Interface for components that may contain other components.
    /// </param>
    public DimensionTerminatorComboBox(IContainer container)
      : base(container)
    {
    }
  }

  public class MaskedDimensionTypeComboBox : AttributeComboBox<ISelectableAttribute<DimensionType>, DimensionType>
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MaskedDimensionTypeComboBox"/> class.
    /// </summary>
    public MaskedDimensionTypeComboBox()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MaskedDimensionTypeComboBox"/> class.
    /// </summary>
    /// <param name="container">
    /// Interface for components that may contain other components.
    /// </param>
    public MaskedDimensionTypeComboBox(IContainer container)
      : base(container)
    {
    }

    #endregion
  }

  public class DimensionTypeComboBox : MaskedDimensionTypeComboBox
  {
    /// <summary>
    /// Gets the preferred attribute default value for an enqueued control.
    /// </summary>
    public static DimensionType DefaultDimensionType { get; } = DimensionType.Chained;

    /// <summary>
    /// Gets the preferred set of attributes for an enqueued control.
    /// </summary>
    public static IList<ISelectableAttribute<DimensionType>> AvailableItems { get; } =
    [
      new SelectableAttribute<DimensionType>("Chained", DimensionType.Chained),
      new SelectableAttribute<DimensionType>("Baseline", DimensionType.Baseline)
    ];

    /// <summary>
    /// Initializes a new instance of the <see cref="DimensionTypeComboBox"/> class.
    /// </summary>
    public DimensionTypeComboBox()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DimensionTypeComboBox"/> class.
    /// </summary>
    /// <param name="container">
    /// Interface for components that may contain other components.
    /// </param>
    public DimensionTypeComboBox(IContainer container)
      : base(container)
    {
    }
  }
}
