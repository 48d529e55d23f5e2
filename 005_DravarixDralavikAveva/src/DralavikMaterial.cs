/*
 * Registers pseudo-attributes that give an element's material texts and computed weights, and
 * holds the catalogue code that decides which material text applies. A material lookup starts from
 * the element's catalogue specification component; inside a restraint, the restraint's Function,
 * or else the static FallbackCode, picks the EUR or UNC material. If that yields nothing, the text
 * loaded from "/LI/ANG" is used. The three weight attributes all use the catalogue-element weight
 * routine, which special-cases some specifications by name pattern. The restraint attribute sums
 * its member weights, scaling rods by length.
 */
using System;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Utils.App;
using Dravarix.Dralavik.Common;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Caching.DesignParameters;
using Dravarix.Core.Elements;
using System.Text.RegularExpressions;
using Dravarix.Base.Addin.Elements;
using System.Windows.Forms;
using System.Linq;
using ElementProvider = Dravarix.Base.Addin.Elements.ElementProvider;

namespace Dravarix.Dralavik.Aveva
{
    internal static class DralavikMaterial
    {
        public static void LoadMaterialManagement()
        {
            // Text attributes are registered only when "/LIS/LEX/XText" exists, and weight
            // attributes only when "/LIS/LEX/CalcWeight" exists as well.
            if (!ElementFactory.Exists("/LIS/LEX/XText"))
            {
                return;
            }

            PseudoAttributes.Register(XTextContent, element => GetMaterial(element)?.XText ?? "");
            PseudoAttributes.Register(YTextContent, element => GetMaterial(element)?.YText ?? "");
            PseudoAttributes.Register(ZTextContent, element => GetMaterial(element)?.ZText ?? "");

            if (!ElementFactory.Exists("/LIS/LEX/CalcWeight"))
            {
                return;
            }

            PseudoAttributes.Register(Weight, element => GetDesignElementWeight(element));
            PseudoAttributes.Register(MeterWeight, element => GetTubingElementWeight(element));
            PseudoAttributes.Register(CalcWeight, element => GetRestraintWeight(element));
        }

