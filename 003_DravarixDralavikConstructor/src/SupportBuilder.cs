/*
 * Builds a positioned 3D group for a pipe support from its part list, matching each part to a
 * catalog item and applying adjustments per part type. Build(ISupport) resets the shared static
 * state (LastOutsidePipeDiameter, the Converter fields and all coordinators), then builds the
 * parts in list order through the private Build. That method resolves templates with
 * TryGetCatalogItem and passes parts between steps through an interactions dictionary. Cleanup
 * then merges 11-prefixed parts into 71-prefixed parts at the same X/Y, the coordinators run, and
 * every member is shifted by the support height.
 */
using Dravarix.Habitus.Model.Catalogs;
using Dravarix.Dralavik.Constructor.SingleParts;
using Dravarix.Dralavik.Constructor.Coordination;
using DRALAVIK.Support.Interface;
using System.Collections.Generic;
using System;
using Dravarix.Habitus.Model.Primitives;
using Dravarix.Habitus.Model.Expressions;
using Dravarix.Habitus.Model.Evaluation;
using Dravarix.Habitus.Geometry;
using System.Windows.Media.Media3D;
using System.Linq;

namespace Dravarix.Dralavik.Constructor
{
	using Catalog = Dravarix.Dralavik.Catalog.DralavikCatalog;

	internal class SupportBuilder
	{
		/// <summary>
		/// Key in the interactions dictionary that always holds the most recently built part.
		/// </summary>
		private const string LastPart = nameof(LastPart);
		/// <summary>
		/// Key that marks a pending first tape of a pair, so the next matching tape is dropped.
		/// </summary>
		private const string DoubleAntiCorrosionTape = nameof(DoubleAntiCorrosionTape);

		/// <summary>
		/// Catalog item with a DIAM field and a single Tubing geometry whose diameter is read from
		/// DIAM.
		/// </summary>
		internal static CatalogItem ImpliedTube = new()
		{
			Dataset =
			{
				{ "DIAM", new DataField<double>(ExpressionFactory.GetDespAt(ExpressionFactory.Real(1.0))) },
			},
			Geometry =
			{
				new Tubing()
				{
					ColorName = "BlueSilverSteel",
					Diameter = new DataField<double>(ExpressionFactory.GetReal("DIAM"))
				}
			}
		};

		/// <summary>
		/// Static, so it carries the last positive pipe diameter from part to part; Build(ISupport)
		/// resets it to 0.
		/// </summary>
		private static double LastOutsidePipeDiameter { get; set; }

