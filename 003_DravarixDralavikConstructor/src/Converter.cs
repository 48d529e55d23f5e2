/*
 * Converts an imported IPart into a ConstructionPart by setting its name, orientation, design
 * parameters and position, along with any nut, rod or extension registrations. CustomConvert is
 * the entry point. It applies the generic orientation flags, then picks one ConvertType handler
 * from a two-digit type read from the order number, from an "IP" suffix on the part number, or
 * from a "4P"/"4H" prefix. Each handler changes cPart in place, mostly from numbered template
 * parameters and the part's E_Dim, Width and Length. State shared across calls lives in the static
 * LastDN, LastODA and LastZ properties and in Coordinators, which collect base/extension parts,
 * nuts, rods and the FullInvertZ flag; codes that are not matched only log a warning.
 */
using Dravarix.Habitus.Geometry;
using Dravarix.Habitus.Geometry.Curves;
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Habitus.Model.Util;
using Dravarix.Dralavik.Constructor.Coordination;
using DRALAVIK.Support.Interface;
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using static Dravarix.Dralavik.Constructor.Constructor;
using static System.Math;

namespace Dravarix.Dralavik.Constructor
{
	/// <summary>
	/// All members are static, so the class acts as a dispatch table; its only state is the three
	/// Last* properties.
	/// </summary>
	class Converter
	{
		/// <summary>
		/// LastZ is read by the IP handler and by one branch of type 42, and LastDN and LastODA
		/// only by the IP handler. Nothing in Converter assigns them, so they hold whatever a
		/// caller last stored, or 0 if nothing was, and the order in which parts are converted
		/// matters.
		/// </summary>
		public static double LastDN { get; set; }
		public static double LastODA { get; set; }
		public static double LastZ { get; set; }

		/// <summary>
		/// Fills cPart from part in place. The -1 fallback calls orderNumber.Substring(0, 2), which
		/// throws for strings shorter than two characters.
		/// </summary>
		internal static void CustomConvert(IPart part, ConstructionPart cPart, string orderNumber)
		{
			int type = orderNumber.GetDigit(1, 2);

			// OrderPartNo wins over PartNo. A null number concatenates as empty, and Trim then
			// removes the leading space, so null + " " + "Clamp" gives "Clamp".
			cPart.Name = ((part.OrderPartNo ?? part.PartNo) + " " + part.Description).Trim();

			// These generic flags run before any type handler, so a handler's own
			// SwitchXAndYOrientation or InvertZOrientation is applied on top of them; several
			// handlers also test Ori again when positioning.
			if (part.Ori != 0)
			{
				cPart.InvertZOrientation();
			}
			if (part.Rot90 == 1)
			{
				cPart.SwitchXAndYOrientation();
			}

			// The IP suffix on PartNo (not OrderPartNo) overrides the type code entirely, hence
			// the early return before the switch.
			if (part.PartNo.EndsWith("IP"))
			{
				ConvertTypeIP(part, cPart, orderNumber);
				return;
			}

			// Codes missing from the switch, such as 15, 17 or 23, fall to default and only log;
			// the part keeps the name and orientation set above.
			switch (type)
			{
				case 11:
					ConvertType11(part, cPart);
					break;

				case 12:
				case 13:
				case 14:
					ConvertType12And13And14(part, cPart, orderNumber);
					break;

				case 16:
					ConvertType16(part, cPart, orderNumber);
					break;

				case 18:
					ConvertType18(part, cPart);
					break;

				case 19:
					ConvertType19(part, cPart, orderNumber);
					break;

				case 20:
					ConvertType20(part, cPart, orderNumber);
					break;

				case 21:
					ConvertType21(part, cPart);
					break;

				case 22:
					ConvertType22(part, cPart);
					break;

				case 25:
					ConvertType25(part, cPart);
					break;

				case 26:
					ConvertType26(part, cPart);
					break;

				case 27:
					ConvertType27(part, cPart, orderNumber);
					break;

				case 28:
					ConvertType28(part, cPart);
					break;

				case 29:
					ConvertType29(part, cPart, orderNumber);
					break;

				case 30:
					ConvertType30(part, cPart);
					break;

				case 31:
					ConvertType31(part, cPart);
					break;

				case 32:
					ConvertType32(part, cPart);
					break;

        case 33:
					ConvertType33(part, cPart);
					break;

				case 34:
					ConvertType34(part, cPart);
					break;

				case 35:
					ConvertType35(part, cPart);
					break;

				case 36:
					ConvertType36(part, cPart);
					break;

				case 37:
					ConvertType37(part, cPart);
					break;

				case 39:
					ConvertType39(part, cPart);
					break;

				case 40:
					ConvertType40(part, cPart);
					break;

				case 41:
					ConvertType41(part, cPart, orderNumber);
					break;

				case 42:
					ConvertType42(part, cPart, orderNumber);
					break;

				case 43:
					ConvertType43(part, cPart);
					break;

				case 44:
					ConvertType44(part, cPart);
					break;

				case 45:
					ConvertType45(part, cPart);
					break;

				case 46:
					ConvertType46(part, cPart);
					break;

				case 48:
					ConvertType48(part, cPart);
					break;

				case 49:
					ConvertType49(part, cPart, orderNumber);
					break;

				case 51:
					ConvertType51(part, cPart);
					break;

				case 52:
					ConvertType52(part, cPart);
					break;

				case 53:
					ConvertType53(part, cPart);
					break;

				case 54:
					ConvertType54(part, cPart);
					break;

				case 56:
					ConvertType56(part, cPart);
					break;

				case 57:
					ConvertType57(part, cPart, orderNumber);
					break;

				case 58:
					ConvertType58(part, cPart);
					break;

				case 60:
					ConvertType60(part, cPart);
					break;

				case 61:
					ConvertType61(part, cPart);
					break;

				case 62:
					ConvertType62(part, cPart);
					break;

				case 63:
					ConvertType63(part, cPart);
					break;

				case 64:
					ConvertType64(part, cPart);
					break;

				case 65:
					ConvertType65(part, cPart);
					break;

				case 66:
				case 67:
					ConvertRodsType66And67(part, cPart, orderNumber);
					break;

				case 70:
					ConvertType70(part, cPart);
					break;

				case 71:
					ConvertType71(part, cPart);
					break;

				case 72:
					ConvertType72(part, cPart);
					break;

				case 73:
					ConvertType73(part, cPart);
					break;

				case 74:
					ConvertType74(part, cPart);
					break;

				case 75:
					ConvertType75(part, cPart);
					break;

				case 76:
					ConvertType76(part, cPart, orderNumber);
					break;

				case 77:
					ConvertType77(part, cPart);
					break;

				case 78:
					ConvertType78(part, cPart);
					break;

				case 79:
					ConvertType79(part, cPart, orderNumber);
					break;

				// When GetDigit yields -1, the first two characters are compared as text; "4P" and
				// "4H" are the only prefixes handled.
				case -1:
					if (orderNumber.Substring(0, 2) == "4P")
					{
						ConvertType4P(part, cPart);
					}
					else if (orderNumber.Substring(0, 2) == "4H")
					{
						ConvertType4H(part, cPart);
					}
					else
					{
						LogNoHandling(cPart, orderNumber);
					}
					break;

				default:
					LogNoHandling(cPart, orderNumber);
					break;
			}
		}

