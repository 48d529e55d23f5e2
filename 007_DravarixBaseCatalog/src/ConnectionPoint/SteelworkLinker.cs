using System;
using System.Windows.Forms;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
	/// <summary>
	/// Assigns a steelwork element to the designated side of its owning element.
	/// </summary>
	public static class SteelworkLinker
	{
		/// <summary>
		/// Assigns a steelwork element to the designated side of its owning element.
		///  Sets in respect of the catalog:
		///  - the assignment of a owning Joint to the owning element on the designated side (baseSide)
		///  - the assignment of a alingment Joint (coupling) to the designated side (baseSide)
		///  and the other side of the owning element (if coupling)
		/// </summary>
		/// <remarks>If you instantiate a Steelwork element using the "LinkSideWith" extension,
		/// you cannot give the operation to the undo and redo paths because of the assumed updated
		/// versions of the instantiated element (by reference).
		/// You have to take a detour by using instead the "ReplaceSide" method</remarks>
		public static void ReplaceSide(IAddinSectionElement attached, IAddinElement owning,
			ConnectionSide baseSide)
		{
			if(baseSide.IsPartlyIn(ConnectionSide.Passing))
			{
				throw new InvalidOperationException(
					"»ReplaceSide« cannot be used for cross connections.");
			}

			if(owning is IAddinSectionElement owningAddinSectionElement
				&& (!ProfileProvider.TryGetProfile(owningAddinSectionElement, out var owningProfile)
					|| owningProfile is INormProfile normProfile
					&& normProfile.NormProfileType == NormProfileType.Unsupported))
			{
				return;
			}

			ConnectionSide fullSide = attached.GetFullSide(owning, baseSide,
					out string reasonForDistantSide);

			IAddinJointElement localJoint =
				baseSide.IsPartlyIn(ConnectionSide.Start) ? attached.StartJoint
				: baseSide.IsPartlyIn(ConnectionSide.End) ? attached.EndJoint
				: null;

			switch(fullSide)
			{
				case ConnectionSide.CapStart:
				case ConnectionSide.CapEnd:

					var attachedMasterJointOrNull = localJoint.MasterJointOrNull;
					if(attachedMasterJointOrNull is not null)
					{
						localJoint.MasterJointOrNull = null;
						attachedMasterJointOrNull.OwningOrNull = null;
						attachedMasterJointOrNull.MasterJointOrNull = null;
					}

					localJoint = CatalogConfiguration.AdjustJoint(localJoint, null, fullSide);
					localJoint.OwningOrNull = null;
					break;

				case ConnectionSide.CouplingStart:
				case ConnectionSide.CouplingEnd:

					var owningJoint = GetCouplingCounterJoint(attached, owning as IAddinSectionElement,
						fullSide, out var extensionSide);

					localJoint = CatalogConfiguration.AdjustJoint(localJoint, owning, fullSide);
					owningJoint = CatalogConfiguration.AdjustJoint(owningJoint, attached, extensionSide);

					localJoint.MasterJointOrNull = owningJoint;
					owningJoint.MasterJointOrNull = localJoint;
					break;

				case ConnectionSide.RegularStart:
				case ConnectionSide.RegularEnd:
					CatalogConfiguration.AdjustJoint(localJoint, owning, fullSide);
					break;

				case ConnectionSide.NormalBracingStart:
				case ConnectionSide.NormalBracingEnd:
					CatalogConfiguration.AdjustJoint(localJoint, owning, fullSide);
					break;

				case ConnectionSide.CrossBracingStart:
				case ConnectionSide.CrossBracingEnd:
					CatalogConfiguration.AdjustJoint(localJoint, owning, fullSide);
					break;

				default:
					if(string.IsNullOrEmpty(reasonForDistantSide))
					{
						reasonForDistantSide = "This kind of connection is currently not supported";
					}

					MessageBox.Show(
						reasonForDistantSide,
						"Unsupported situation",
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand);

					break;
			}
		}

		private static IAddinJointElement GetCouplingCounterJoint(
			IAddinSectionElement attached,
			IAddinSectionElement owning,
			ConnectionSide attachedSide,
			out ConnectionSide owningSide)
		{
			var attachedDirection = attached.Direction;
			var owningDirection = owning.Direction;
			owningSide = attachedDirection.IsAlmostOpposite(owningDirection, 0.5)
				? attachedSide.IsPartlyIn(ConnectionSide.Start)
					? ConnectionSide.CouplingStart
					: ConnectionSide.CouplingEnd
				: attachedSide.IsPartlyIn(ConnectionSide.End)
					? ConnectionSide.CouplingStart
					: ConnectionSide.CouplingEnd;

			return owningSide.IsPartlyIn(ConnectionSide.Start)
				? owning.StartJoint
				: owning.EndJoint;
		}
	}
}