        public static void SetCatalogCode(string rawCode)
        {

            // Input is trimmed and upper-cased before the check, so " unc " becomes "UNC".
            var trimmed = rawCode.Trim().ToUpperInvariant();
            if (AllowedCodes.Contains(trimmed))
            {
                FallbackCode = trimmed;
            }
            else
            {
                MessageBox.Show($"Invalid Catalog Code: Use either EUR or UNC.", "Invalid Catalog Code", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Clearing the code makes the next restraint lookup without a valid Function take
                // the default branch, which resets it to EUR.
                FallbackCode = null;
            }
        }

        private static IMaterialText GetMaterial(IElement element)
        {
            // Uses the element's CatSpec when it is catalogue-defined, otherwise the element
            // itself if it is a specification component.
            var spco = (element as ICatalogueDefinedElement)?.CatSpec as ISpecificationComponent ?? element as ISpecificationComponent;
            if (spco == null)
            {
                return null;
            }

            var rest = element.GetOwnerWithType<IRestraint>();
            // Outside a restraint the component's own material text is used; inside one, the
            // code-specific material is used.
            var restrictedTextOrNull = rest == null ? spco.MaterialTextOrNull : GetMaterialTextOrNull(rest, spco);

            return restrictedTextOrNull ?? FallbackMaterialText;
        }

        private static IMaterialText GetMaterialTextOrNull(IRestraint rest, ISpecificationComponent spco)
        {
            var calcCode = rest?.Function;
            // The restraint's Function is compared case-sensitively against EUR and UNC; anything
            // else defers to FallbackCode.
            if (string.IsNullOrEmpty(calcCode) || !AllowedCodes.Contains(calcCode))
            {
                calcCode = FallbackCode;
            }

            switch (calcCode)
            {
                case "EUR":
                    return spco == null ? null : spco.EurMaterial().GetOrNull();
                case "UNC":
                    return spco == null ? null : spco.UncMaterial().GetOrNull();
                default:
                    MessageBox.Show($"Catalog Code neither set to EUR nor UNC. From now on EUR will be used. Please call !!lisSetCatalogCode('UNC') to switch.", "Unset Catalog Code", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    SetCatalogCode("EUR");
                    return spco == null ? null : spco.EurMaterial().GetOrNull();
            }
        }

        private static bool IsLastErrorLongAgo()
        {
            // Lets callers throttle a repeated error to at most one log entry per second.
            return DateTime.Now.Subtract(LastErrorMessage).TotalSeconds > 1;
        }

        private static double GetDesignElementWeight(IElement element)
        {
            var designElement = element as ICatalogueDefinedElement;
            if (designElement == null)
            {
                DravarixLog.Error("Weight can only be calculated for Design elements.");

                return 0;
            }

            return GetDesignElementWeight(designElement);
        }

        private static double GetTubingElementWeight(IElement element)
        {
            var designElement = element as ITubingLike;
            if (designElement == null)
            {
                if (IsLastErrorLongAgo())
                {
                    DravarixLog.Error("Meter Weight can only be calculated for Tubing elements.");
                    LastErrorMessage = DateTime.Now;
                }
                return 0;
            }

            // The catalogue weight is divided by 1000, e.g. 2500 becomes 2.5.
            return GetDesignElementWeight((ICatalogueDefinedElement)designElement) / 1000.0;
        }

        private static double GetRestraintWeight(IElement element)
        {
            var rest = element as IRestraint;
            if (rest == null)
            {
                DravarixLog.Error("Weight can only be calculated for REST elements.");

                return 0;
            }

            var weight = 0.0;
            // Sums every catalogue-defined member of the restraint.
            foreach (var designElement in rest.GetAllMembersOfType<ICatalogueDefinedElement>())
            {
                var singleWeight = GetDesignElementWeight(designElement);

                if (designElement is IRod rod)
                {
                    // Rod weight is scaled by length, e.g. weight 2 and length 1500 give 2 / 1000
                    // * 1500 = 3.
                    singleWeight = singleWeight / 1e3 * rod.Length;
                }

                weight += singleWeight;
            }
            return weight;
        }

        private static double GetDesignElementWeight(ICatalogueDefinedElement designElement)
        {
            if (!designElement.IsUsable())
            {
                DravarixLog.Error($"Invalid Design Element {designElement}");
                return 0;
            }

            var spco = designElement?.CatSpec;
            if (!spco.IsUsable())
            {
                DravarixLog.Error($"Invalid SpRef of Design Element {designElement}");
                return 0;
            }

            // Components of matching pipe-clamp specifications take the hanger member's own
            // weight, or 0 if the element is not a hanger member.
            if (IsSpecialPipeClamp(spco))
            {
                return (designElement as IHangerMember)?.GetWeightOrZero() ?? 0;
            }

            var spcoName = spco?.Name ?? "";
            // Only names matching one of the special patterns use the two-weight formulas below;
            // all others return the component's plain weight.
            if (!SpecialWeightRegexes.Any((s) => Regex.IsMatch(spcoName, s)))
            {
                return spco.GetWeightOrZero();
            }

            // The length-like parameter is design parameter index 3, or 0 when there are no direct
            // design parameters.
            var p = DesignParametersFactory.GetDirectlyOrNull(designElement)?.GetByIndex(3) ?? 0;

            var w0 = spco.GetWeightOrZero(0);
            var w1 = spco.GetWeightOrZero(1);

            if (Regex.IsMatch(spcoName, "58....$"))
            {
                // Up to 200 only the base weight counts; beyond it w1 is spread per 100, e.g.
                // w0=5, w1=2, p=300 gives 5 + 0.02 * 100 = 7.
                return p <= 200 ? w0 : w0 + w1 / 100 * (p - 200);
            }
            if (Regex.IsMatch(spcoName, "54..[12]9$"))
            {
                var p6 = spco.Parameters[11];
                var p7 = spco.Parameters[5];
                // Linear interpolation between parameters 11 and 5, e.g. p6=100, p7=200, p=150
                // gives m=0.5, so w0=4 and w1=6 yield 5.
                var m = (p - p6) / (p7 - p6);

                return w0 + m * (w1 - w0);
            }
            if (Regex.IsMatch(spcoName, "20.91.$") || Regex.IsMatch(spcoName, "27.919$") || Regex.IsMatch(spcoName, "33....$"))
            {
                var p4 = spco.Parameters[4];
                // Parameter 4 is subtracted first, e.g. p=1200 and p4=200 give p5=1000, so the
                // weight is w0 + w1.
                var p5 = p - p4;
                return w0 + w1 * p5 / 1000;
            }
            // Other special names, such as /79 or 34P... or 54.... without the [12]9 ending, add
            // w1 per 1000 of p.
            return w0 + w1 * p / 1000;
        }

        private  static bool IsSpecialPipeClamp(ICatSpec spco)
        {
            var specName = spco?.GetOwnerWithType<ISpecification>()?.Name ?? "";
            // Matches names of the form /DRALAVIK, any one character, a literal dot, then 0S.
            return Regex.IsMatch(specName, @"^/DRALAVIK.[.]0S$");
        }

        /// <summary>
        /// Starts at the time the class is initialised and is updated whenever a throttled error is
        /// logged.
        /// </summary>
        private static DateTime LastErrorMessage { get; set; } = DateTime.Now;

        /// <summary>
        /// Resolved once when the class is initialised; a missing element produces a warning and
        /// leaves it null.
        /// </summary>
        private static readonly IMaterialText FallbackMaterialText = ElementProvider.GetOrNullWithWarning<IMaterialText>(
            "/LI/ANG");

    
        /// <summary>
        /// Null until SetCatalogCode accepts EUR or UNC.
        /// </summary>
        private static string FallbackCode;

        private static readonly string[] AllowedCodes = new[] { "EUR", "UNC" };
        /// <summary>
        /// The patterns are unanchored at the start, so they can match anywhere up to the end of
        /// the specification name.
        /// </summary>
        private static readonly string[] SpecialWeightRegexes = new[] { "/79", "33....$", "20.91.$", "27.919$", "54....", "34P...", "58....", };

        private const string XTextContent = ":lisXText";
        private const string YTextContent = ":lisYText";
        private const string ZTextContent = ":lisZText";
        private const string Weight = ":lisWeight";
        private const string MeterWeight = ":lisMeterWeight";
        private const string CalcWeight = ":lisCalcWeight";

    }
}
