/*
 * Builds the data that describes a steel connection between an attached element and its owning
 * element, in two stages. RegularSteelPreSelectionData works out everything once in its
 * constructor: the connected end, the profiles, the orientation-dependent lookup tables, the touch
 * positions on the owning element and the alignment flags; its getters only return these values.
 * SteelBuildPackage groups a package with a small-part setting and a cut setting, and its
 * extension methods copy it with one of the three replaced. SteelPostSelectionData needs finished
 * pre-selection data and a build package: it merges states from the package bricks and the
 * connection circumstances, then picks a posline on the owning element and reads that posline's
 * touch position from the pre-selection dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Elements.Helper;
using Dravarix.Base.Catalog.Girder;
using Dravarix.Base.Catalog.Owning;
using Dravarix.Base.Catalog.Profiles;
using Dravarix.Base.Catalog.Steelwork;
using Dravarix.Base.Catalog.Steelwork.SmallParts;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Extensions;
using JetBrains.Annotations;

namespace Dravarix.Base.Catalog.ConnectionPoint
{
	/// <summary>
	/// Simple representation of all possible geometric attributes of a steelwork connection between
	///  a dominant steelwork element and a connecting subordinated steelwork element where each has
	///  a regular or no multi-bend profile.
	/// </summary>
	public class RegularSteelPreSelectionData : ISteelPreSelectionData
	{
		/// <summary>
		/// Constructor is always called due to a user request to connect two steelwork addin element.
		/// </summary>
		public RegularSteelPreSelectionData([NotNull] IAddinSectionElement attached,
			[NotNull] IOwning owning)
		{
			// Every later step dereferences both arguments, so a null fails here with the
			// parameter name rather than deeper in the calculation.
			Attached = attached ?? throw new ArgumentNullException("attached");
			Owning = owning ?? throw new ArgumentNullException("owning");

			// The owning type selects the branch below: regular owners get profile-based sides and
			// alignment checks, and any other owner is handled as a single wall plane.
			OwningType = owning.Type;

			Side = Owning.Side;
			// Any side that is partly in Start counts as the start end, so the start and end
			// variants of a kind share all later logic.
			IsAtStart = Side.IsPartlyIn(ConnectionSide.Start);

			AttachedMainProfile = ProfileProvider.GetAddinProfileOrNull(Attached);
			OwningMajorProfileOrNull = Owning.ProfileOrNull;
			AttachedOrientation = Attached.Orientation;
			OwningOrientation = Owning.Orientation;

			// Modify or extend if needed:
			Angle = 90;
			// Angle and TouchGap are fixed at 90 and 0 for every instance.
			TouchGap = 0;

			AttachedTrueCutLength = Attached.GetCutLength();

			// The normal follows the attached Z axis at the start and is reversed at the end; it
			// is the reference direction for choosing MainOwningSide below.
			if(IsAtStart)
			{
				OwningPlaneNormal = AttachedOrientation.Z;
			}
			else
			{
				OwningPlaneNormal = AttachedOrientation.Z.Opposite();
			}

			// This is the oriented angle from the attached Y axis to the owning Z axis, measured
			// about the attached Z axis. A magnitude strictly between 45 and 135 selects the
			// side-oriented tables, so 90 selects them, while 30, 150 or exactly 45 select the
			// normal ones.
			double angleBetweenAttachedWebPlaneAndOwningWebPlane =
				AttachedOrientation.Y
				.OrientedAngle(OwningOrientation.Z,
					AttachedOrientation.Z);

			// A non-regular owner always uses the normal-oriented tables, whatever the angle.
			if(OwningType == OwningType.Regular
				&& Math.Abs(angleBetweenAttachedWebPlaneAndOwningWebPlane) > 45
				&& 135 > Math.Abs(angleBetweenAttachedWebPlaneAndOwningWebPlane))
			{
				AttachedProfileSides = SideOrientedAttachedProfileSides;
				AttachedPoslines = SideOrientedAttachedPoslines;
				AttachedDirections = GetSideOrientedAttachedDirectionsFor(AttachedOrientation);
			}
			else
			{
				AttachedProfileSides = NormalOrientedAttachedProfileSides;
				AttachedPoslines = NormalOrientedAttachedPoslines;
				AttachedDirections = GetNormalOrientedAttachedDirectionsFor(AttachedOrientation);
			}

			// This is the reverse lookup from posline to positioning. Each posline table maps to
			// twelve distinct identifiers, so no key repeats after reversing.
			PoslinePositionings = AttachedPoslines.MirrorDictionary();

			// The touch point on the attached element is the neutral point of the end being
			// connected.
			TouchPositionOnAttached = IsAtStart
				? Attached.GetNeutralStart()
				: Attached.GetNeutralEnd();

			// The post-selection stage looks up its chosen posline in this dictionary, so each
			// branch below must fill in the keys it may ask for.
			TouchPositionsOnOwning = new Dictionary<IPLineIdentifier, IPosition>();

			// For a non-regular owner the sides are fixed at Tos and Nar, and there is a single
			// touch entry under WallPLine, obtained with a null posline. OwningTrueCutLength and
			// OwningBoundedLine keep their defaults of 0 and null.
			if(OwningType != OwningType.Regular)
			{
				MainOwningSide = ProfileSide.Tos;
				FirstOwningSide = ProfileSide.Nar;

				TouchPositionsOnOwning[OwningFactory.WallPLine] =
					owning.GetTouchOn(null);

				// The alignment of a wall connection does not depend on the owning element
				//  but only on the angle within the pre-selection workflow.
				CenterAligned = true;
				FirstSideAligned = false;
				SecondSideAligned = false;
			}
			else
			{
				// Both casts require Owning.Element to be an IAddinSectionElement in the regular
				// branch; any other element throws InvalidCastException here.
				OwningTrueCutLength = ((IAddinSectionElement)Owning.Element).GetCutLength();
				OwningBoundedLine = ((IAddinSectionElement)Owning.Element).AsBoundedCenterline();

				// There is no processing of connections of regular elements to flat elements.
				var owningElementIsLocallyMirrored = Owning.Element is IAddinSectionElement
				{
					IsLocallyMirrored: true
				};

				// A locally mirrored owner reverses its Z axis, so the side classification below
				// uses the face direction actually in effect.
				IDirection effectiveOwningPlaneNormal = owningElementIsLocallyMirrored
					? OwningOrientation.Z.Opposite()
					: OwningOrientation.Z;

				// The angle is bucketed as follows: [-45, 45] gives Tos, (45, 135) gives Nal,
				// (-135, -45) gives Nar, and anything else gives Bos. For example, 90 gives Nal,
				// while 180 and exactly 135 both give Bos.
				double angleBetweenAttachedZAxisAndOwningZAxis =
					OwningOrientation.Y.OrientedAngle(OwningPlaneNormal,
						effectiveOwningPlaneNormal);

				if(-45 <= angleBetweenAttachedZAxisAndOwningZAxis &&
					angleBetweenAttachedZAxisAndOwningZAxis <= 45)
				{
					MainOwningSide = ProfileSide.Tos;
				}
				else if(45 < angleBetweenAttachedZAxisAndOwningZAxis &&
					angleBetweenAttachedZAxisAndOwningZAxis < 135)
				{
					MainOwningSide = ProfileSide.Nal;
				}
				else if(-135 < angleBetweenAttachedZAxisAndOwningZAxis &&
					angleBetweenAttachedZAxisAndOwningZAxis < -45)
				{
					MainOwningSide = ProfileSide.Nar;
				}
				else
				{
					MainOwningSide = ProfileSide.Bos;
				}

				// The same buckets are applied to the attached FirstSide direction, which gives
				// the owning side that the FirstSide direction falls on.
				double angleBetweenAttachedZAxisAndOwningZAxisInSyncWithPositioning =
					OwningOrientation.Y.OrientedAngle(AttachedDirections[Positioning.FirstSide],
						effectiveOwningPlaneNormal);

				if(-45 <= angleBetweenAttachedZAxisAndOwningZAxisInSyncWithPositioning &&
					angleBetweenAttachedZAxisAndOwningZAxisInSyncWithPositioning <= 45)
				{
					FirstOwningSide = ProfileSide.Tos;
				}
				else if(45 < angleBetweenAttachedZAxisAndOwningZAxisInSyncWithPositioning &&
					angleBetweenAttachedZAxisAndOwningZAxisInSyncWithPositioning < 135)
				{
					FirstOwningSide = ProfileSide.Nal;
				}
				else if(-135 < angleBetweenAttachedZAxisAndOwningZAxisInSyncWithPositioning &&
					angleBetweenAttachedZAxisAndOwningZAxisInSyncWithPositioning < -45)
				{
					FirstOwningSide = ProfileSide.Nar;
				}
				else
				{
					FirstOwningSide = ProfileSide.Bos;
				}

				// The profile is dereferenced without a null check, so a regular owner needs a
				// profile. A touch position is stored for every posline on the main side.
				foreach(var tosPositionedPLine in OwningMajorProfileOrNull.PLines
					.GetAll(side: MainOwningSide))
				{
					TouchPositionsOnOwning[tosPositionedPLine] =
						owning.GetTouchOn(tosPositionedPLine);
				}

				// NA is added even when it is not on the main side, because a coupling connection
				// in SteelPostSelectionData always looks up NA.
				if(!TouchPositionsOnOwning.ContainsKey(PLineIdentifiers.NA))
				{
					TouchPositionsOnOwning[PLineIdentifiers.NA] =
						owning.GetTouchOn(PLineIdentifiers.NA);
				}

				// The attached first and second poslines come from the table chosen above. The
				// owning counterparts are the outer poslines on FirstOwningSide and on its
				// opposite side.
				var firstAttachedPoslineInSyncWithPositioning =
					AttachedPoslines[Positioning.FirstSide];
				var secondAttachedPoslineInSyncWithPositioning =
					AttachedPoslines[Positioning.SecondSide];
				var firstOwningPoslineInSyncWithPositioning =
					OwningMajorProfileOrNull.PLines.GetOuter(side: FirstOwningSide);
				var secondOwningPoslineInSyncWithPositioning =
					OwningMajorProfileOrNull.PLines.GetOuter(side: FirstOwningSide.Opposite());

				// Two lines count as aligned when their unbounded versions are less than 1 unit
				// apart. The center flag compares the NA lines, and the two side flags compare the
				// matching outer poslines.
				CenterAligned = Attached.PLines.NA.ToUnboundedLine()
					.Distance(Owning.PLines.NA.ToUnboundedLine()) < 1;
				FirstSideAligned = Attached.PLines[firstAttachedPoslineInSyncWithPositioning]
					.ToUnboundedLine()
					.Distance(Owning.PLines[firstOwningPoslineInSyncWithPositioning]
					.ToUnboundedLine()) < 1;
				SecondSideAligned = Attached.PLines[secondAttachedPoslineInSyncWithPositioning]
					.ToUnboundedLine()
					.Distance(Owning.PLines[secondOwningPoslineInSyncWithPositioning]
					.ToUnboundedLine()) < 1;
			}
		}

		/// <summary>
		/// Element that has been selected for connection first.
		/// </summary>
		protected IAddinSectionElement Attached
		{
			get;
		}

		protected IOwning Owning
		{
			get;
		}

		public OwningType OwningType
		{
			get;
		}

		public IProfile AttachedMainProfile
		{
			get;
		}

		public IProfile OwningMajorProfileOrNull
		{
			get;
		}

		public IOrientation AttachedOrientation
		{
			get;
		}

		public IOrientation OwningOrientation
		{
			get;
		}

		public bool IsAtStart
		{
			get;
		}

		public ConnectionSide Side
		{
			get;
		}

		public double Angle
		{
			get;
		}

		public double AttachedTrueCutLength
		{
			get;
		}

		/// <summary>
		/// Stays 0 when the owner is not regular.
		/// </summary>
		public double OwningTrueCutLength
		{
			get;
		}

		/// <summary>
		/// Stays null when the owner is not regular.
		/// </summary>
		public IBoundedLine OwningBoundedLine
		{
			get;
		}

		public double TouchGap
		{
			get;
		}

		public IDirection OwningPlaneNormal
		{
			get;
		}

		/// <summary>
		/// The static table instance itself is returned, so any change made through this property
		/// affects every instance.
		/// </summary>
		public IDictionary<Positioning, ProfileSide> AttachedProfileSides
		{
			get;
		}

		public IDictionary<Positioning, IPLineIdentifier> AttachedPoslines
		{
			get;
		}

		public IDictionary<Positioning, IDirection> AttachedDirections
		{
			get;
		}

		public IDictionary<IPLineIdentifier, Positioning> PoslinePositionings
		{
			get;
		}

		public ProfileSide MainOwningSide
		{
			get;
		}

		public ProfileSide FirstOwningSide
		{
			get;
		}

		public IPosition TouchPositionOnAttached
		{
			get;
		}

		public IDictionary<IPLineIdentifier, IPosition> TouchPositionsOnOwning
		{
			get;
		}

		public bool CenterAligned
		{
			get;
		}

		public bool FirstSideAligned
		{
			get;
		}

		public bool SecondSideAligned
		{
			get;
		}

		/// <summary>
		/// Method to compose attached directions dictionary in respect of given orientation
		///  resulting in a plane of symmetry.
		///  This is given by the most probable case where attached element is vertical or horizontal.
		/// </summary>
		/// <param name="attachedOrientation">Orientation of the attached column element</param>
		private static IDictionary<Positioning, IDirection>
			GetNormalOrientedAttachedDirectionsFor(IOrientation attachedOrientation)
		{
			// In the normal orientation Top and Bottom follow ±Y and the two sides follow ±X.
			var directions = new Dictionary<Positioning, IDirection>
			{
				{ Positioning.Top, attachedOrientation.Y },
				{ Positioning.Bottom, attachedOrientation.Y.Opposite() },
				{ Positioning.FirstSide, attachedOrientation.X },
				{ Positioning.SecondSide, attachedOrientation.X.Opposite() }
			};

			return directions;
		}

		private static IDictionary<Positioning, IDirection>
			GetSideOrientedAttachedDirectionsFor(IOrientation attachedOrientation)
		{
			// Compared with the normal tables this is a quarter turn: Top is -X, Bottom is X,
			// FirstSide is Y and SecondSide is -Y, which matches FirstSide mapping to Tos in the
			// side-oriented profile sides.
			var directions = new Dictionary<Positioning, IDirection>
			{
				{ Positioning.Top, attachedOrientation.X.Opposite() },
				{ Positioning.Bottom, attachedOrientation.X },
				{ Positioning.FirstSide, attachedOrientation.Y },
				{ Positioning.SecondSide, attachedOrientation.Y.Opposite() }
			};

			return directions;
		}

		/// <summary>
		/// Profilside dictionary for a profile following the given positioning
		/// There are no norm standards for gender correct sides/positionings.
		/// </summary>
		private static IDictionary<Positioning, ProfileSide> NormalOrientedAttachedProfileSides { get; } =
			new Dictionary<Positioning, ProfileSide>
		{
			{ Positioning.Top, ProfileSide.Tos },
			{ Positioning.Bottom, ProfileSide.Bos },
			{ Positioning.FirstSide, ProfileSide.Nar },
			{ Positioning.SecondSide, ProfileSide.Nal }
		};

		/// <summary>
		/// Profilside dictionary for a profile following the given positioning
		/// There are no norm standards for gender correct sides/positionings.
		/// </summary>
		private static IDictionary<Positioning, ProfileSide> SideOrientedAttachedProfileSides { get; } =
			new Dictionary<Positioning, ProfileSide>
		{
			{ Positioning.Top, ProfileSide.Nal },
			{ Positioning.Bottom, ProfileSide.Nar },
			{ Positioning.FirstSide, ProfileSide.Tos },
			{ Positioning.SecondSide, ProfileSide.Bos }
		};

		/// <summary>
		/// Poslien assoziation oriented to the most probable case where the attached element lines
		///  up with a global axis.
		/// </summary>
		private static IDictionary<Positioning, IPLineIdentifier> NormalOrientedAttachedPoslines { get; } =
			new Dictionary<Positioning, IPLineIdentifier>
		{
			{ Positioning.Top, PLineIdentifiers.TOS },
			{ Positioning.Bottom, PLineIdentifiers.BOS },
			{ Positioning.FirstSide, PLineIdentifiers.NAR },
			{ Positioning.SecondSide, PLineIdentifiers.NAL },
			{ Positioning.CenterTop, PLineIdentifiers.NAGG },
			{
				Positioning.CenterBottom,
				PLineIdentifiers.NASS
			},
			{ Positioning.CenterFirstSide, PLineIdentifiers.NAAA },
			{
				Positioning.CenterSecondSide,
				PLineIdentifiers.NAMM
			},
			{ Positioning.CenterNA, PLineIdentifiers.NA },
			{ Positioning.CenterNB, PLineIdentifiers.NB },
			{ Positioning.CenterNC, PLineIdentifiers.NC },
			{ Positioning.CenterND, PLineIdentifiers.ND }
		};

		/// <summary>
		/// Position association oriented to the most probable case where the attached element lines
		///  up with a global plane.
		/// </summary>
		private static IDictionary<Positioning, IPLineIdentifier> SideOrientedAttachedPoslines { get; } =
			new Dictionary<Positioning, IPLineIdentifier>
		{
			{ Positioning.Top, PLineIdentifiers.NAL },
			{ Positioning.Bottom, PLineIdentifiers.NAR },
			{ Positioning.FirstSide, PLineIdentifiers.TOS },
			{ Positioning.SecondSide, PLineIdentifiers.BOS },
			{
				Positioning.CenterTop,
				PLineIdentifiers.NAMM
			},
			{
				Positioning.CenterBottom,
				PLineIdentifiers.NAAA
			},
			{
				Positioning.CenterFirstSide,
				PLineIdentifiers.NAGG
			},
			{
				Positioning.CenterSecondSide,
				PLineIdentifiers.NASS
			},
			{ Positioning.CenterNA, PLineIdentifiers.NA },
			{ Positioning.CenterNB, PLineIdentifiers.NB },
			{ Positioning.CenterNC, PLineIdentifiers.NC },
			{ Positioning.CenterND, PLineIdentifiers.ND }
		};

		/// <summary>
		/// Provides the start position of a specified position line of the attached element.
		/// </summary>
		public IPosition GetStartOfPLine(IPLineIdentifier pLine)
		{
			// The identifier must be a posline that exists on the attached element; the start
			// point of that line is returned.
			return Attached.PLines[pLine].Start;
		}
	}
	public class SteelBuildPackage
	{
		public SteelBuildPackage(IPackage package, SmallPartSetting smallPart, CutSetting cutSetting)
		{
			Package = package;
			// When flexible small parts are enabled, the requested part is kept only if the
			// package offers it. Otherwise the first available part is used, or the default when
			// nothing is available; for example, a request for A with [B, C] available yields B.
			if(CatalogFeatures.UseFlexibleSmallParts)
			{
				var available = SmallPartsRegistry.GetAvailableSmallPartSettings(package);
				if(available?.Contains(smallPart) == true)
					SmallPart = smallPart;
				else SmallPart = available?.FirstOrDefault() ?? default(SmallPartSetting);
			}
			else
			{
				SmallPart = smallPart;
			}
			CutSetting = cutSetting;
		}

		public IPackage Package { get; }

		public SmallPartSetting SmallPart { get; }

		public CutSetting CutSetting { get; }
	}

	public static class SteelBuildPackageExtensions
	{
		/// <summary>
		/// Each With goes through the constructor again, so the small-part check is repeated; a new
		/// package can therefore replace the small part that was kept.
		/// </summary>
		public static SteelBuildPackage With(this SteelBuildPackage original, IPackage package) =>
			new(package, original.SmallPart, original.CutSetting);

		public static SteelBuildPackage With(this SteelBuildPackage original, SmallPartSetting smallPart)
			=> new(original.Package, smallPart, original.CutSetting);

		public static SteelBuildPackage With(this SteelBuildPackage original, CutSetting cutSetting)
			=> new(original.Package, original.SmallPart, cutSetting);
	}

	public class SteelPostSelectionData : ISteelPostSelectionData
	{
		public SteelPostSelectionData(IAddinSectionElement attached, IOwning owning, ISteelPreSelectionData dat,
			SteelBuildPackage buildPackage)
		{
			Attached = attached;
			// owning.Side is read before the null check, so owning must be non-null even when
			// attached is null.
			Side = owning.Side;
			// With a null attached element only Attached and Side are set; States and every other
			// value stay null.
			if(attached == null)
			{
				return;
			}

			// The state set starts from the states provided by each brick of the package.
			States = new StateSet(
				buildPackage.Package.Bricks.Select(b => b.ProvidedStates));

			var circumstances = new ConnectionCircumstances(dat);
			States.Add(circumstances.States);

			// Half of the attached depth is stored as a separate state; a depth of 300 gives 150.
			double depth = 0.5 * States.GetStateOf(AttachedProperties.Depth);
			States.Add(BracingProperties.HalfAttachedDepth.GetState(depth));

			// The posline is chosen in this order: a coupling uses NA; otherwise the outer or the
			// inner main-side posline is used, depending on the EndOnOuterPosline state; WallPLine
			// is used when the owner has no profile.
			if(Side.IsPartlyIn(ConnectionSide.Coupling))
			{
				PLineOnOwning = PLineIdentifiers.NA;
			}
			else if(States.Contains(SteelPackageProperties.EndOnOuterPosline))
			{
				PLineOnOwning = owning.ProfileOrNull?.PLines.GetOuter(dat.MainOwningSide)
					?? OwningFactory.WallPLine;
			}
			else
			{
				PLineOnOwning = owning.ProfileOrNull?.PLines.GetInner(dat.MainOwningSide)
					?? OwningFactory.WallPLine;
			}

			// The chosen posline must be a key in the pre-selection dictionary; otherwise the
			// indexer throws KeyNotFoundException.
			TouchPositionOnOwning = dat.TouchPositionsOnOwning[PLineOnOwning];

			EndSmallPart = buildPackage.SmallPart;
			CutSetting = buildPackage.CutSetting;
		}

		private IAddinSectionElement Attached { get; }

		public ConnectionSide Side { get; }

		public IPLineIdentifier PLineOnOwning { get; }

		public IPosition TouchPositionOnOwning { get; }

		public SmallPartSetting EndSmallPart { get; }

		public CutSetting CutSetting { get; }

		public StateSet States { get; }
	}
}
