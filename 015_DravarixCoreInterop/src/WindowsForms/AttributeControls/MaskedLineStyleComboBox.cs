using System.ComponentModel;

namespace Dravarix.Core.Interop.WindowsForms.AttributeControls
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;
  using Dravarix.Base.Addin.UserInterface;
  using Dravarix.Core.Attributes;
  using Dravarix.Core.Elements.Draft;
  using Dravarix.Core.Filters;

  /// <summary>
  /// Facilitates the selection of a LineStyle attribute value.
  /// </summary>
  public class MaskedLineStyleComboBox : AttributeComboBox<ISelectableAttribute<LineStyle>, LineStyle>
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="MaskedLineStyleComboBox"/> class.
    /// </summary>
    public MaskedLineStyleComboBox()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MaskedLineStyleComboBox"/> class.
    /// </summary>
    /// <param name="container">
    /// Interface for components that may contain other components.
    /// </param>
    public MaskedLineStyleComboBox(IContainer container)
      : base(container)
    {
    }

    #endregion
  }

  public class LineStyleComboBox : MaskedLineStyleComboBox
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="LineStyleComboBox"/> class.
    /// </summary>
    public LineStyleComboBox()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="LineStyleComboBox"/> class.
    /// </summary>
    /// <param name="container">
    /// Interface for components that may contain other components.
    /// </param>
    public LineStyleComboBox(IContainer container)
      : base(container)
    {
    }

    #endregion
  }

  public static class LineStyleCollections
  {
    /// <summary>
    /// Gets the attribute collection for ordinary styles.
    /// </summary>
    public static IEnumerable<ISelectableAttribute<LineStyle>> Base { get; } =
    [
      new SelectableAttribute<LineStyle>("Solid", new LineStyle(LinePattern.Solid)),
      new SelectableAttribute<LineStyle>("Dashed", new LineStyle(LinePattern.Dashed)),
      new SelectableAttribute<LineStyle>("Dotted", new LineStyle(LinePattern.Dotted)),
      new SelectableAttribute<LineStyle>("Dash Dotted", new LineStyle(LinePattern.DashDotted)),
      new SelectableAttribute<LineStyle>("Long Dashed", new LineStyle(LinePattern.LongDashed)),
      new SelectableAttribute<LineStyle>("Dash Dash Dotted", new LineStyle(LinePattern.DashDashDotted)),
      new SelectableAttribute<LineStyle>("Dash Dot Dotted", new LineStyle(LinePattern.DashDotDotted)),
      new SelectableAttribute<LineStyle>("Dense Dotted", new LineStyle(LinePattern.DenseDotted)),
      new SelectableAttribute<LineStyle>("Long Short Short Dashed", new LineStyle(LinePattern.LongShortShortDashed)),
      new SelectableAttribute<LineStyle>(
      "Long Short Short Short Dashed",
      new LineStyle(LinePattern.LongShortShortShortDashed)),
      .. new ElementCollection<IUserLineStyle>().Select(elem =>
        new SelectableAttribute<LineStyle>(elem.Name, new LineStyle(elem))).ToArray()
    ];

    /// <summary>
    /// Gets the attribute collection for ordinary styles including a 'Default' option.
    /// </summary>
    public static IEnumerable<ISelectableAttribute<LineStyle>> DefaultBase { get; } =
    [
    new SelectableAttribute<LineStyle>("Default", LineStyle.Default),
    .. LineStyleCollections.Base];

    /// <summary>
    /// Gets the attribute collection for ordinary styles including a 'Off' option.
    /// </summary>
    public static IEnumerable<ISelectableAttribute<LineStyle>> OffBase { get; } =
    [
      new SelectableAttribute<LineStyle>("Off", LineStyle.Off), .. LineStyleCollections.Base];

    /// <summary>
    /// Gets the attribute collection for ordinary styles including both 'Default' and 'Off' options.
    /// </summary>
    public static IEnumerable<ISelectableAttribute<LineStyle>> DefaultOffBase { get; } =
    [
      new SelectableAttribute<LineStyle>("Default", LineStyle.Default), .. LineStyleCollections.OffBase
    ];
  }
}
