/*
 * Loads a set of profile option nodes into the tree and sets which shape checkboxes are allowed.
 * Each checkbox carries its NormProfileType in Tag, so InitializeProfiles can test it against the
 * forbidden set. InitializeProfiles stores the profiles, then ReInitialize hands that stored
 * collection to the tree, so ReInitialize relies on InitializeProfiles having run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Dravarix.Base.Addin.WindowsForms;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Catalog.Structure.UserInterface
{
    /// <summary>
    /// The <see cref="AvailableProfilesControl"/> is the User Control
    /// where one can select the Profiles in the Building Project.
    /// </summary>
    public partial class AvailableProfilesControl : DravarixUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableProfilesControl"/> class.
        /// </summary>
        public AvailableProfilesControl()
        {
            InitializeComponent();

            // InitializeProfiles casts each Tag back to NormProfileType, so a checkbox without a
            // Tag would fail there.
            Wall.Tag = NormProfileType.Wall;
            HShape.Tag = NormProfileType.H;
            LShape.Tag = NormProfileType.L;
            CShape.Tag = NormProfileType.C;
            TShape.Tag = NormProfileType.T;
            BoxShape.Tag = NormProfileType.Box;

            // Only the checkboxes in this array are looped over, so a new shape checkbox must be
            // added here as well as tagged above.
            Shapes = new[] { Wall, HShape, LShape, CShape, TShape, BoxShape };
        }

        /// <summary>
        /// All the Profiles of the <see cref="WorkflowState.Structure"/>.
        /// </summary>
        private ICollection<IOptionNode> AllProfiles { get; set; }

        /// <summary>
        /// Shapes checkboxes.
        /// </summary>
        private CheckBox[] Shapes { get; }

        /// <summary>
        /// Initialises this control by the given <paramref name="profiles"/>.
        /// </summary>
        /// <param name="profiles">The profiles to show.</param>
        /// <param name="forbiddenShapes">The shapes that are disallowed.</param>
        public void InitializeProfiles(ICollection<IOptionNode> profiles, HashSet<NormProfileType> forbiddenShapes = null)
        {
            // Kept so ReInitialize can rebuild the tree later from the same collection.
            AllProfiles = profiles;

            foreach (var shape in Shapes)
            {
                // A null forbiddenShapes means nothing is forbidden. For example, forbidden {L}
                // leaves LShape unchecked and disabled, and every other box checked and enabled.
                var enabled = !(forbiddenShapes?.Contains((NormProfileType)shape.Tag) ?? false);
                shape.Checked = enabled;
                shape.Enabled = enabled;
            }

            ReInitialize();
        }

        /// <summary>
        /// Reinitialises this control, showing all the <see cref="AllProfiles"/>.
        /// </summary>
        public void ReInitialize()
        {
            Profiles.InitNodes(AllProfiles, false);
        }
    }
}
