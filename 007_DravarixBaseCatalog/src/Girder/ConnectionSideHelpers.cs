/*
 * Classifies how a section element connects to another element by turning a joint into a
 * connection side and refining it by the relative orientation of two sections or by the faces of a
 * wall. GetBaseSide finds where on the attached section the joint sits. GetFullSide reduces that
 * side to Start or End and sends sections and walls to their own methods. Each of those methods
 * returns NoConnection with a message when no accepted case matches. Several steps combine the
 * reduced side with a category using bitwise AND instead of replacing it.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Geometry;
using static Dravarix.Base.Utils.EnumExtensions;

namespace Dravarix.Base.Catalog.Girder
{
	public static class ConnectionSideHelpers
	{
		/// <summary>
		/// Returns Start or End when the joint is the start or end joint of its attached section,
		/// and Passing when the joint belongs to that section but lies between its ends.
		/// </summary>
		public static ConnectionSide GetBaseSide(IAddinJointElement joint)
		{
			IAddinSectionElement attachedGirder = joint?.Attached;
			if (!attachedGirder.IsUsable())
			{
				return ConnectionSide.NoConnection;
			}

			if (joint.Equals(attachedGirder.StartJoint))
			{
				return ConnectionSide.Start;
			}

			if (joint.Equals(attachedGirder.EndJoint))
			{
				return ConnectionSide.End;
			}

			return ConnectionSide.Passing;
		}

		/// <summary>
		/// Start is tested before End, so a side that partly holds both becomes plain Start. When
		/// there is no owning element, Passing gives NoConnection and any other side is masked with
		/// Cap, with an empty message.
		/// </summary>
		public static ConnectionSide GetFullSide(this IAddinSectionElement attached, IAddinElement owning, ConnectionSide baseSide, out string errorMessage)
		{
			if (baseSide.IsPartlyIn(ConnectionSide.Start))
			{
				baseSide = ConnectionSide.Start;
			}
			else if (baseSide.IsPartlyIn(ConnectionSide.End))
			{
				baseSide = ConnectionSide.End;
			}

			if (owning == null)
			{
				errorMessage = "";
				if (baseSide.IsPartlyIn(ConnectionSide.Passing))
				{
					return ConnectionSide.NoConnection;
				}

				return baseSide & ConnectionSide.Cap;
			}

			if (owning is IAddinSectionElement section)
			{
				return GetFullSideForSection(attached, section, baseSide, out errorMessage);
			}

			if (owning.AsWall() is IAddinWallElement wall)
			{
				// The matched wall face is not needed here and is discarded.
				return GetFullSideForWall(attached, wall, baseSide, out errorMessage, out IWallFace _);
			}

			// Reached when the owning element is neither a section nor usable as a wall.
			errorMessage = "Owning element is invalid, section or wall expected.";
			return ConnectionSide.NoConnection;
		}

		public static ConnectionSide GetFullSideForSection(IAddinSectionElement attached, IAddinSectionElement owning, ConnectionSide baseSide, out string errorMessage)
		{
			errorMessage = "";
			if (attached == null)
			{
				errorMessage = "Attached section is invalid.";
				return ConnectionSide.NoConnection;
			}

			if (owning == null)
			{
				errorMessage = "Owning is no valid section.";
				return ConnectionSide.NoConnection;
			}

			if (attached.Equals(owning))
			{
				errorMessage = "Attached section is same as owning section.";
				return ConnectionSide.NoConnection;
			}

			var attachedOrientation = attached.Orientation;
			var owningOrientation = owning.Orientation;

			// A passing joint is only told apart by whether the Z axes are parallel or not, and
			// the orientation cases further down are never checked for it.
			if (baseSide.IsPartlyIn(ConnectionSide.Passing))
			{
				if (attachedOrientation.Z.IsAlmostSameOrOpposite(owningOrientation.Z, 0.5))
				{
					return ConnectionSide.Parallel;
				}

				return ConnectionSide.Cross;
			}

			// The parallel test has to come before the orthogonal one, because parallel Z axes
			// would otherwise fall into the bracing checks. Without AllowCoupling, parallel end
			// connections are rejected.
			if (attachedOrientation.Z.IsAlmostSameOrOpposite(owningOrientation.Z, 0.5))
			{
				if (ConnectionSideConfiguration.AllowCoupling)
				{
					return baseSide & ConnectionSide.Coupling;
				}

				errorMessage = "Attached section is parallel to owning section.";
				return ConnectionSide.NoConnection;
			}

			// With orthogonal Z axes, the owning Z must line up with the attached X or Y. If the
			// attached Z also lines up with the owning X or Y, the connection is Regular,
			// otherwise it is CrossBracing.
			if (attachedOrientation.Z.IsOrthogonalTo(owningOrientation.Z, 0.5))
			{
				if (attachedOrientation.X.IsAlmostSameOrOpposite(owningOrientation.Z, 0.5) || attachedOrientation.Y.IsAlmostSameOrOpposite(owningOrientation.Z, 0.5))
				{
					if (attachedOrientation.Z.IsAlmostSameOrOpposite(owningOrientation.X, 0.5) || attachedOrientation.Z.IsAlmostSameOrOpposite(owningOrientation.Y, 0.5))
					{
						return baseSide & ConnectionSide.Regular;
					}
					else
					{
						return baseSide & ConnectionSide.CrossBracing;
					}
				}
				else
				{
					errorMessage = "Sections are twisted to each other.";
					return ConnectionSide.NoConnection;
				}
			}

			// Z axes that are neither parallel nor orthogonal are accepted as NormalBracing only
			// when at least one X or Y axis of each section lines up with one of the other.
			if (attachedOrientation.X.IsAlmostSameOrOpposite(owningOrientation.X, 0.5) || attachedOrientation.X.IsAlmostSameOrOpposite(owningOrientation.Y, 0.5) || attachedOrientation.Y.IsAlmostSameOrOpposite(owningOrientation.X, 0.5) || attachedOrientation.Y.IsAlmostSameOrOpposite(owningOrientation.Y, 0.5))
			{
				return baseSide & ConnectionSide.NormalBracing;
			}
			else
			{
				errorMessage = "Section have no valid orientation to each other.";
				return ConnectionSide.NoConnection;
			}
		}

		public static ConnectionSide GetFullSideForWall(IAddinSectionElement attached, IAddinWallElement owning, ConnectionSide baseSide, out string errorMessage, out IWallFace wallFace)
		{
			errorMessage = "";
			wallFace = null;
			if (attached == null)
			{
				errorMessage = "Attached section is invalid.";
				return ConnectionSide.NoConnection;
			}

			if (owning == null)
			{
				errorMessage = "Owning is no valid wall.";
				return ConnectionSide.NoConnection;
			}

			// For a passing joint, the face is chosen by nearness to the midpoint of the attached
			// centerline, and the side is always Cross.
			if (baseSide.IsPartlyIn(ConnectionSide.Passing))
			{
				wallFace = owning.FindNearestFace(attached.AsBoundedCenterline().GetCenter());
				return ConnectionSide.Cross;
			}

			var attachedOrientation = attached.Orientation;
			// A Start side looks for a face whose normal equals the attached Z, and any other side
			// uses the opposite of Z.
			var requiredDirection = baseSide.IsPartlyIn(ConnectionSide.Start) ? attachedOrientation.Z : attachedOrientation.Z.Opposite();
			wallFace = owning.FindFaceWithNormalDirectionOrNull(requiredDirection);
			if (wallFace != null)
			{
				return baseSide & ConnectionSide.Regular;
			}

			// The fallback takes the nearest face and accepts it as NormalBracing when its normal
			// is less than 90 apart from the required direction. A face found this way stays in
			// wallFace even when NoConnection is returned.
			wallFace = owning.FindNearestFace(attached.AsBoundedCenterline().GetCenter());
			if (wallFace != null && wallFace.Plane.NormalDirection.Angle(requiredDirection, 1) < 90)
			{
				return baseSide & ConnectionSide.NormalBracing;
			}

			errorMessage = "Owning Wall has no matching Face";
			return ConnectionSide.NoConnection;
		}
	}
}