		/// <summary>
		/// Tries exact and variant lookups in turn, then a numeric size match; ret receives a
		/// parsed size value only on the G-suffix path and the numeric path, and stays null
		/// otherwise.
		/// </summary>
		internal static CatalogItem? TryGetCatalogItem(string name, double length, double width, IPart part, out int? ret)
		{
			ret = null;
			if (Catalog.TryGetItem(name ?? "", out CatalogItem desired))
			{
				return desired;
			}
			if (name == null)
			{
				Constructor.Log(Severity.Error, "Error: Did not find " + name + " in current catalog");
				return null;
			}
			// Strips a "-LG" suffix and everything after it, then retries the lookup.
			if (name!.Contains("-LG"))
			{
				if (Catalog.TryGetItem(name[..name.IndexOf("-LG")], out desired))
				{
					return desired;
				}
			} else if (name.EndsWith("S"))
			{
				if (Catalog.TryGetItem(name[..^1], out desired))
				{
					return desired;
				}
			} else if (name.EndsWith("IP")) 
			{
				// Keeps only the first two characters and appends "xxxx-IP" to form the lookup
				// key.
				if (Catalog.TryGetItem(name[..2] + "xxxx-IP", out desired))
				{
					return desired;
				}
			}
			// For example, "561234G2-80" becomes altName "561234G2", then "561234-G2"; if that key
			// is found, ret is set to 80.
			if ((name.StartsWith("56") || name.StartsWith("57")) && name.Length > 6 && name[6] == 'G')
			{
				int dash2 = name.IndexOf('-');
				var altName = dash2 < 0 ? name : name[..dash2];
				if (altName.Length > 6 && altName[6] == 'G')
				{
					altName = altName[..6] + "-" + altName[6..];
				}
				if (Catalog.TryGetItem(altName, out desired))
				{
					if (int.TryParse(name[(dash2 + 1)..], out int dn))
					{
						ret = dn;
					}
					return desired;
				}
			}
			else if (name.StartsWith("57"))
			{
				double pipeDiameter = part.PipeDiameter;
				// Returns the first catalog key with this name as prefix whose Parameters[2] is
				// within 1.0 of the part's pipe diameter.
				foreach(var cat in Catalog.KeyItemPairs.Where(kvp => kvp.Key.StartsWith(name)).Select(kvp => kvp.Value))
				{
					if (Math.Abs(cat.Parameters[2] - pipeDiameter) < 1.0)
					{
						return cat;
					}
				}
			}
			if (name.StartsWith("78"))
			{
                double beamWidth = double.IsNaN(width) ? 125.0 : width;
                if (double.IsNaN(width))
                {
                    Constructor.Log(Severity.Warning, "Could not determine width for " + name + ". Used 150mm as default.");
                }
				// Inserts the beam width after the first six characters, so name "781234X" with
				// width 200 gives "781234-200X".
				if (Catalog.TryGetItem($"{name[..6]}-{beamWidth}{name[6..]}", out desired))
				{
					return desired;
				}
			}
			// Takes the size token: with one dash it is the text after the dash ("AB-25" gives
			// "25"); with two it is the text between the dashes.
			String search = "";
			int dashes = name.Count(n => n=='-');
			if (dashes == 1)
			{
				search = name.Substring(name.IndexOf('-') + 1);
			} else if (dashes == 2)
			{
				search = name.Substring(name.IndexOf('-') + 1, name.LastIndexOf('-') - (name.IndexOf('-') + 1));
			}
			// Drops a trailing inch mark, so "2\"" becomes "2".
			if (search.EndsWith("\""))
			{
				search = search[..^1];
			}
			// When the token is not an integer, the length is tried as the size, then the width;
			// they only parse if their text is a whole number.
			if (!int.TryParse(search, out int returnedDesiredParameterValue))
			{
				if (!double.IsNaN(length) && Math.Abs(length) > 0.0)
				{
					search = length.ToString();
				} else if (!double.IsNaN(width) && Math.Abs(width) > 0.0)
				{
					search = width.ToString();
				}
			}
			if (int.TryParse(search, out int desiredParameterValue))
			{
				ret = desiredParameterValue;
				string baseName = name;
				if (baseName.Contains("-"))
				{
					baseName = name.Substring(0, name.IndexOf("-"));
				}
				baseName = baseName + "-";
				// A name with no dash is treated like "base-N", so the filter below looks for
				// one-dash keys.
				if (dashes == 0){ dashes = 1; }
				var filterbaseName = Catalog.Keys.Where(k => k.StartsWith(baseName) && k.Count(n => n == '-') == dashes).ToList(); 
				// find alternatives
				List<KeyValuePair<string, int>> availables;
				if (dashes <= 1)
				{
					// Keys whose suffix is not numeric get -1 and sort first; the list is ordered
					// by size ascending.
					availables = filterbaseName.Select(k => new KeyValuePair<string, int>(k, int.TryParse(k[(k.IndexOf('-') + 1)..], out var value) ? value : -1))
						.OrderBy(t => t.Value).ToList();
				} else if (dashes == 2)
				{
					availables = filterbaseName.Select(k => new KeyValuePair<string, int>(k, int.Parse(k.Substring(k.IndexOf('-') + 1, k.LastIndexOf('-') - (k.IndexOf('-') + 1)))))
						.OrderBy(t => t.Value).ToList();
				} else
				{
					availables = new List<KeyValuePair<string, int>>();
				}
				// Picks the smallest catalog size at least as large as the one asked for, so a
				// request for 25 with keys AB-20 and AB-32 yields AB-32.
				foreach(var p in availables)
				{
					if (desiredParameterValue <= p.Value)
					{
						return Catalog.GetItem(p.Key);
					}
				}
				// nothing matched: return default
				if(Catalog.TryGetItem(baseName[..(baseName.Length - 1)], out desired))
				{
					return desired;
				}
			}
			Constructor.Log(Severity.Error, "Error: Did not find " + name + " in current catalog");
			return null;
		}