		/// <summary>
		/// Places the part relative to values stored from earlier parts: LastDN and LastODA fill
		/// design parameters 1 and 2, and LastZ gives the height. Characters 3 to 6 of the order
		/// number are stored through implicit char-to-double conversion, which keeps the character
		/// code, so '7' becomes 55.0. orderNumber needs at least six characters.
		/// </summary>
		private static void ConvertTypeIP(IPart part, ConstructionPart cPart, string orderNumber)
		{
			cPart.SwitchXAndYOrientation();
			cPart.DesignParameters[1] = LastDN;
			cPart.DesignParameters[2] = LastODA;
			cPart.DesignParameters[3] = orderNumber[2];
			cPart.DesignParameters[4] = orderNumber[3];
			cPart.DesignParameters[5] = orderNumber[4];
			cPart.DesignParameters[6] = orderNumber[5];
			// X moves away from the origin by 1.25 × template parameter 3, so X = -200 with a
			// parameter of 40 gives -250. Sign(0) is 0, so a part at X = 0 gets no offset.
			cPart.Position = new Point3D(part.Position.X + Sign(part.Position.X) * 1.25 * cPart.Template.Parameters[3], part.Position.Y, LastZ);
		}

		private static void ConvertType11(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			// The design length is E_Dim shortened by template parameter 9, and the same parameter
			// 9 is passed to positioning; E_Dim 400 with a parameter of 25 gives 375.
			cPart.DesignParameters[3] = part.E_Dim - cPart.Template.Parameters[9];
			cPart.SetPositionAtZPlusPara(part, 9, 1);
		}

		private static void ConvertType12And13And14(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// Digits 5-6 equal to 45 are tested first, so this variant wins even when digit 4 is
			// 9.
			if (orderNumber.GetDigit(5, 6) == 45)
			{
				cPart.SwitchXAndYOrientation();
				Log(Severity.Information, $"Ori: {cPart.Orientation}");
				// E_Dim is corrected by the difference of parameters 18 and 19, so 500 + (30 - 10)
				// gives 520.
				cPart.DesignParameters[3] = part.E_Dim + (cPart.Template.Parameters[18] - cPart.Template.Parameters[19]);
				cPart.SetPositionAtZMinusPara(part, 18, 1);
			}
			else if (orderNumber.GetDigit(4) == 9)
			{
				// A digit 4 of 9 is recognised but not converted; the part keeps only the generic
				// name and orientation.
				LogNoHandling(cPart, orderNumber);
			}
			else
			{
				cPart.SwitchXAndYOrientation();
				cPart.DesignParameters[3] = part.E_Dim - cPart.Template.Parameters[17];
				cPart.SetPositionAtZ(part);
			}
		}

		private static void ConvertType16(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// The main variant needs all three conditions: third character not 'D', fifth
			// character 2, 3 or 4, and sixth character not '5'. Anything else goes to the
			// digit-5-6 table below.
			char[] _allowedChars = new[] { '2', '3', '4' };
			if (orderNumber.GetChar(3) != 'D' && _allowedChars.Contains(orderNumber.GetChar(5)) && orderNumber.GetChar(6) != '5')
			{
				cPart.SwitchXAndYOrientation();
				// The design length here is negative: parameter 27 of 20 with E_Dim 300 gives
				// -320.
				cPart.DesignParameters[3] = -(cPart.Template.Parameters[27] + part.E_Dim);
				cPart.SetPositionAtZAndParas(part, new[] { -7, -30 });
			}
			else
			{
				switch (orderNumber.GetDigit(5, 6))
				{
					case 15:
					case 16:
					case 17:
					case 19:
					case 55:
					case 56:
					case 57:
						cPart.SwitchXAndYOrientation();
						// Abs makes the result independent of the sign of E_Dim, so parameter 12
						// of 600 with E_Dim of -250 or 250 gives 350.
						cPart.DesignParameters[3] = cPart.Template.Parameters[12] - Abs(part.E_Dim);
						cPart.SetPositionAtZAndParas(part, new[] { -6, -19 });
						break;
					case 25:
					case 29:
					case 65:
					case 69:
						// This group inverts Z on top of any inversion done by CustomConvert and
						// sets no design length.
						cPart.InvertZOrientation();
						cPart.SwitchXAndYOrientation();
						cPart.SetPositionAtZAndParas(part, new[] { -6, -24, -25 });
						break;
					default:
						LogNoHandling(cPart, orderNumber);
						break;
				}
			}
		}

