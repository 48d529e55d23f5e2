/*
 * A link label that shows a connection point as the section or wall it connects to. The label
 * keeps the point in the base class's Object and hands the base class three delegates that turn it
 * into a caption, a view position and a clickable element. The caption and the element resolve in
 * the same order: section first, then the owning wall.
 */
using System;
using System.Windows.Forms;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.UserInterface;
using Dravarix.Core.Construction.ConnectionPoint;
using Dravarix.Core.Design;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Interop.WindowsForms;

namespace Dravarix.Core.Construction.UserInterface
{
    public class ConnectionPointLinkLabel : ObjectLinkLabel
    {
        public IConnectionPoint Point
        {
            // Only the setter is public; any stored object that is not a connection point reads
            // back as null.
            private get => Object as IConnectionPoint;
            set => Object = value;
        }

        /// <summary>
        /// When true, the section comes from the point's owning element; when false, it comes from
        /// the attached section.
        /// </summary>
        public bool UseOwning { get; set; } = true;

        public ConnectionPointLinkLabel()
        {
            RenameOnDoubleClick = false;
            MakeCeOnDoubleClick = true;

            // In the designer the delegates stay unset, so the label shows nothing that depends on
            // a point.
            if (this.InDesignMode())
            {
                return;
            }

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();

            GetTextOrNull = GetTextOrNullFunc;
            GetViewPositionOrNull = GetViewPositionOrNullFunc;
            GetElementOrNull = GetElementOrNullFunc;

            ResumeLayout(false);
        }

        private bool TryGetSectionOrNull(out ISectionLike section)
        {
            if (UseOwning)
            {
                // If the owning element is not a section, this gives null even when the point is
                // set.
                section = Point?.Data.Owning.Element as ISectionLike;
            }
            else
            {
                section = Point?.Data.Attached;
            }

            return section is object;
        }

        private bool TryGetWallOrNull(out IAddinWallElement wall)
        {
            // The wall always comes from the owning element, whatever UseOwning says.
            wall = Point?.Data.Owning.Element?.AsWall();
            return wall is object;
        }

        private string GetTextOrNullFunc(object a)
        {
            if (TryGetSectionOrNull(out var section))
            {
                // An addin profile caption takes precedence over a norm profile caption; either
                // one is put on a second line after the full name.
                if (ProfileProvider.TryGetAddinProfile(section, out var addinProfile))
                {
                    return section.FullName + "\nwith " + addinProfile.Caption;
                }

                if (ProfileProvider.TryGetNormProfile(section, out var normProfile))
                {
                    return section.FullName + "\nwith " + normProfile.Caption;
                }

                return section.FullName;
            }

            if (TryGetWallOrNull(out var wall))
            {
                return wall.ElementIdentifier.Caption;
            }

            // These fallbacks are only reached when neither a section nor a wall was found.
            if (Point is null)
            {
                return UnsetText;
            }
            else if (Point.Data.Side.IsPartlyIn(ConnectionSide.SitsOnAttached))
            {
                return "unconnected";
            }
            else
            {
                return "unhandled case";
            }
        }

        private IPosition GetViewPositionOrNullFunc(object a)
        {
            // This is null when no point is set, so no view position is offered.
            return Point?.Data.PositionOnAttached;
        }

        private IAddinElement GetElementOrNullFunc(object a)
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