		/// <summary>
		/// The group sits at the pipe position, and its X axis is the pipe's X rotated by Zangle
		/// around the pipe's Z.
		/// </summary>
		internal static ConstructionGroup Build(ISupport support)
		{
			LastOutsidePipeDiameter = 0;
			try
			{
				var g = new ConstructionGroup()
				{
					Position = new Point3D(support.Pipe.X, support.Pipe.Y, support.Pipe.Z),
					Orientation = Orientation.FromZAndAdjustedX(
						support.Pipe.Orientation.Z,
						support.Pipe.Orientation.X.RotateAround(support.Pipe.Orientation.Z, support.Pipe.Zangle)),
					LinkedObject = support
				};
				// Converter and the coordinators keep state between calls, so they are reset here
				// before any part is built.
				Converter.LastDN = support.Pipe.Diameter;
				Converter.LastODA = support.Pipe.Diameter;
				Converter.LastZ = 0;
				Coordinators.ResetAll();

				var interactions = new Dictionary<string, ConstructionPart>();

				foreach (var p in support.PartList)
				{
					var part = Build(p, interactions);
					if (part != null)
					{
						g.Add(part);
						// Converter.LastZ follows the Z of each part that was added, in list
						// order; skipped parts leave it unchanged.
						Converter.LastZ = part.Position.Z;
					}
				}
				// Cleanup must run before ExecuteAll, since it issues nut requests that the
				// coordinators carry out.
				Cleanup(g);
				Coordinators.ExecuteAll();
				foreach (var member in g.Members)
				{
					// Applied after the coordinators run, so the support height shifts every
					// member, including ones they placed.
					member.Position = member.Position.OffsetBy(g.Orientation.Z, support.Height);
				}
				if (Coordinators.FullInvertZ)
				{
					g.InvertZOrientation();
				}
				return g;
			}
			catch (Exception e)
			{
				Constructor.Log(Severity.Error, e.Message);
				throw e;
			}
		}

		/// <summary>
		/// Builds one part without a support; only the coordinators get a fresh state, and
		/// LastOutsidePipeDiameter keeps its value from earlier calls.
		/// </summary>
		internal static ConstructionPart? Build(IPart part)
		{
			Coordinators.ResetAll();
			var interactions = new Dictionary<string, ConstructionPart>();
			return Build(part, interactions);
		}