		private static void ConvertType18(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			cPart.DesignParameters[3] = Abs(part.E_Dim) - cPart.Template.Parameters[34];
			cPart.SetPositionAtZPlusPara(part, 26, 1);
			// The nut size is parameter 31 truncated to int. Its offset is measured from the far
			// end of E_Dim and shifted by parameters 33 and 26, so E_Dim 200, 15 and 40 give -200
			// - 15 + 40 = -175.
			cPart.RequestNut((int)cPart.Template.Parameters[31], -part.E_Dim - cPart.Template.Parameters[33] + cPart.Template.Parameters[26], 0, false);
		}

		private static void ConvertType19(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// The two groups mirror each other. The first uses parameter 34 minus |E_Dim| with
			// negative ids; the second uses |E_Dim| minus parameter 34 with positive ids and no
			// X/Y switch.
			switch (orderNumber.GetDigit(5, 6))
			{
				case 16:
				case 17:
				case 26:
				case 27:
					cPart.SwitchXAndYOrientation();
					cPart.DesignParameters[3] = cPart.Template.Parameters[34] - Abs(part.E_Dim);
					cPart.SetPositionAtZAndParas(part, new[] { -5, -39 });
					break;
				case 36:
				case 37:
				case 46:
				case 47:
				case 76:
				case 77:
				case 86:
				case 87:
					cPart.DesignParameters[3] = Abs(part.E_Dim) - cPart.Template.Parameters[34];
					cPart.SetPositionAtZAndParas(part, new[] { 5, 33 });
					// FullInvertZ is a global flag on Coordinators. It is set here and never
					// cleared in Converter, so it stays on for later parts.
					Coordinators.FullInvertZ = true;
					break;
				default:
					LogNoHandling(cPart, orderNumber);
					break;
			}
		}

		private static void ConvertType20(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// Digits 2 and 3 build the base piece and 9 builds the extension piece. Any other
			// digit does nothing, not even a warning.
			switch (orderNumber.GetDigit(4))
			{
				case 2:
				case 3:
					{
						cPart.DesignParameters[3] = part.E_Dim;

						// Parts that are not intermediate and have Ori_Bottom 0 use
						// SetPositionAtZPlusDesp3AndParas with factor -1. That call comes after
						// DesignParameters[3] is assigned just above.
						if (part.Ori_Bottom == 0 && !(part is IntermediatePart))
						{
							cPart.SetPositionAtZPlusDesp3AndParas(part, -1, new[] { Pair(factor: 1, id: 5), Pair(factor: 0.5, id: 6) });
						}
						else
						{
							cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: 1, id: 5), Pair(factor: 0.5, id: 6) });
						}
						// Base and extension parts are both handed to Coordinators.Ext20. The
						// UseExtension zeroing of design parameter 5 happens after registration,
						// on the same cPart object.
						Coordinators.Ext20.RegisterBase(new BuildingStep(part, cPart));

