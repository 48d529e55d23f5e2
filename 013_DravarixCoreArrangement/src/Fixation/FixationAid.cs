/*
 * Wraps a free design element that marks a fixing point on a framework and builds a real
 * structural element, either a wall panel or a steel section, at that point. Mode and beta angle
 * live in the element's design parameters at indices 0 and 1, while the profile and the built
 * element are stored in attributes reached through FixationAidUdas. Creating a building deletes
 * any earlier one and links the fixing and the new element to each other in both directions.
 * TryCreate is the entry point: it finds a framework owner, creates the fixing and either copies a
 * template or sets default parameters.
 */
using System;
using Dravarix.Core.Data;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Interop.GraphicalAid;
using Dravarix.Core.Arrangement.FixationAid;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Arrangement.Fixation
{
  public class FixationAid : IFixationAid
  {
    /// <summary>
    /// Returns false with a null aid when neither the element nor any owner is framework-like;
    /// otherwise always succeeds.
    /// </summary>
    public static bool TryCreate(
      IElement possibleOwner,
      IFixationAid template,
      out IFixationAid newAid)
    {
      if (!possibleOwner.TryGetOwnerWithType(out IFrameworkLike frameLike, withSelf: true))
      {
        newAid = null;
        return false;
      }

      IFreeDesignElement fixing = frameLike.CreateFreeFixing();
      if (template != null)
      {
        newAid = new FixationAid(fixing, template);
        return true;
      }

      // Without a template, only parameter 0, the Mode slot, is set to 1, and BetaAngle reads
      // whatever index 1 holds.
      fixing.DesignParameter.ExtendWith(0, 1);
      newAid = new FixationAid(fixing);
      return true;
    }



    public IFreeDesignElement Fixation { get; }


    /// <summary>
    /// The element built by CreateBuilding, read back from the fixing's reference attribute; null
    /// when none is linked.
    /// </summary>
    public IAddinElement Building => Fixation.FixationReferenceUda().GetOrNull();

    
    public IPosition Position
    {
      get => Fixation.Position;
      set => Fixation.Position = value;
    }


    public IOrientation Orientation
    {
      get => Fixation.Orientation;
      set => Fixation.Orientation = value;
    }


    public FixationAidMode Mode
    {
      get => (FixationAidMode)Fixation.DesignParameter.GetByIndex(0);
      set => Fixation.DesignParameter.ExtendWith(0, (double)value);
    }


    public ICatSpec Profile
    {
      get => Fixation.FixationProfileUda().GetOrNull();
      set => Fixation.FixationProfileUda().Set(value);
    }


    /// <summary>
    /// The getter rounds the stored value. The setter snaps to the nearest multiple of 90 and folds
    /// it into 0 to 359. For example, -100 gives -1 × 90 = -90, then +360 = 270, and 400 gives 4 ×
    /// 90 = 360, then % 360 = 0. Math.Round rounds halves to even, so 45 maps to 0 and 135 maps to
    /// 180.
    /// </summary>
    public double BetaAngle
    {
      get => (int)Math.Round(Fixation.DesignParameter.GetByIndex(1));
      set
      {
        int mappedValue = (int)Math.Round(value / 90) * 90;
        if (mappedValue < 0) mappedValue += 360;
        Fixation.DesignParameter.ExtendWith(1, mappedValue % 360);
      }
    }


    /// <summary>
    /// Reads as "Shown" or "Hidden" depending on whether the linked building is usable, then
    /// "Wall", the profile text or "Section", then the fixing itself.
    /// </summary>
    public string DisplayString =>
      $"{(Building?.IsUsable() == true ? "Shown" : "Hidden")} {(Mode == FixationAidMode.Wall ? "Wall" : Profile?.EvaluateRText() ?? "Section")} at {this.Fixation}";



    public FixationAid(IFreeDesignElement fixation) => Fixation = fixation;


    public FixationAid(IFreeDesignElement fixation, IFixationAid template)
      : this(fixation)
    {
      Position = template.Position;
      Orientation = template.Orientation;
      // Copies the whole parameter array, so Mode and BetaAngle come across together with any
      // other slots the template holds.
      Fixation.DesignParameter.ReplaceWith(template.Fixation.DesignParameter.GetAsArray());

      Profile = template.Profile;
    }


    /// <summary>
    /// A null connection direction keeps the current Z, or North when there is no orientation. The
    /// resulting orientation has Z along the connection direction and Y along the chosen section
    /// direction.
    /// </summary>
    public void SetOrientation(IDirection connectionDirection, IDirection sectionDirection = null)
    {
      IOrientation ownOrientation = Fixation.Orientation;
      if (connectionDirection is null)
        connectionDirection = ownOrientation?.Z ?? Direction.North;

      // Candidates are passed in order: the requested direction, the current Y, Up and North.
      sectionDirection = connectionDirection.FirstNotSameOrOppositeDirection(sectionDirection, ownOrientation?.Y, Direction.Up, Direction.North);

      Orientation = OrientationFactory.CreateWithZY(connectionDirection, sectionDirection);
    }


    /// <summary>
    /// Only Section mode needs a profile; every other mode can always be built.
    /// </summary>
    public bool IsCreatable() => Mode != FixationAidMode.Section || Profile != null;


    public void Visualize(StyledGraphicalAids aid)
    {
      IPosition head = Fixation.Position;
      IOrientation orientation = Fixation.Orientation;

      // The long arrow shows the connection direction (Z) and the short arrow shows the section
      // direction (Y).
      aid.DrawArrow(head, orientation.Z, 400, 0.5);
      aid.DrawArrow(head, orientation.Y, 200, 0.5);
    }


    public IElement CreateBuilding()
    {
      if (!IsCreatable()) return null;

      // Any mode other than Section builds a wall panel.
      IElement elm = Mode != FixationAidMode.Section
                       ? CreateWall() as IElement
                       : CreateSection() as IElement;
      
      // Stores the forward link from the fixing; the create methods store the back link on the new
      // element.
      Fixation.FixationReferenceUda().Set(elm);

      return elm;
    }

    
    private IAddinSectionElement CreateSection()
    {
      if (!Fixation.TryGetOwnerWithType(out IFrameworkLike frameLike, withSelf: true)) return null;

      DeleteBuilding();

      IPosition position = Fixation.Position;
      IOrientation orientation = Fixation.Orientation;
      // The section runs 500 along the fixing's Y axis and is centred on its position.
      const double halfLength = 250.0;
      IPosition end1 = position.Offset(orientation.Y, -halfLength);
      IPosition end2 = position.Offset(orientation.Y, halfLength);

      // The section's Z is the fixing's Z turned about Y by BetaAngle.
      ISectionLike section = frameLike.CreateSection(end1, end2, orientation.Z.RotateAbout(orientation.Y, BetaAngle));
      section.CatSpec = Profile;

      // At 0 or 180 degrees the depth lies along the fixing's Z, otherwise the width does.
      // Example: a depth of 200 at beta 0 gives an offset of 100.
      double alignmentOffset = 0.5 * (BetaAngle % 180 == 0d ? section.Depth : section.Width);

      // Pulls both ends back against Z by half the profile size, so the section's face lies at the
      // fixing point instead of its centre line.
      section.SetPosition(end1.Offset(orientation.Z, -alignmentOffset), end2.Offset(orientation.Z, -alignmentOffset));

      section.FixationReferenceUda().Set(Fixation);

      return section;
    }


    private IPanel CreateWall()
    {
      const double scale = 100.0;
      if (!Fixation.TryGetOwnerWithType(out IFrameworkLike frameLike, withSelf: true)) return null;
      DeleteBuilding();

      IPanel panel = frameLike.CreatePanel();
      panel.Position = Fixation.Position;
      IOrientation orientation = Fixation.Orientation;
      // The panel faces back towards the fixing, with its Z opposite the fixing's Z and the same
      // Y.
      panel.Orientation = OrientationFactory.CreateWithZY(orientation.Z.Opposite(), orientation.Y);

      ((IPanelLike) panel).CreateLoop(20, new[]
                                            {
                                              XYPositionExtensions.Create(0, -4 * scale),
                                              XYPositionExtensions.Create(-3 * scale, -2 * scale),
                                              XYPositionExtensions.Create(-3 * scale, 2 * scale),
                                              XYPositionExtensions.Create(0, 4 * scale),
                                              XYPositionExtensions.Create(3 * scale, 2 * scale),
                                              XYPositionExtensions.Create(3 * scale, -2 * scale)
                                            });

      // The loop above is a hexagon 600 wide and 800 tall around the fixing position, and this
      // back link ties the panel to its fixing.
      panel.FixationReferenceUda().Set(Fixation);

      return panel;
    }


    /// <summary>
    /// Does nothing when no building is linked or the linked one is not an IElement.
    /// </summary>
    public void DeleteBuilding() => (Building as IElement)?.Delete();
  }
}