		private static ConstructionPart? Build(IPart part, IDictionary<string, ConstructionPart> interactions)
		{
			ConstructionPart ret = new()
			{
				LinkedObject = part
			};

			// OrderPartNo takes precedence; PartNo is used only when OrderPartNo is null or empty.
			var orderPartNo = string.IsNullOrEmpty(part.OrderPartNo) ? part.PartNo : part.OrderPartNo;
			CatalogItem? cat;
			int? returnedDesiredParameterValue = null;
			string partForConversion = "";
			if (part is IntermediatePart itp && itp.CatalogItem != null)
			{
				ret.Template = itp.CatalogItem;
				partForConversion = itp.PartNo;
			} else
			{
				ret.Template = TryGetCatalogItem(orderPartNo, part.Length, part.Width, part, out returnedDesiredParameterValue);
				if (ret.Template == null)
				{
					return null;
				}
				partForConversion = ret.Template.Name;
				// Uses the six characters after "/DRALAVIK3.0/" in the template name as the code
				// that the type checks below read.
				partForConversion = partForConversion.Substring(13,6);
			}

			// Defaults are evaluated first, so the size from the lookup below overrides design
			// parameter 3.
			foreach (var p in ret.CreateContext().EvaluateDefaultDesignParameters())
			{
				ret.DesignParameters[p.Key] = p.Value;
			}
			if (returnedDesiredParameterValue != null)
			{
				ret.DesignParameters[3] = (double)returnedDesiredParameterValue!;
			}
			var partType = partForConversion.GetDigit(1, 2);
			Converter.CustomConvert(part, ret, partForConversion);

			if (part.PipeDiameter > 0)
			{
				LastOutsidePipeDiameter = part.PipeDiameter;
			}
			// Tapes come in pairs: the first one seen without a known pipe diameter is placed at
			// the last part and registered, and the next such tape removes the marker and is
			// dropped.
			if (partType == 42 && partForConversion.GetDigit(3, 4) == 0)
			{
				if (interactions.Keys.Contains(DoubleAntiCorrosionTape))
				{
					interactions.Remove(DoubleAntiCorrosionTape);
					return null;
				}
				if (LastOutsidePipeDiameter > 0)
				{
					ret.DesignParameters[2] = LastOutsidePipeDiameter;
				} else
				{
					if (interactions.TryGetValue(LastPart, out var lastPart))
					{
						ret.Position = lastPart.Position;
						interactions.Add(DoubleAntiCorrosionTape, ret);
					}
				}
			}
			if (partType == 11 && part.No == 1)
			{ // this is the part from the pipe given in the part list
				// this component is supposed to stay at 0, so it does not matter where the pipe is.
				// The part list does sometimes show offsets, but the part is not offset there.
				// We do the same here.
				ret.DesignParameters[3] -= part.Position.Z;
			}
			// Beam adapters are keyed by X/Y only, so a later part at the same X and Y consumes
			// the pending adapter whatever its Z.
			var beamAdapterKey = $"BeamAdapter@X{part.Position.X}Y{part.Position.Y}";
			if (partType == 76 && partForConversion.Substring(4,2) == "17")
			{
				// Dictionary.Add throws if an adapter is already pending at the same X/Y.
				interactions.Add(beamAdapterKey, ret);
			} else
			{
				if (interactions.TryGetValue(beamAdapterKey, out var foundInteraction))
				{
					interactions.Remove(beamAdapterKey);
					if (partType == 65 || partType == 66 || partType == 67)
					{
						// Two nuts go on the rod at this part's X/Y, one at the adapter's Z and
						// one lower by the adapter's Parameters[2]; only the first passes -1.
						Coordinators.Nuts.RequestNutAt(Coordinators.Nuts.LastRodDiameter, new Point3D(ret.Position.X, ret.Position.Y, foundInteraction.Position.Z), -1);
						Coordinators.Nuts.RequestNutAt(Coordinators.Nuts.LastRodDiameter, new Point3D(ret.Position.X, ret.Position.Y, foundInteraction.Position.Z - foundInteraction.Template.Parameters[2]));
					}
				}
			}
			// Parts dropped above return before this, so they never become LastPart.
			interactions[LastPart] = ret;
			return ret;
		}

		/// <summary>
		/// Pairs each 11-prefixed part with a 71-prefixed part at the same X/Y; the bracket takes
		/// its design parameter 3 and nut, and the 11 part is removed.
		/// </summary>
		private static void Cleanup(ConstructionGroup group)
		{
			var dict = new Dictionary<string, ConstructionPart>();
			foreach (var member in group.Members.OfType<ConstructionPart>())
			{
				if (member.Name.StartsWith("71"))
				{
					dict[$"Bracket4CH@X{member.Position.X}Y{member.Position.Y}"] = member;
				}
			}
			// Removals are collected and done after the loop, because Members cannot change while
			// it is being enumerated.
			var remove = new List<ConstructionPart>();
			foreach(var member in group.Members.OfType<ConstructionPart>())
			{
				if (member.Name.StartsWith("11"))
				{
					var key = $"Bracket4CH@X{member.Position.X}Y{member.Position.Y}";
					if (dict.TryGetValue(key, out var cp))
					{
						cp.DesignParameters[3] = member.DesignParameters[3];
						cp.RequestNut((int)cp.Template.Parameters[1], -(cp.DesignParameters[3] + cp.Template.Parameters[9] + cp.Template.Parameters[10]));
						remove.Add(member);
					} else
					{
						member.RequestNut((int)member.Template.Parameters[1], -(member.DesignParameters[3] + member.Template.Parameters[10]));
					}
				}
			}
			foreach(var member in remove)
			{
				group.Members.Remove(member);
			}
		}
	}
}
