/*
 * Provides a link label that shows the section or wall a connection point belongs to, and makes
 * that element current on double click. It supplies three callbacks to the base label: one for the
 * text, one for the view position and one for the linked element. Each callback resolves the
 * element from the point, preferring a section over a wall.
 */
using System.Windows.Forms;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Base.Catalog.ConnectionPoint;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Interop.WindowsForms;

namespace Dravarix.Base.Tools.WindowsForms
{
    public class ConnectionPointLinkLabel : ObjectLinkLabel
    {
        public bool UseOwning { get; set; } = true;

        public ConnectionPointLinkLabel()
        {
            RenameOnDoubleClick = false;
            MakeCeOnDoubleClick = true;

            // In the designer no callbacks are attached, so the label renders without a point.
            if (WindowsFormsExtensions.InDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }

        public IConnectionPoint Point
        {
            // The setter accepts any connection point. The getter yields null when the stored
            // object is not a connection point.
            private get => Object as IConnectionPoint;
            set => Object = value;
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            GetTextOrNull = GetTextOrNullFunc;
            GetViewPositionOrNull = GetViewPositionOrNullFunc;
            GetElementOrNull = GetElementOrNullFunc;

            ResumeLayout(false);
        }
        
        private bool TryGetSectionOrNull(out IAddinSectionElement section)
        {
            // With UseOwning, the owning element is used only if it is a section. Otherwise the
            // attached section is used.
            if (UseOwning)
            {
                section = Point?.Data.Owning.Element as IAddinSectionElement;
            }
            else
            {
                section = Point?.Data.Attached;
            }

            return section != null;
        }

        private bool TryGetWallOrNull(out IAddinWallElement wall)
        {
            // The wall is always taken from the owning element, whatever UseOwning says.
            wall = Point?.Data.Owning.Element?.AsWall();

            return wall != null;
        }

        private string GetTextOrNullFunc(object b)
        {
            if (TryGetSectionOrNull(out var section))
            {
                // The add-in profile wins over the norm profile. For example, section BEAM-1 with
                // an add-in profile HEA200 gives "BEAM-1\nwith HEA200".
                if (ProfileProvider.TryGetAddinProfile(section, out var addinProfile))
                {
                    return $"{section.Name}\nwith {addinProfile.Caption}";
                }

                if (ProfileProvider.TryGetNormProfile(section, out var normProfile))
                {
                    return $"{section.Name}\nwith {normProfile.Caption}";
                }

                return section.Name;
            }

            if (TryGetWallOrNull(out var wall))
            {
                return wall.Name;
            }

            if (Point == null)
            {
                return UnsetText;
            }

            // A point with no section or wall is labelled unconnected when its side includes Start
            // or End.
            if (Point.Data.Side.IsPartlyIn(ConnectionSide.Start | ConnectionSide.End))
            {
                return "unconnected";
            }

            return "unhandled case";
        }

        private IPosition GetViewPositionOrNullFunc(object b)
        {
            // Position on the attached element, even when the label shows the owning section.
            return Point?.Data.PositionOnAttached;
        }

        private IAddinElement GetElementOrNullFunc(object b)
        {
            if (TryGetSectionOrNull(out var section))
            {
                return section;
            }
            
            if (TryGetWallOrNull(out var wall))
            {
                return wall;
            }

            return null;
        }
    }
}
