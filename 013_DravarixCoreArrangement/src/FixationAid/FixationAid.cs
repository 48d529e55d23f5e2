/*
 * Wraps a free design element that positions and orients a building, and builds either a section
 * or a wall panel there. Mode and beta angle are kept in design parameter slots 0 and 1; the
 * profile and the link to the built element are kept in user-defined attributes. CreateBuilding
 * deletes any earlier building, creates the new one under the owning framework and links the two
 * both ways, so the aid and its building can find each other.
 */
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Geometry;
using Dravarix.Core.Interop.GraphicalAid;

namespace Dravarix.Core.Arrangement.FixationAid
{
    public class FixationAid : IFixationAid
    {
        public static bool TryCreate(IElement possibleOwner, IFixationAid template, out IFixationAid newAid)
        {
            // Fails without creating anything when no framework-type owner is found; otherwise a
            // fresh free fixing is made under that framework.
            if (!possibleOwner.TryGetOwnerWithType(out IFrameworkLike framework, true))
            {
                newAid = null;
                return false;
            }
            var newFixing = framework.CreateFreeFixing();
            if (template != null)
                newAid = new FixationAid(newFixing, template);
            else
            {
                // Without a template, slot 0 is set to 1, so Mode reads as enum value 1 instead of
                // 0.
                newFixing.DesignParameter.ExtendWith(0, 1d);
                newAid = new FixationAid(newFixing);
            }
            return true;
        }

        public IFreeDesignElement Fixation { get; }

        public IElement Building => FixationAidUdas.FixationReferenceUda(Fixation).GetOrNull();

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
            // Slot 0 holds the mode as a number; a missing slot reads as 0.
            get => (FixationAidMode)(int)Fixation.DesignParameter.GetByIndex(0, 0d);
            set => Fixation.DesignParameter.ExtendWith(0, (int)value);
        }

        public ICatSpec Profile
        {
            get => FixationAidUdas.FixationProfileUda(Fixation).GetOrNull();
            set => FixationAidUdas.FixationProfileUda(Fixation).Set(value);
        }

        public double BetaAngle
        {
            get => (int)System.Math.Round(Fixation.DesignParameter.GetByIndex(1, 0d));
            set
            {
                // Snaps to the nearest multiple of 90 and wraps into 0 to 270: 130 gives 90; -100
                // gives -90, plus 360 is 270; midpoints round to even, so 45 gives 0 and 135 gives
                // 180.
                var res = (int)System.Math.Round(value / 90d) * 90;
                if (res < 0) res += 360;
                Fixation.DesignParameter.ExtendWith(1, res % 360);
            }
        }

        public string DisplayString
        {
            get
            {
                const string format = "{0} {1} at {2}";
                var activity = Building?.IsUsable() == true ? "Shown" : "Hidden";
                // Wall mode needs no profile; other modes show the profile text, or Section when
                // no profile is set.
                var type = Mode == FixationAidMode.Wall ? "Wall" : (Profile?.EvaluateRText() ?? "Section");
                return string.Format(format, activity, type, Fixation);
            }
        }

        public FixationAid(IFreeDesignElement fixation)
        {
            Fixation = fixation;
        }

        public FixationAid(IFreeDesignElement fixation, IFixationAid template) : this(fixation)
        {
            Position = template.Position;
            Orientation = template.Orientation;
            // Replaces the design parameters with the template's, so mode and beta angle carry
            // over.
            Fixation.DesignParameter.ReplaceWith(template.Fixation.DesignParameter.GetAsArray(0));
            Profile = template.Profile;
        }

        public void SetOrientation(IDirection connectionDirection, IDirection sectionDirection = null)
        {
            var original = Fixation.Orientation;
            // The connection direction falls back to the current Z axis, then to North.
            connectionDirection = connectionDirection ?? original?.Z ?? Direction.North;
            // Two parallel axes cannot define an orientation, so the section direction comes from
            // the given one, the old Y, Up or North, tried in that order, skipping any that is the
            // same as or opposite to the connection direction.
            sectionDirection = connectionDirection.FirstNotSameOrOppositeDirection(new IDirection[] { sectionDirection, original?.Y, Direction.Up, Direction.North });
            Orientation = OrientationFactory.CreateWithZY(connectionDirection, sectionDirection);
        }

        /// <summary>
        /// Only section mode requires a profile; other modes are creatable without one.
        /// </summary>
        public bool IsCreatable() => Mode != FixationAidMode.Section || Profile != null;

        public void Visualize(StyledGraphicalAids aid)
        {
            var p = Fixation.Position;
            var ori = Fixation.Orientation;
            // A longer arrow along Z and a shorter one along Y let the two axes be told apart.
            aid.DrawArrow(p, ori.Z, 0.4 * 1000, 0.5);
            aid.DrawArrow(p, ori.Y, 0.2 * 1000, 0.5);
        }

        public IElement CreateBuilding()
        {
            if (!IsCreatable()) return null;
            IElement result;
            switch (Mode)
            {
                case FixationAidMode.Section:
                    result = CreateSection();
                    break;
                default:
                    result = CreateWall();
                    break;
            }
            // The result is written even when it is null, for example when no framework owner
            // exists.
            FixationAidUdas.FixationReferenceUda(Fixation).Set(result);
            return result;
        }

        private ISectionLike CreateSection()
        {
            var owner = Fixation.GetOwnerWithType<IFrameworkLike>(true);
            if (owner == null) return null;
            // Any earlier building is deleted first, so the old one does not stay linked.
            DeleteBuilding();
            var pos = Fixation.Position;
            var ori = Fixation.Orientation;
            const double length = 250;
            // The section spans 250 either side of the position along Y, 500 in total, and its Z
            // is rotated about Y by the beta angle.
            var start = pos.Offset(ori.Y, -length);
            var end = pos.Offset(ori.Y, length);
            var section = owner.CreateSection(start, end, ori.Z.RotateAbout(ori.Y, BetaAngle));
            section.CatSpec = Profile;
            // At 0 or 180 degrees depth is used, otherwise width; the section is moved back along
            // Z by half of it, e.g. a depth of 200 moves it 100.
            var height = 0.5 * (BetaAngle % 180 == 0 ? section.Depth : section.Width);
            section.SetPosition(start.Offset(ori.Z, -height), end.Offset(ori.Z, -height));
            FixationAidUdas.FixationReferenceUda(section).Set(Fixation);
            return section;
        }

        private IPanel CreateWall()
        {
            const double unit = 100;
            var owner = Fixation.GetOwnerWithType<IFrameworkLike>(true);
            if (owner == null) return null;
            DeleteBuilding();
            IPanel wall = owner.CreatePanel();
            wall.Position = Fixation.Position;
            var ori = Fixation.Orientation;
            // The wall's Z is the opposite of the aid's Z, while Y is kept.
            wall.Orientation = OrientationFactory.CreateWithZY(ori.Z.Opposite(), ori.Y);
            #region profile
            // A hexagon outline in the panel plane, 600 wide and 800 tall around the position.
            wall.CreateLoop(20,
                XYPosition.Create(0, -4 * unit),
                XYPosition.Create(-3 * unit, -2 * unit),
                XYPosition.Create(-3 * unit, 2 * unit),
                XYPosition.Create(0, 4 * unit),
                XYPosition.Create(3 * unit, 2 * unit),
                XYPosition.Create(3 * unit, -2 * unit)
                );
            #endregion
            FixationAidUdas.FixationReferenceUda(wall).Set(Fixation);
            return wall;
        }

        public void DeleteBuilding() => Building?.Delete();
    }
}