						if (part is IntermediatePart ip && ip.UseExtension)
						{
							cPart.DesignParameters[5] = 0;
						}
						break;
					}
				case 9:
					{
						cPart.InvertZOrientation();
						cPart.SetPositionAtZ(part);
						cPart.DesignParameters[3] = part.E_Dim;
						Coordinators.Ext20.RegisterExtension(new BuildingStep(part, cPart));
						break;
					}
			}
		}

		private static void ConvertType21(IPart part, ConstructionPart cPart)
		{
			// Two nuts of size parameter 3 sit at +parameter 6 and at -parameter 6 - E_Dim, so a
			// parameter of 10 with E_Dim 300 gives offsets 10 and -310.
			cPart.DesignParameters[3] = part.E_Dim - cPart.Template.Parameters[4];
			cPart.SetPositionAtZ(part);
			cPart.RequestNut((int)cPart.Template.Parameters[3], cPart.Template.Parameters[6], -1, false);
			cPart.RequestNut((int)cPart.Template.Parameters[3], -cPart.Template.Parameters[6] - part.E_Dim, 0, false);
		}

		private static void ConvertType22(IPart part, ConstructionPart cPart)
		{
			// DP3 is zeroed before it is used in the nut offset, so the offset reduces to
			// -(parameter 6 + parameter 11).
			cPart.DesignParameters[3] = 0;
			cPart.SetPositionAtZ(part);
			cPart.RequestNut((int)cPart.Template.Parameters[1], -cPart.Template.Parameters[6] - cPart.Template.Parameters[11] - cPart.DesignParameters[3], 0, false);
		}

		private static void ConvertType25(IPart part, ConstructionPart cPart)
		{
			cPart.DesignParameters[3] = 0;
			cPart.SetPositionAtZ(part);
			// With DP3 zero, both nuts sit at parameter 2 and differ only in the third argument
			// (-1 or -2) and the final flag.
			cPart.RequestNut((int)cPart.Template.Parameters[3], cPart.Template.Parameters[2] - cPart.DesignParameters[3], -1, false);
			cPart.RequestNut((int)cPart.Template.Parameters[3], cPart.Template.Parameters[2] - cPart.DesignParameters[3], -2, true);
		}

		private static void ConvertType26(IPart part, ConstructionPart cPart)
		{
			cPart.DesignParameters[3] = 0;
			cPart.SetPositionAtZ(part);
			// Same pattern as type 25, with parameter 1 as the size and parameter 3 as the offset.
			cPart.RequestNut((int)cPart.Template.Parameters[1], cPart.Template.Parameters[3] - cPart.DesignParameters[3], -1, false);
			cPart.RequestNut((int)cPart.Template.Parameters[1], cPart.Template.Parameters[3] - cPart.DesignParameters[3], -2, true);
		}

		private static void ConvertType27(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// As in type 20, digit 2 is the base and 9 the extension, here with
			// Coordinators.Ext27; other digits leave cPart untouched.
			switch (orderNumber.GetDigit(4))
			{
				case 2:
					cPart.DesignParameters[3] = cPart.Template.Parameters[3];

					cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: 1, id: 4), Pair(factor: 0.5, id: 8) });
					Coordinators.Ext27.RegisterBase(new BuildingStep(part, cPart));

					if (part is IntermediatePart ip && ip.UseExtension)
					{
						cPart.DesignParameters[5] = 0;
					}
					break;
				case 9:
					// The extension gets no position here and takes Length rather than E_Dim as
					// its design length.
					cPart.InvertZOrientation();
					cPart.DesignParameters[3] = part.Length;
					Coordinators.Ext27.RegisterExtension(new BuildingStep(part, cPart));
					break;
			}
		}

		private static void ConvertType28(IPart part, ConstructionPart cPart)
		{
			cPart.SetPositionAtZ(part);
		}

		private static void ConvertType29(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// Only code 15 sets a design length, |E_Dim|. Every code, unknown ones included, is
			// positioned at Z without a warning.
			switch (orderNumber.GetDigit(5, 6))
			{
				case 15:
					cPart.DesignParameters[3] = Abs(part.E_Dim);
					cPart.SetPositionAtZ(part);
					break;
				default:
					cPart.SetPositionAtZ(part);
					break;
			}
		}

		private static void ConvertType30(IPart part, ConstructionPart cPart)
		{
			cPart.DesignParameters[3] = part.E_Dim;
			cPart.SetPositionAtZPlusDesp3AndParas(part, 1, new[] { Pair(factor: -0.5, id: 3) });
			// Type 30 registers as a base with Ext33, the coordinator that type 33 registers its
			// extension with, so types 30 and 33 meet there.
			Coordinators.Ext33.RegisterBase(new BuildingStep(part, cPart));

			if (part is IntermediatePart ip && ip.UseExtension)
			{
				cPart.DesignParameters[5] = 0;
			}
		}

		private static void ConvertType31(IPart part, ConstructionPart cPart)
		{
			cPart.DesignParameters[3] = part.E_Dim - cPart.Template.Parameters[3];
			cPart.SetPositionAtZ(part);
		}

		private static void ConvertType32(IPart part, ConstructionPart cPart)
		{
			cPart.DesignParameters[3] = part.E_Dim - cPart.Template.Parameters[3];
			// With Ori_Bottom 0 the part flips Z and is positioned with half of parameter 3.
			// Otherwise positioning also uses the factor 0.5 variant after DP3 is set.
			if (part.Ori_Bottom == 0)
			{
				cPart.InvertZOrientation();
				cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: 0.5, id: 3) });
			}
			else
			{
				cPart.SetPositionAtZPlusDesp3AndParas(part, 0.5, new[] { Pair(factor: 0.5, id: 3) });
			}
		}

		private static void ConvertType33(IPart part, ConstructionPart cPart)
		{
			cPart.InvertZOrientation();
			cPart.SetPositionAtZ(part);
			cPart.DesignParameters[3] = part.E_Dim;
			Coordinators.Ext33.RegisterExtension(new BuildingStep(part, cPart));
		}

		private static void ConvertType34(IPart part, ConstructionPart cPart)
		{
			// Falling back to an empty string keeps the Substring calls away from null, and the
			// Length checks stop them from throwing on short numbers.
			var pn = part.OrderPartNo ?? part.PartNo ?? "";
			if (pn.Length > 2 && pn.Substring(2, 1) == "P")
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				// A part number that fails both the third-character 'P' test and the
				// seventh-character 'R' test gets no position from this handler.
				if (pn.Length > 6 && pn.Substring(6, 1) == "R")
				{
					cPart.SetPositionAtZPlusPara(part, 6, 1);
				}
			}
		}

		private static void ConvertType35(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			// Parts with Ori 0 sit at Z. Any other Ori, already Z-inverted by CustomConvert, is
			// shifted by parameter 5.
			if (part.Ori == 0)
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 5, 1);
			}
		}

		private static void ConvertType36(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			// E_Dim goes into design parameter 5 here, not 3, and multi-part positioning reads
			// that same parameter 5.
			cPart.DesignParameters[5] = part.E_Dim;
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusDesp(part, 5);
			}
		}

		private static void ConvertType37(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 6, 1);
			}
		}

		private static void ConvertType39(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			cPart.DesignParameters[3] = part.E_Dim - cPart.Template.Parameters[4];
			// Positioning takes half of parameter 3 and half of parameter 4, the same parameter 4
			// cut from E_Dim for the design length.
			cPart.SetPosition(part, 0, Pair(factor: 0.5, id: 3), new[] { Pair(factor: 0.5, id: 4) });
		}

		private static void ConvertType40(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZMinusPara(part, 6, 1);
			}
		}

		private static void ConvertType41(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// Digits 11 and 12 offset by parameter 1, and 13 to 16 by parameter 20. The X/Y switch
			// happens even for codes that only log.
			cPart.SwitchXAndYOrientation();
			switch (orderNumber.GetDigit(5, 6))
			{
				case 11:
				case 12:
					cPart.SetPositionAtZPlusPara(part, 1, 1);
					break;
				case 13:
				case 14:
				case 15:
				case 16:
					cPart.SetPositionAtZPlusPara(part, 20, 1);
					break;
				default:
					LogNoHandling(cPart, orderNumber);
					break;
			}
		}

		private static void ConvertType42(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// Digits 3-4 of zero place the part at LastZ rather than its own Z. X is pushed away
			// from the origin by half of parameter 3 plus 5, so X 100 with a parameter of 60 gives
			// 135.
			if (orderNumber.GetDigit(3, 4) == 0)
			{
				cPart.Position = new Point3D(part.Position.X + Sign(part.Position.X) * (0.5 * cPart.Template.Parameters[3] + 5), part.Position.Y, LastZ);
				cPart.SwitchXAndYOrientation();
				cPart.DesignParameters[3] = part.Width;
			}
			else if (orderNumber.GetDigit(5, 6) == 17)
			{
				cPart.SwitchXAndYOrientation();
				if (part.IsSinglePart())
				{
					cPart.SetPositionAtZ(part);
				}
				else
				{
					cPart.SetPositionAtZPlusPara(part, 9, 1);
				}
			}
			else if (orderNumber.GetDigit(6) == 9)
			{
				cPart.SwitchXAndYOrientation();
				if (part.IsSinglePart())
				{
					cPart.SetPositionAtZ(part);
				}
				else
				{
					cPart.SetPositionAtZPlusPara(part, 3, 1);
				}
			}
			else
			{
				LogNoHandling(cPart, orderNumber);
			}
		}

		private static void ConvertType43(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 9, 1);
			}
		}

		private static void ConvertType44(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 3, 1);
			}
		}

		private static void ConvertType45(IPart part, ConstructionPart cPart)
		{
			if (part.IsSinglePart())
			{
				// The orientation is rebuilt from the current Y and Z axes; single parts get Z
				// negated and others keep it.
				cPart.Orientation = Orientation.FromZAndAdjustedY(cPart.Orientation.Y, -cPart.Orientation.Z);
			}
			else
			{
				cPart.Orientation = Orientation.FromZAndAdjustedY(cPart.Orientation.Y, cPart.Orientation.Z);
			}
			cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: 0.5, id: 5), Pair(factor: -1, id: 11) });
		}

		private static void ConvertType46(IPart part, ConstructionPart cPart)
		{
			cPart.DesignParameters[3] = part.Width;
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 10, 1);
			}
		}

		private static void ConvertType48(IPart part, ConstructionPart cPart)
		{
			cPart.DesignParameters[3] = part.Width;
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 11, 1);
			}
		}

		private static void ConvertType49(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// Digits 3-4 of zero only set the width as design length and leave cPart at whatever
			// position it already had.
			if (orderNumber.GetDigit(3, 4) == 0)
			{
				cPart.SwitchXAndYOrientation();
				cPart.DesignParameters[3] = part.Width;
			}
			else
			{
				cPart.SwitchXAndYOrientation();
				if (part.IsSinglePart())
				{
					cPart.SetPositionAtZ(part);
				}
				else
				{
					cPart.SetPositionAtZMinusPara(part, 9, 1);
				}
			}
		}

		private static void ConvertType51(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			cPart.SetPositionAtZMinusPara(part, 4, 1);
		}

		private static void ConvertType52(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			cPart.SetPositionAtZMinusPara(part, 14, 1);
		}

		private static void ConvertType53(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			cPart.SetPositionAtZMinusPara(part, 19, 1);
			// This reads characters 5-6 of the part number, which must then have at least six
			// characters. Only "29" sets design parameter 4 to the width.
			if ((part.OrderPartNo ?? part.PartNo).Substring(4,2) == "29")
			{
				cPart.DesignParameters[4] = part.Width;
			}
		}

		private static void ConvertType54(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			cPart.DesignParameters[3] = part.E_Dim;
			// Only part numbers with "39" there tell single from multi parts apart; all others are
			// placed at Z.
			if ((part.OrderPartNo ?? part.PartNo).Substring(4, 2) == "39")
			{
				if (part.IsSinglePart())
				{
					cPart.SetPositionAtZ(part);
				}
				else
				{
					cPart.SetPositionAtZMinusPara(part, 5, 1);
				}
			}
			else
			{
				cPart.SetPositionAtZ(part);
			}
		}

		private static void ConvertType56(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZMinusPara(part, 11, 1);
			}
		}

		private static void ConvertType57(IPart part, ConstructionPart cPart, string orderNumber)
		{
			cPart.SwitchXAndYOrientation();
			// Codes 11 and 12 offset multi parts by parameter 5, and every other code by parameter
			// 11; nothing here logs.
			if (orderNumber.GetDigit(5, 6) == 11 || orderNumber.GetDigit(5, 6) == 12)
			{
				if (part.IsSinglePart())
				{
					cPart.SetPositionAtZ(part);
				}
				else
				{
					cPart.SetPositionAtZMinusPara(part, 5, 1);

				}
			}
			else
			{
				if (part.IsSinglePart())
				{
					cPart.SetPositionAtZ(part);
				}
				else
				{
					cPart.SetPositionAtZMinusPara(part, 11, 1);
				}
			}
		}

		private static void ConvertType58(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			// The design length adds half the pipe diameter, so Length 300 with PipeDiameter 100
			// gives 350.
			cPart.DesignParameters[3] = part.Length + 0.5 * part.PipeDiameter;
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusDesp3AndParas(part, -1);
			}
		}

		private static void ConvertType60(IPart part, ConstructionPart cPart)
		{
			// Z is inverted for every part here. Ori 1 or single parts stay at Z with a nut at
			// +parameter 10. Others shift by parameter 7 and mirror the nut to -parameter 10 with
			// third argument 0.
			cPart.InvertZOrientation();
			if (part.Ori == 1 || part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
				cPart.RequestNut((int)cPart.Template.Parameters[5], cPart.Template.Parameters[10], -1, false);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 7, 1);
				cPart.RequestNut((int)cPart.Template.Parameters[5], -cPart.Template.Parameters[10], 0, false);
			}
		}

		private static void ConvertType61(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			// Same split as type 60, with an added X/Y switch, parameter 6 for the shift and
			// parameter 13 for the nut offset.
			cPart.InvertZOrientation();
			if (part.Ori == 1 || part.IsSinglePart())
			{
				cPart.SetPositionAtZ(part);
				cPart.RequestNut((int)cPart.Template.Parameters[1], cPart.Template.Parameters[13], -1, false);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 6, 1);
				cPart.RequestNut((int)cPart.Template.Parameters[1], -cPart.Template.Parameters[13], 0, false);
			}
		}

		private static void ConvertType62(IPart part, ConstructionPart cPart)
		{
			cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: 0.5, id: 4) });
			cPart.RequestNut((int)cPart.Template.Parameters[1], cPart.Template.Parameters[3], -1, false);
		}

		private static void ConvertType63(IPart part, ConstructionPart cPart)
		{
			if (part.IsSinglePart())
			{
				cPart.SetPositionAtZPlusPara(part, 2, 0.5);
			}
			else
			{
				cPart.SetPositionAtZ(part);
			}

			// This part registers itself as a nut of size parameter 1 rather than requesting one,
			// and registration follows positioning.
			Coordinators.Nuts.RegisterNut(cPart, (int)cPart.Template.Parameters[1]);
		}

		private static void ConvertType64(IPart part, ConstructionPart cPart)
		{
			cPart.SetPositionAtZ(part);
			// The two nuts sit symmetrically at plus and minus half of parameter 2.
			cPart.RequestNut((int)cPart.Template.Parameters[5], 0.5 * cPart.Template.Parameters[2], -1, false);
			cPart.RequestNut((int)cPart.Template.Parameters[5], -0.5 * cPart.Template.Parameters[2], 0, false);
		}

		private static void ConvertType65(IPart part, ConstructionPart cPart)
		{
			cPart.SetPositionAtZAndParas(part, new[] { 3, -4 });
			// The rod runs from the part's position straight down by parameter 4, with parameter 2
			// as its size. It reads cPart.Position, so it must follow the positioning call.
			Coordinators.Nuts.RegisterRod(cPart.Position, new Point3D(cPart.Position.X, cPart.Position.Y, cPart.Position.Z - cPart.Template.Parameters[4]), (int)cPart.Template.Parameters[2]);
		}

		private static void ConvertRodsType66And67(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// GetDigit(1, 2) is read again because this handler serves both 66 and 67; only 67
			// with digit 4 of 1 keeps its template.
			if (orderNumber.GetDigit(1, 2) == 67 && orderNumber.GetDigit(4) == 1)
			{
				cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: 0.5, id: 2) });
				// The rod end uses -cPart.Position.Z, the mirrored height, lowered further by half
				// of parameter 2.
				Coordinators.Nuts.RegisterRod(cPart.Position, new Point3D(cPart.Position.X, cPart.Position.Y, -cPart.Position.Z - 0.5 * cPart.Template.Parameters[2]), (int)cPart.Template.Parameters[1]);
			}
			else
			{
				// d is read before Template is replaced with ImpliedTube below, so it still holds
				// the original template's parameter 1.
				var d = cPart.Template.Parameters[1];
				cPart.SetPositionAtZ(part);
				cPart.InvertZOrientation();
				// The old design parameters are discarded. The tube gets the single value d and a
				// straight spine along +Z of length E_Dim, and a rod of that same length is
				// registered downward from its position.
				var designParameters = new SparseArray<double>(1);
				designParameters.Add(d);
				cPart.DesignParameters = designParameters;
				var start = new Point3D(0, 0, 0);
				var end = new Point3D(0, 0, part.E_Dim);
				cPart.DesignSpine = Spine.Straight(ref start, ref end);
				cPart.Template = SupportBuilder.ImpliedTube;
				Coordinators.Nuts.RegisterRod(cPart.Position, new Point3D(cPart.Position.X, cPart.Position.Y, cPart.Position.Z - part.E_Dim), (int)d);

			}
		}

		private static void ConvertType70(IPart part, ConstructionPart cPart)
		{
			// The factor -0.5 applies half of parameter 3 with the opposite sign to the +1 factors
			// used elsewhere.
			cPart.SetPositionAtZPlusPara(part, 3, -0.5);
		}

		private static void ConvertType71(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			cPart.DesignParameters[3] = part.E_Dim - cPart.Template.Parameters[11];
			cPart.SetPositionAtZMinusPara(part, 12, 1);
		}

		private static void ConvertType72(IPart part, ConstructionPart cPart)
		{
			cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: -0.5, id: 5) });
		}

		private static void ConvertType73(IPart part, ConstructionPart cPart)
		{
			cPart.SwitchXAndYOrientation();
			if (part.Ori == 1)
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 5, 1);
			}
		}

		private static void ConvertType74(IPart part, ConstructionPart cPart)
		{
			// Ori 1 parts start from Z plus E and get two nuts at -parameter 4 with third
			// arguments 0 and 1. Others stay at Z with nuts at +parameter 4 and third arguments -1
			// and -2.
			if (part.Ori == 1)
			{
				cPart.SetPositionAtZPlusE(part);
				cPart.RequestNut((int)cPart.Template.Parameters[1], -cPart.Template.Parameters[4], 0, false);
				cPart.RequestNut((int)cPart.Template.Parameters[1], -cPart.Template.Parameters[4], 1, true);
			}
			else
			{
				cPart.SetPositionAtZ(part);
				cPart.RequestNut((int)cPart.Template.Parameters[1], cPart.Template.Parameters[4], -1, false);
				cPart.RequestNut((int)cPart.Template.Parameters[1], cPart.Template.Parameters[4], -2, true);
			}
		}

		private static void ConvertType75(IPart part, ConstructionPart cPart)
		{
			if (part.Ori == 1)
			{
				cPart.SetPositionAtZ(part);
			}
			else
			{
				cPart.SetPositionAtZPlusPara(part, 2, 1);
			}
		}

		private static void ConvertType76(IPart part, ConstructionPart cPart, string orderNumber)
		{
			// Digits 3-4 of zero only set width and E_Dim as design parameters and leave the
			// position unchanged.
			if (orderNumber.GetDigit(3, 4) == 0)
			{
				cPart.SwitchXAndYOrientation();
				cPart.DesignParameters[3] = part.Width;
				cPart.DesignParameters[4] = part.E_Dim;
			}
			else
			{
				switch (orderNumber.GetDigit(5, 6))
				{
					case 16:
					case 56:
						if (part.IsSinglePart())
						{
							// A NaN width or length returns before anything is set, leaving cPart
							// without design values or a new position.
							if (double.IsNaN(part.Width) || double.IsNaN(part.Length))
							{
								return;
							}
							cPart.DesignParameters[3] = part.Width;
							cPart.DesignParameters[4] = part.Length;
							// With W = Width + parameter 10 + 2, this reduces to max(2 × parameter
							// 6, 0.5 × W + parameter 5 - Length). For example, Width 100,
							// parameter 10 of 20, parameter 5 of 10, parameter 6 of 15 and Length
							// 50 give W = 122 and max(30, 21) = 30.
							var ycorr = Max(part.Length + 2 * cPart.Template.Parameters[6] + 0.5 * (part.Width + cPart.Template.Parameters[10] + 2) + cPart.Template.Parameters[5], part.Width + cPart.Template.Parameters[10] + 2 + 2 * cPart.Template.Parameters[5]) - 0.5 * (part.Width + cPart.Template.Parameters[10] + 2) - cPart.Template.Parameters[5] - part.Length;
							// Single parts add Length to Y and shift X by parameter 9; Z is
							// mirrored and lowered by E_Dim.
							cPart.Position = new Point3D(part.Position.X - cPart.Template.Parameters[9], part.Position.Y + ycorr + part.Length, -part.Position.Z - part.E_Dim);
						}
						else
						{
							if (double.IsNaN(part.Width) || double.IsNaN(part.Length))
							{
								return;
							}
							cPart.DesignParameters[3] = part.Width;
							cPart.DesignParameters[4] = part.Length;
							// Same ycorr as the single case with its terms reordered. Here X
							// shifts by half of parameter 2, and Length is not added to Y.
							var ycorr = Max(part.Length + 2 * cPart.Template.Parameters[6] + 0.5 * (part.Width + cPart.Template.Parameters[10] + 2) + cPart.Template.Parameters[5], part.Width + cPart.Template.Parameters[10] + 2 + 2 * cPart.Template.Parameters[5]) - cPart.Template.Parameters[5] - 0.5 * (part.Width + cPart.Template.Parameters[10] + 2) - part.Length;
							cPart.Position = new Point3D(part.Position.X - 0.5 * cPart.Template.Parameters[2], part.Position.Y + ycorr, -part.Position.Z - part.E_Dim);
						}
						break;
					case 17:
					case 57:
						if (part.IsSinglePart())
						{
							if (double.IsNaN(part.Width) || double.IsNaN(part.Length))
							{
								return;
							}
							cPart.DesignParameters[3] = part.Width;
							cPart.DesignParameters[4] = part.Length;
							// Y shifts by parameter 5, plus Length for single parts, with no
							// ycorr.
							cPart.Position = new Point3D(part.Position.X - cPart.Template.Parameters[7], part.Position.Y + cPart.Template.Parameters[5] + part.Length, -part.Position.Z - part.E_Dim);
						}
						else
						{
							if (double.IsNaN(part.Width) || double.IsNaN(part.Length))
							{
								return;
							}
							cPart.DesignParameters[3] = part.Width;
							cPart.DesignParameters[4] = part.Length;
							cPart.Position = new Point3D(part.Position.X - cPart.Template.Parameters[7], part.Position.Y + cPart.Template.Parameters[5], -part.Position.Z - part.E_Dim);
						}
						break;
					case 18:
						if (double.IsNaN(part.Width) || double.IsNaN(part.Length))
						{
							return;
						}
						// Code 18 stores the reduced width and length in design parameters 2 and 3
						// rather than 3 and 4.
						cPart.DesignParameters[2] = part.Width - cPart.Template.Parameters[1];
						cPart.DesignParameters[3] = part.Length - cPart.Template.Parameters[2];
						cPart.SetPositionAtZAndParas(part, new[] { Pair(factor: -0.5, id: 3) });

						break;
					default:
						LogNoHandling(cPart, orderNumber);
						break;
				}
			}
		}

		private static void ConvertType77(IPart part, ConstructionPart cPart)
		{
			cPart.SetPositionAtZPlusPara(part, 7, 1);
		}

		private static void ConvertType78(IPart part, ConstructionPart cPart)
		{
			cPart.SetPositionAtZPlusE(part);
		}

		private static void ConvertType79(IPart part, ConstructionPart cPart, string orderNumber)
		{
			switch (orderNumber.GetDigit(5, 6))
			{
				case 13:
				case 15:
				case 23:
				case 25:
				case 53:
				case 55:
				case 63:
				case 65:
					// Design parameters 1 and 2 both take template parameter 1, and the nut size
					// is later read back from design parameter 1.
					cPart.DesignParameters[1] = cPart.Template.Parameters[1];
					cPart.DesignParameters[2] = cPart.Template.Parameters[1];
					cPart.DesignParameters[3] = part.Width;
					cPart.DesignParameters[4] = part.E_Dim - cPart.Template.Parameters[18];
					cPart.DesignParameters[5] = part.Length;
					cPart.SetPosition(part, 0, Pair(factor: 1, id: 4),
						new[] { Pair(factor: 1, id: 9), Pair(factor: 1, id: 10) });
					// Nut heights use cPart.Position.Z, so they must come after SetPosition. Both
					// nuts sit at Y ± half the width, so a width of 80 puts them at Y - 40 and Y +
					// 40.
					cPart.RequestNut((int)cPart.DesignParameters[1], new Point3D(part.Position.X, part.Position.Y - 0.5 * cPart.DesignParameters[3], cPart.Position.Z + (2 * cPart.Template.Parameters[10] + cPart.Template.Parameters[9] + cPart.DesignParameters[4])), -1);
					cPart.RequestNut((int)cPart.DesignParameters[1], new Point3D(part.Position.X, part.Position.Y + 0.5 * cPart.DesignParameters[3], cPart.Position.Z + (2 * cPart.Template.Parameters[10] + cPart.Template.Parameters[9] + cPart.DesignParameters[4])), -1);
					break;
				case 17:
				case 27:
				case 57:
				case 67:
					cPart.DesignParameters[3] = part.Width;
					cPart.DesignParameters[4] = part.E_Dim - cPart.Template.Parameters[34];
					cPart.SetPositionAtZPlusPara(part, 26, 1);
					break;
				case 11:
				case 21:
				case 51:
				case 61:
					cPart.DesignParameters[3] = part.Width;
					cPart.DesignParameters[4] = part.E_Dim - cPart.Template.Parameters[7];
					cPart.SetPositionAtZPlusE(part);
					// 0.05 × parameter 5 / 2 equals 0.025 × parameter 5, so 200 and parameter 6 of
					// 10 give y = 15. Unlike the group above, nut heights start from the mirrored
					// part Z, not cPart.Position.Z.
					var y = 0.05 * cPart.Template.Parameters[5] / 2 + cPart.Template.Parameters[6];
					cPart.RequestNut((int)cPart.Template.Parameters[3], new Point3D(part.Position.X, part.Position.Y - 0.5 * cPart.DesignParameters[3], -part.Position.Z + y), -1);
					cPart.RequestNut((int)cPart.Template.Parameters[3], new Point3D(part.Position.X, part.Position.Y + 0.5 * cPart.DesignParameters[3], -part.Position.Z + y), -1);
					break;
				case 19:
				case 29:
				case 59:
				case 69:
					cPart.DesignParameters[3] = part.Width;
					{
						cPart.SetPositionAtZPlusE(part);
					}
					break;
				case 34:
				case 84:
					cPart.DesignParameters[3] = part.Width;
					cPart.SetPositionAtZPlusE(part);
					break;
				case 39:
				case 89:
					cPart.DesignParameters[3] = part.Width;
					// Ori 1 and other values use opposite signs both for the first factor and for
					// the parameter 1 factor, and pass null for the single Pair argument.
					if (part.Ori == 1)
					{
						cPart.SetPosition(part, -0.5, null, new[] { Pair(factor: 1, id: 1) });
					}
					else
					{
						cPart.SetPosition(part, 0.5, null, new[] { Pair(factor: -0.5, id: 1) });
					}
					break;
				case 37:
				case 87:
					cPart.DesignParameters[3] = part.Width;
					if (part.IsSinglePart())
					{
						// X shifts by parameter 3 and Z is mirrored; multi parts are raised
						// further by parameter 1.
						cPart.Position = new Point3D(part.Position.X + cPart.Template.Parameters[3], part.Position.Y, -part.Position.Z);
					}
					else
					{
						cPart.Position = new Point3D(part.Position.X + cPart.Template.Parameters[3], part.Position.Y, -part.Position.Z + cPart.Template.Parameters[1]);
					}
					// Four nuts of size -1: two at cPart's height at Y ± half the width with third
					// argument -1, and two placed 0.1 × parameter 2 higher with third argument 0.
					cPart.RequestNut(-1, new Point3D(part.Position.X, part.Position.Y + 0.5 * cPart.DesignParameters[3], cPart.Position.Z), -1);
					cPart.RequestNut(-1, new Point3D(part.Position.X, part.Position.Y - 0.5 * cPart.DesignParameters[3], cPart.Position.Z), -1);
					cPart.RequestNut(-1, new Point3D(part.Position.X, part.Position.Y + 0.5 * cPart.DesignParameters[3], cPart.Position.Z + 0.1 * cPart.Template.Parameters[2]), 0);
					cPart.RequestNut(-1, new Point3D(part.Position.X, part.Position.Y - 0.5 * cPart.DesignParameters[3], cPart.Position.Z + 0.1 * cPart.Template.Parameters[2]), 0);
					break;
				default:
					LogNoHandling(cPart, orderNumber);
					break;
			}
		}

		private static void ConvertType4P(IPart part, ConstructionPart cPart)
		{
			// Shifts by half of parameter 6 with a negative factor, as type 70 does with parameter
			// 3.
			cPart.SetPositionAtZPlusPara(part, 6, -0.5);
		}

		private static void ConvertType4H(IPart part, ConstructionPart cPart)
		{
			// DP3 is set after positioning and holds the negated E_Dim.
			cPart.SetPositionAtZPlusE(part);
			cPart.DesignParameters[3] = -part.E_Dim;
		}

		/// <summary>
		/// A named-argument factory, so handlers can write Pair(factor: ..., id: ...) without new.
		/// </summary>
		static Pair Pair(double factor, int id) => new Pair(factor, id);

		/// <summary>
		/// Logs a warning naming only the order number; cPart stays as far as conversion had got.
		/// </summary>
		static void LogNoHandling(ConstructionPart cPart, string orderNumber)
		{
			Log(Severity.Warning, "Warning: No handling for " + orderNumber);
		}
	}
}
