/*
 * Holds the settings of one trunnion or lug and writes them into the model. Setting Package reads
 * any existing hanger with the tool's purpose under the package's restraint back into the type,
 * design parameters, rotation and material. ReBuild deletes such hangers and, unless the type is
 * None, creates a new hanger with a pipe clamp from these settings. ReBuild checks IsBuildable
 * first and shows an error box instead of changing anything when that check fails.
 */
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Dralavik.Common;
using Dravarix.Base.Geometry;
using System.Linq;
using Dravarix.Core.Elements.Catalogue;
using System.Windows.Forms;

namespace Dravarix.Dralavik.TrunnionLugTool
{
    internal class TrunnionLugConfig
    {

        SupportPackage? _package;
        public TLType TLType { get; set; }
        public double Rotation { get; set; }
        /// <summary>
        /// The five values go in order into the clamp's design parameters. When a package is set,
        /// index 0 is replaced by the outside diameter at the attachment's leave point.
        /// </summary>
        public double[] DesignParameters { get; set; } = new double[] { 100, 80, 40, 5, 3 };
        public IMaterialText Material { get; set; } = TrunnionLugData.DefaultMaterial;




        public SupportPackage? Package
        {
            get => _package;
            set
            {
                _package = value;
                // If the package, its attachment or its leave point is missing, the exception is
                // swallowed and index 0 keeps its current value.
                try
                {
                    DesignParameters[0] = value!.Attachment!.LeavePoint.OutsideDiameter;
                }
                catch { }
                if (TryGetTrunnionLugPipeClamp(out var pipeClamp))
                {
                    TLType = TrunnionLugData.TryGetType(pipeClamp!.CatSpec);
                    // Parameters are read back only for a recognised catalogue type, so an unknown
                    // spec leaves the current values unchanged.
                    if (TLType != TLType.None)
                    {
                        for (var i = 0; i < DesignParameters.Length; i++)
                        {
                            var dp = pipeClamp.GetDirectlyOrNull();
                            // Each entry takes the clamp's value at that index, with the current
                            // entry as the fallback. If the clamp holds no design parameters
                            // directly, the entry becomes 0.
                            DesignParameters[i] = dp?.GetByIndex(i, DesignParameters[i]) ?? 0;
                        }
                    }
                    // Stores the angle from the attachment's Z direction to the clamp's Z
                    // direction, measured about the clamp's Y axis; ReBuild rotates a new clamp by
                    // this angle about the same axis.
                    if (Package!.Attachment != null)
                        Rotation = Package.Attachment.Orientation.Z.OrientedAngle(pipeClamp.Orientation.Z, pipeClamp.Orientation.Y);
                    // Keeps the current material when the clamp carries no additional material.
                    Material = DralavikAttributes.AdditionalMaterial(pipeClamp).Get().FirstOrDefault() ?? Material;
                }
                else
                    TLType = TLType.None;
            }
        }



        public bool IsBuildable() => IsBuildable(out _);
        public bool IsBuildable(out string abortMessage)
        {
            // Messages are appended so that all problems are reported together. For example, a
            // package with neither attachment nor restraint yields both sentences and returns
            // false.
            abortMessage = "";
            if (Package is null)
                abortMessage += "No package selected.";
            else
            {
                if (Package.Attachment is null)
                    abortMessage += "Attachment must exist. ";
                if (Package.Restraint is null)
                    abortMessage += "Restraint must exist. ";
            }
            return abortMessage == "";
        }

        public void ReBuild()
        {
            if (!IsBuildable(out var abortMessage))
            {
                MessageBox.Show("Cannot perform action: " + abortMessage, "Aborting", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var hangers = Package!.Restraint!.GetDirectMembersWithType<IHanger>().Where(h => h.Purpose == TrunnionLugData.Purpose);

            // Existing trunnion/lug hangers are deleted without asking when a type is chosen to be
            // built. With type None the user must confirm the deletion first; declining leaves the
            // hangers in place, and the return below then ends the method.
            if (
                hangers.Any() &&
                (TLType != TLType.None ||
                MessageBox.Show("Delete current trunnion or lug?", "Confirm delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                foreach (var member in hangers)
                    member.Delete();
            }
            if (TLType == TLType.None)
                return;

            // The new hanger gets the tool's purpose, so that TryGetTrunnionLugPipeClamp and the
            // deletion step above can find it later.
            var restraint = Package!.Restraint!.CreateHanger();
            restraint.Purpose = TrunnionLugData.Purpose;
            restraint.Specification = TrunnionLugData.Specification;
            restraint.Head.ConnectTo(Package!.Attachment!.ArrivePoint);
            restraint.Attributes["hBore"].DoubleValue = default;
            restraint.Attributes["tBore"].DoubleValue = default;
            restraint.Attributes["hCon"].StringValue = "";

            var pipeClamp = restraint.CreatePipeClamp();
            pipeClamp.CatSpec = TrunnionLugData.GetSpecificationComponentOrNull(TLType);
            pipeClamp.GetDirectlyOrNull()!.ReplaceWith(DesignParameters);
            DralavikAttributes.AdditionalMaterial(pipeClamp).Set(Material);
            // Connects the clamp to the head and then ties the tail to the clamp's leave point,
            // giving the chain attachment, clamp, tail.
            pipeClamp.ConnectToPrevious();
            restraint.Tail.ConnectTo(pipeClamp.LeavePoint);
            // The rotation is applied last, about the clamp's Y axis, which is the axis the
            // Package setter measured it around.
            pipeClamp.Orientation = pipeClamp.Orientation.Rotate(pipeClamp.Orientation.Y, Rotation);
        }

        /// <summary>
        /// Returns the first pipe clamp of the first hanger under the restraint that has the tool's
        /// purpose. Returns false when the package, the restraint, such a hanger or such a clamp is
        /// missing.
        /// </summary>
        bool TryGetTrunnionLugPipeClamp(out IPipeClamp? ret)
        {
            ret = null;
            if (Package is null || Package.Restraint is null)
                return false;
            var hanger = Package.Restraint.GetDirectMembersWithType<IHanger>().FirstOrDefault(h => h.Purpose == TrunnionLugData.Purpose);
            if (hanger == null)
                return false;
            ret = hanger.GetDirectMembersWithType<IPipeClamp>().FirstOrDefault();
            return ret != null;
        }

    }
}
