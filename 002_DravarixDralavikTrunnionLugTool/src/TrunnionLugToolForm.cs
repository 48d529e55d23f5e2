/*
 * Edits the trunnion or lug of a support package through a form. The controls show the
 * TrunnionLugConfig of the support that owns the current element. Build copies the control values
 * back into that config and rebuilds it under an undo mark, and the error handler shows any
 * failure. The form reads the package again whenever the current element changes, and it stops
 * listening when it closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Current = Dravarix.Base.Addin.Elements.Current;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Interop.WindowsForms;
using Dravarix.Dralavik.Common;

namespace Dravarix.Dralavik.TrunnionLugTool
{
    /// <summary>
    /// Builds, replaces or deletes the trunnion or lug of the support package of the current element.
    /// </summary>
    internal partial class TrunnionLugToolForm : PmlForm
    {
        readonly TrunnionLugConfig config = new TrunnionLugConfig();
        /// <summary>
        /// The five boxes are kept in order, so index i matches config.DesignParameters[i] when
        /// reading and writing.
        /// </summary>
        readonly NumericUpDown[] designParameterBoxes;

        public TrunnionLugToolForm()
        {
            InitializeComponent();
            // This has to come after InitializeComponent, because the boxes are null before it
            // runs.
            designParameterBoxes = new[] { DesignParameter1, DesignParameter2, DesignParameter3, DesignParameter4, DesignParameter5 };
            TypeBox.DataSource = Enum.GetValues(typeof(TLType));
            MaterialBox.DataSource = TrunnionLugData.AvailableMaterials;
            ReadPackage(Current.Element);
            // The form subscribes after the first read, and OnFormClosed removes this handler so
            // that a closed form is no longer updated.
            Current.ElementChanged += OnCurrentElementChanged;
        }

        void OnCurrentElementChanged(object sender, Base.Addin.Elements.CurrentElementEventArgs e) => ReadPackage(e.CurrentElement);

        /// <summary>The package of the support that holds the element: its first attachment and restraint.</summary>
        void ReadPackage(IAddinElement element)
        {
            var support = (element as IElement)?.GetOwnerWithType<ISuppo>();
            // An element with no support owner leaves Package null, and the support's attachment
            // point or restraint is null if it has none.
            config.Package = support is null ? null : new SupportPackage(
                support.GetAllMembersOfType<IAttachmentPoint>().FirstOrDefault(), support.GetAllMembersOfType<IRestraint>().FirstOrDefault());
            TypeBox.SelectedItem = config.TLType;
            RotationBox.Value = (decimal)config.Rotation;
            for (var i = 0; i < designParameterBoxes.Length; i++)
                designParameterBoxes[i].Value = (decimal)config.DesignParameters[i];
            MaterialBox.SelectedItem = TrunnionLugData.AvailableMaterials.FirstOrDefault(m => m.Equals(config.Material));
            // IsBuildable decides whether Build can run and gives the text shown in the message
            // label.
            BuildButton.Enabled = config.IsBuildable(out var message);
            MessageLabel.Text = message;
        }

        void OnBuildClick(object sender, EventArgs e) => ExceptionHandling.WarnAndIgnoreExceptionWithUndo(() =>
        {
            config.TLType = (TLType)TypeBox.SelectedItem;
            config.Rotation = (double)RotationBox.Value;
            config.DesignParameters = designParameterBoxes.Select(b => (double)b.Value).ToArray();
            // If no material is selected, the default material is used.
            config.Material = (IMaterialText)MaterialBox.SelectedItem ?? TrunnionLugData.DefaultMaterial;
            config.ReBuild();
        });

        void OnFormClosed(object sender, FormClosedEventArgs e) => Current.ElementChanged -= OnCurrentElementChanged;
    }
}
