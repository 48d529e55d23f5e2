/*
 * Turns a DRALAVIK support description into a Habitus construction group. Build(ISupport) places
 * and orients the group at the pipe and resets the shared Converter values and coordinators. It
 * then converts the listed parts in order through the private Build, which finds a catalog
 * template, fills design parameters and runs the custom conversion. Parts affect each other
 * through an interactions dictionary keyed by tags and X/Y positions, so a later part can adjust
 * an earlier one and return null to be skipped. Finally the coordinators run, members are lifted
 * by the support height, and Z may be inverted.
 */
namespace Dravarix.Dralavik.Constructor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dravarix.Habitus.Model;
    using Dravarix.Habitus.Model.Catalogs;
    using Dravarix.Habitus.Model.Evaluation;
    using Dravarix.Habitus.Model.Primitives;
    using Dravarix.Habitus.Model.Extensions;
    using Dravarix.Habitus.Model.Expressions;
    using Dravarix.Habitus.Geometry;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;
    using Dravarix.Dralavik.Catalog;

    /// <summary>
    /// Provides static methods for constructing a group of 3D construction parts based on a given DRALAVIK.Support.Interface.ISupport configuration.
    /// </summary>
    class SupportBuilder
    {
        /// <summary>
        /// Interaction key that holds the most recently built part.
        /// </summary>
        private const string LastPart = "LastPart";
        /// <summary>
        /// Interaction key set while a registered anti-corrosion tape waits for its partner.
        /// </summary>
        private const string DoubleAntiCorrosionTape = "DoubleAntiCorrosionTape";

        #region Single Part Support
        /// <summary>
        /// Static and shared across calls. It is reset to 0 at the start of each support build and
        /// then set by every part with a positive pipe diameter, so the value carries over between
        /// parts.
        /// </summary>
        private static double LastOutsidePipeDiameter { get; set; } = 0;

        /// <summary>
        /// Tries the exact key first, then the suffix, prefix and variant rewrites below in turn.
        /// ret receives a variant number only when one is derived; otherwise it stays null. If
        /// nothing matches, it logs an error and returns null.
        /// </summary>
        internal static Dravarix.Habitus.Model.Catalogs.CatalogItem TryGetCatalogItem(string name, double length, double width, DRALAVIK.Support.Interface.IPart part, out int? ret)
        {
            ret = null;
            // A null name is looked up as an empty key, so this exact lookup runs before the null
            // check.
            if (Dravarix.Dralavik.Catalog.DralavikCatalog.TryGetItem(name ?? "", out var item))
            {
                return item;
            }
            if (name == null)
            {
                Constructor.Log(Severity.Error, "Error: Did not find " + name + " in current catalog");
                return null;
            }

            // Only one of these three suffix rules runs. If its lookup fails, the later rules
            // still get a chance.
            if (name.Contains("-LG"))
            {
                // Drops the "-LG" marker and everything after it.
                if (Dravarix.Dralavik.Catalog.DralavikCatalog.TryGetItem(name.Substring(0, name.IndexOf("-LG")), out item))
                {
                    return item;
                }
            }
            else if (name.EndsWith("S"))
            {
                if (Dravarix.Dralavik.Catalog.DralavikCatalog.TryGetItem(name.Substring(0, name.Length - 1), out item))
                {
                    return item;
                }
            }
            else if (name.EndsWith("IP"))
            {
                // Keeps the first two characters and looks up the generic form, so a name starting
                // "12" becomes "12xxxx-IP".
                var xname = name.Substring(0, 2) + "xxxx-IP";
                if (Dravarix.Dralavik.Catalog.DralavikCatalog.TryGetItem(xname, out item))
                {
                    return item;
                }
            }

            if (name.StartsWith("56") || name.StartsWith("57"))
            {
                // If the seventh character is G, the name is cut at its first dash and a dash is
                // put before the G. For example, 561234G-40 becomes 561234-G, and on a hit ret is
                // 40. With no dash, split is -1, the whole name is parsed and ret usually stays
                // null.
                if (name.Length > 6 && name[6] == 'G')
                {
                    var split = name.IndexOf('-');
                    var newName = split < 0 ? name : name.Substring(0, split);
                    if (newName.Length > 6 && newName[6] == 'G')
                    {
                        newName = newName.Substring(0, 6) + "-" + newName.Substring(6);
                    }
                    if (Dravarix.Dralavik.Catalog.DralavikCatalog.TryGetItem(newName, out item))
                    {
                        if (int.TryParse(name.Substring(split + 1), out var parsed))
                        {
                            ret = parsed;
                        }
                        return item;
                    }
                }
                else if (name.StartsWith("57"))
                {
                    var value = part.PipeDiameter;
                    // The first key with this prefix whose template parameter 2 is within 1 of the
                    // pipe diameter wins, in the catalog's enumeration order.
                    foreach (var item2 in Dravarix.Dralavik.Catalog.DralavikCatalog.KeyItemPairs.Where(kvp => kvp.Key.StartsWith(name)).Select(kvp => kvp.Value))
                    {
                        if (Math.Abs(item2.Parameters[2] - value) < 1)
                        {
                            return item2;
                        }
                    }
                }
            }

            if (name.StartsWith("78"))
            {
                // A NaN width falls back to a fixed default. The value is put after the first six
                // characters, so 781234A with width 200 becomes 781234-200A.
                var value = Double.IsNaN(width) ? 125 : width;
                if (Double.IsNaN(width))
                {
                    Constructor.Log(Severity.Warning, $"Could not determine width for {name}. Used 150mm as default.");
                }
                if (Dravarix.Dralavik.Catalog.DralavikCatalog.TryGetItem($"{name.Substring(0, 6)}-{value}{name.Substring(6)}", out item))
                {
                    return item;
                }
            }

            // General fallback: the variant is the text after the only dash, or between the first
            // and last dash when there are two.
            var variantString = "";
            int dashes = name.Count(n => n == '-');
            if (dashes == 1)
            {
                variantString = name.Substring(name.IndexOf('-') + 1);
            }
            else if (dashes == 2)
            {
                variantString = name.Substring(name.IndexOf('-') + 1, name.LastIndexOf('-') - (name.IndexOf('-') + 1));
            }
            // Drops a trailing double quote so a value such as 4" can parse as an integer.
            if (variantString.EndsWith("\""))
            {
                variantString = variantString.Substring(0, variantString.Length - 1);
            }
            // If the text is not an integer, a nonzero length is used instead, or else a nonzero
            // width. A fractional value such as 12.5 still fails the parse below.
            if (!Int32.TryParse(variantString, out var _))
            {
                if (!Double.IsNaN(length) && Math.Abs(length) > 0)
                {
                    variantString = length.ToString();
                }
                else if (!Double.IsNaN(width) && Math.Abs(width) > 0)
                {
                    variantString = width.ToString();
                }
            }
            if (Int32.TryParse(variantString, out var variant))
            {
                ret = variant;
                var baseName = name;
                if (baseName.Contains("-"))
                {
                    baseName = name.Substring(0, name.IndexOf("-"));
                }
                baseName += "-";
                // A name with no dash is compared with single-dash keys, since baseName now ends
                // with a dash.
                if (dashes == 0)
                {
                    dashes = 1;
                }
                // Candidates share the base name and have the same number of dashes as the
                // requested name.
                var matchingKeys = Dravarix.Dralavik.Catalog.DralavikCatalog.Keys.Where(k => k.StartsWith(baseName) && k.Count(n => n == '-') == dashes).ToList();
                List<KeyValuePair<string, int>> orderedsByVariant;
                if (dashes <= 1)
                {
                    // Keys whose suffix is not an integer get -1 and sort first, so any
                    // non-negative variant passes over them.
                    orderedsByVariant = matchingKeys.Select(k => new KeyValuePair<string, int>(k, (int.TryParse(k.Substring(k.IndexOf('-') + 1), out int p) ? p : -1))).OrderBy(t => t.Value).ToList();
                }
                else if (dashes == 2)
                {
                    // Here the middle part of the key must parse as an integer; if it does not,
                    // int.Parse throws out of this method.
                    orderedsByVariant = matchingKeys.Select(k => new KeyValuePair<string, int>(k, int.Parse(k.Substring(k.IndexOf('-') + 1, k.LastIndexOf('-') - (k.IndexOf('-') + 1))))).OrderBy(t => t.Value).ToList();
                }
                else
                {
                    orderedsByVariant = new List<KeyValuePair<string, int>>();
                }

                // Picks the smallest catalog variant that is not below the requested one. With
                // keys at 100, 150 and 200 and variant 120, the 150 key is chosen while ret stays
                // 120.
                foreach (var keyVariantPair in orderedsByVariant)
                {
                    if (variant <= keyVariantPair.Value)
                    {
                        return Dravarix.Dralavik.Catalog.DralavikCatalog.GetItem(keyVariantPair.Key);
                    }
                }

                // If every catalog variant is smaller, the bare base name is tried.
                if (Dravarix.Dralavik.Catalog.DralavikCatalog.TryGetItem(baseName.Substring(0, baseName.Length - 1), out item))
                {
                    return item;
                }
            }
            Constructor.Log(Severity.Error, "Error: Did not find " + name + " in current catalog");
            return null;
        }
        #endregion

        #region Support Build
        /// <summary>
        /// Builds a construction group based on a given DRALAVIK.Support.Interface.ISupport configuration.
        /// </summary>
        /// <param name="support">Support to build the construction group for</param>
        /// <returns>The construction group representing the support configuration</returns>
        internal static ConstructionGroup Build(DRALAVIK.Support.Interface.ISupport support)
        {
            // Reset so a pipe diameter from an earlier support does not leak into this one.
            SupportBuilder.LastOutsidePipeDiameter = 0;
            try
            {
                // Create a new construction group
                var group = new ConstructionGroup();
                // Set the position of the group to the pipe position
                group.Position = new Point3D(support.Pipe.X,
                    support.Pipe.Y,
                    support.Pipe.Z);
                // Set the orientation of the group to the reverse of the pipe orientation
                group.Orientation = Orientation.FromZAndAdjustedX(group.Orientation.Z, support.Pipe.Zangle.RotateAround(group.Orientation.X, group.Orientation.Z));
                // Link the group to the support object
                group.LinkedObject = support;
                // Initialize constructor variables
                Converter.LastDN = support.Pipe.Diameter;
                Converter.LastODA = support.Pipe.Diameter;
                Converter.LastZ = 0.0;

                // Reset all coordinators
                Dravarix.Dralavik.Constructor.Coordination.Coordinators.ResetAll();

                // Dictionary to store interactions between different parts
                IDictionary<string, ConstructionPart> interactions = new Dictionary<string, ConstructionPart>();

                // Iterate through each CPart in the DRALAVIK model and create corresponding construction parts
                foreach (var part in support.PartList)
                {
                    // Parts are built in list order because later parts read and remove
                    // interaction entries left by earlier ones. A null result means the part had
                    // no catalog item or was merged into another part; it is skipped and LastZ is
                    // not updated.
                    var constructionPart = Build(part, interactions);
                    if (constructionPart != null)
                    {

                        group.Add(constructionPart);
                        // Update the Z-coordinate based on the position of the new construction part
                        Converter.LastZ = constructionPart.Position.Z;
                    }
                }
                // Execute the result the coordinators
                Dravarix.Dralavik.Constructor.Coordination.Coordinators.ExecuteAll();

                // Adjust the position of each member of the group by the specified height
                foreach (var member in group.Members)
                {
                    member.Position = member.Position.OffsetBy(group.Orientation.Z, support.Height);
                }

                // Inversion happens last, after the height offset has been applied along the
                // group's original Z axis.
                if (Dravarix.Dralavik.Constructor.Coordination.Coordinators.FullInvertZ)
                {
                    group.InvertZOrientation();
                }

                return group;
            }
            catch (Exception ex)
            {
                // Logs the message and rethrows, so callers still get the exception.
                Constructor.Log(Severity.Error, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Single-part entry point: it resets the coordinators and uses a fresh interaction map. It
        /// does not reset LastOutsidePipeDiameter or the Converter values, and it does not run the
        /// coordinators.
        /// </summary>
        internal static ConstructionPart Build(DRALAVIK.Support.Interface.IPart part)
        {
            Dravarix.Dralavik.Constructor.Coordination.Coordinators.ResetAll();
            IDictionary<string, ConstructionPart> interactions = new Dictionary<string, ConstructionPart>();
            return Build(part, interactions);
        }

        /// <summary>
        /// Template for a plain tube. Its DIAM value is defined through ExpressionFactory.GetDespAt
        /// with index 1, and the single tubing geometry reads its diameter from DIAM.
        /// </summary>
        internal static CatalogItem ImpliedTube = new CatalogItem()
        {
            Dataset =
            {
                { "DIAM", new DataField<double>(ExpressionFactory.GetDespAt(ExpressionFactory.Real(1))) }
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
        /// Converts one part and applies the cross-part rules. Returning null tells the caller to
        /// skip the part.
        /// </summary>
        private static ConstructionPart Build(DRALAVIK.Support.Interface.IPart part, IDictionary<string, ConstructionPart> interactions)
        {
            // Create a new construction part
            var cPart = new ConstructionPart();
            // Link the construction part to the DRALAVIK part
            cPart.LinkedObject = part;

            // Converter for the Dralavik CPart to Habitus ConstructionPart

            string orderNumber = String.IsNullOrEmpty(part.OrderPartNo) ? part.PartNo : part.OrderPartNo;
            // Set only by the catalog name lookup, so intermediate parts that carry their own item
            // never get a variant.
            int? variantNumber = null;
            var digits = "";
            var partGroup = -1;
            // Assign the template based on the order number and evaluate design parameters
            if (part is IntermediatePart && (part as IntermediatePart).CatalogItem != null)
            {
                cPart.Template = ((IntermediatePart)part).CatalogItem;
                // For these parts, digits is the whole part number, not a six-character slice, so
                // GetDigit below reads its leading characters.
                digits = ((IntermediatePart)part).PartNo;
            }
            else
            {
                cPart.Template = SupportBuilder.TryGetCatalogItem(orderNumber, part.Length, part.Width, part, out variantNumber);
                if (cPart.Template == null)
                {
                    return null;
                }
                // Takes six characters starting at index 11 of the template name; a name shorter
                // than 17 characters throws.
                digits = cPart.Template.Name.Substring(11, 6);
            }
            // Design parameters start from the template defaults, before the variant number and
            // the custom conversion override them.
            foreach (var defValue in cPart.CreateContext().EvaluateDefaultDesignParameters())
            {
                cPart.DesignParameters[defValue.Key] = defValue.Value;
            }
            if (variantNumber.HasValue)
            {
                cPart.DesignParameters[3] = (double)variantNumber;
            }
            // The first two digits give the part group used by the rules below; the result is -1
            // when they are not numeric.
            partGroup = digits.GetDigit(1, 2);

            // Apply custom conversion function
            Converter.CustomConvert(part, cPart, digits);

            if (part.PipeDiameter > 0)
            {
                SupportBuilder.LastOutsidePipeDiameter = part.PipeDiameter;
            }

            // Only the first such tape is handled here. If a pipe diameter is known, it becomes
            // design parameter 2. Otherwise the tape is moved to the previous part's position and
            // registered, and the next such part clears the entry and is dropped.
            if (partGroup == 42 && digits.GetDigit(3, 4) == 0)
            {
                // Construct dubble anti-corrosion tape
                if (interactions.Keys.Contains(DoubleAntiCorrosionTape))
                {
                    interactions.Remove(DoubleAntiCorrosionTape);
                    return null;
                }
                else
                {
                    if (SupportBuilder.LastOutsidePipeDiameter > 0)
                    {
                        cPart.DesignParameters[2] = SupportBuilder.LastOutsidePipeDiameter;
                    }
                    else
                    {
                        if (interactions.TryGetValue(LastPart, out var last))
                        {
                            cPart.Position = last.Position;
                            interactions.Add(DoubleAntiCorrosionTape, cPart);
                        }
                    }
                }
            }

            // The key uses this part's position after the custom conversion, so the two partners
            // must have exactly the same X and Y.
            var partKey = $"Bracket4CH@X{cPart.Position.X}Y{cPart.Position.Y}";
            if (partGroup == 71)
            {
                // A group-71 part waits here for a group-11 part at the same X/Y. A second
                // group-71 part at that X/Y makes Add throw.
                interactions.Add(partKey, cPart);
            }
            else if (partGroup == 11)
            {
                if (interactions.TryGetValue(partKey, out var storedPart))
                {
                    // The stored part takes this part's design parameter 3, and its nut offset is
                    // the negated sum of that value and template parameters 9 and 10. For example,
                    // 300, 20 and 15 give a zOffset of -335.
                    storedPart.DesignParameters[3] = cPart.DesignParameters[3];
                    // Part is gereratedd in storedParts builder
                    storedPart.RequestNut((int)storedPart.Template.Parameters[1], -(storedPart.DesignParameters[3] + storedPart.Template.Parameters[9] + storedPart.Template.Parameters[10]));
                    interactions.Remove(partKey);
                    return null;
                }
                else
                {
                    // Without a stored partner, only a part with No 1 requests its own nut. It
                    // first subtracts its source Z from design parameter 3, and template parameter
                    // 9 is not added.
                    if (part.No == 1)
                    {
                        // Part is being generated in current builder
                        cPart.DesignParameters[3] -= part.Position.Z;
                        cPart.RequestNut((int)cPart.Template.Parameters[1], -(cPart.DesignParameters[3] + cPart.Template.Parameters[10]));
                    }
                }
            }

            var beamAdapterKey = "BeamAdapter";
            // This key uses the source part's X/Y, unlike the bracket key above. The Substring
            // call needs digits to have at least six characters.
            if (partGroup == 76 && digits.Substring(4, 2) == "17")
            {
                interactions.Add($"{beamAdapterKey}@X{part.Position.X}Y{part.Position.Y}", cPart);
            }
            else
            {
                // Any later part at the same source X/Y removes the adapter entry. Only groups 65
                // to 67 then request two nuts of the last rod diameter: one at the adapter's Z
                // with shift factor -1, and one lower by the adapter's template parameter 2.
                if (interactions.TryGetValue($"{beamAdapterKey}@X{part.Position.X}Y{part.Position.Y}", out var beamAdapter))
                {
                    interactions.Remove($"{beamAdapterKey}@X{part.Position.X}Y{part.Position.Y}");
                    if (partGroup == 65 || partGroup == 66 || partGroup == 67)
                    {
                        Dravarix.Dralavik.Constructor.Coordination.Coordinators.Nuts.RequestNutAt(Coordination.Coordinators.Nuts.LastRodDiameter, new Point3D(cPart.Position.X, cPart.Position.Y, beamAdapter.Position.Z), -1);
                        Dravarix.Dralavik.Constructor.Coordination.Coordinators.Nuts.RequestNutAt(Coordination.Coordinators.Nuts.LastRodDiameter, new Point3D(cPart.Position.X, cPart.Position.Y, beamAdapter.Position.Z - beamAdapter.Template.Parameters[2]));
                    }
                }
            }

            // Recorded after all rules, so the next part sees this one as LastPart. Parts that
            // returned null above never become LastPart.
            interactions[LastPart] = cPart;

            return cPart;
        }
        #endregion
    }
}
