/*
 * Translates between the add-in's enum types and the text or numeric codes used by PML and the
 * database, and registers read-only pseudo UDAs backed by C# handlers. Each converter class pairs
 * a Parse method with a ToPmlFormat method. Parse upper-cases its input invariantly and matches
 * whole spellings, including listed abbreviations, falling back to a fixed default, in most cases
 * after a debug log entry. ToPmlFormat writes one canonical spelling. PseudoAttributes checks that
 * the named attribute exists as a pseudo UDA, then wraps the handler so a DbElement becomes an
 * IElement and any exception becomes a logged default value, before handing it to
 * DbPseudoAttribute. Registration failures do not propagate; they are collected as startup
 * warnings.
 */
using System;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Elements;
using Dravarix.Core.PmlNet;
using Aveva.Core.Database;

namespace Dravarix.Core.Attributes
{
    internal static class MultilineVerticalAlignmentFunctions
    {
        /// <summary>
        /// Matching is on the whole upper-cased string, so only the listed prefixes of each keyword
        /// count: 'bbo' gives BodyBottom, but 'BBODYX' or ' BBODY' falls to the default. A null
        /// value throws from ToUpperInvariant before any case is tried.
        /// </summary>
        public static MultilineVerticalAlignment Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "BB":
                case "BBO":
                case "BBOD":
                case "BBODY":
                    return MultilineVerticalAlignment.BodyBottom;
                case "HB":
                case "HBO":
                case "HBOD":
                case "HBODY":
                    return MultilineVerticalAlignment.BodyCenter;
                case "TB":
                case "TBO":
                case "TBOD":
                case "TBODY":
                    return MultilineVerticalAlignment.BodyTop;
                case "BA":
                case "BAS":
                case "BASE":
				// A lone 'B' selects Base, not BodyBottom; the body variants always need their
				// two-letter prefix.
				case "B":
                    return MultilineVerticalAlignment.Base;
                // 'HH...' maps to Center, while the 'HB...' spellings above map to BodyCenter; the
                // second letter decides.
                case "HH":
                case "HHE":
                case "HHEI":
                case "HHEIG":
                case "HHEIGH":
                case "HHEIGHT":
                    return MultilineVerticalAlignment.Center;
                case "TEM":
                case "TEMP":
                case "TEMPL":
                case "TEMPLA":
                case "TEMPLAT":
                case "TEMPLATE":
                    return MultilineVerticalAlignment.Template;
                // Unknown text is logged at debug level and read as BodyBottom, the same value
                // ToPmlFormat writes for members it does not list.
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return MultilineVerticalAlignment.BodyBottom;
            }
        }

        /// <summary>
        /// Writes the longest spelling of each keyword, and each of these strings is accepted by
        /// Parse and maps back to the same member, so listed values round-trip.
        /// </summary>
        public static string ToPmlFormat(this MultilineVerticalAlignment value)
        {
            switch (value)
            {
                case MultilineVerticalAlignment.BodyBottom:
                    return "BBODY";
                case MultilineVerticalAlignment.BodyCenter:
                {
                    return "HBODY";
                }
                case MultilineVerticalAlignment.BodyTop:
                    return "TBODY";
                case MultilineVerticalAlignment.Base:
                    return "BASE";
                case MultilineVerticalAlignment.Center:
                    return "HHEIGHT";
                case MultilineVerticalAlignment.Template:
                    return "TEMPLATE";
                // Any member not listed above, such as an integer cast to the enum, is written as
                // BBODY.
                default:
                    return "BBODY";
            }
        }
        
    }
    public static class PositionFormatExtensions
    {
        /// <summary>
        /// Accepts ENU, XYZ and SHIP exactly, plus NUM up to NUMBERS for Numbers; anything else,
        /// e.g. 'xy', is logged and read as ENU.
        /// </summary>
        internal static PositionFormat Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "ENU":
                    return PositionFormat.ENU;
                case "XYZ":
                    return PositionFormat.XYZ;
                case "SHIP":
                    return PositionFormat.Ship;
                case "NUM":
                case "NUMB":
                case "NUMBE":
                case "NUMBER":
                case "NUMBERS":
                    return PositionFormat.Numbers;
                default:
                    DravarixLog.Debug("Unknown value for PositionFormat: " + value);
                    return PositionFormat.ENU;
            }
        }


        /// <summary>
        /// Unlike the other ToPmlFormat methods, this returns an integer index (ENU 0 through
        /// Numbers 3) rather than a keyword, so Parse cannot read its output back.
        /// </summary>
        internal static int ToPmlFormat(this PositionFormat value)
        {
            switch (value)
            {
                case PositionFormat.ENU:
                    return 0;
                case PositionFormat.XYZ:
                    return 1;
                case PositionFormat.Ship:
                    return 2;
                case PositionFormat.Numbers:
                    return 3;
                // Unlisted values fall back to 0, the same index as ENU.
                default:
                    return 0;
            }
        }

        public static string ConvertToXyz(this Dravarix.Base.Geometry.IDirection direction)
        {
            return PmlCommands.RunBatch(new[]
            {
                "!format = object Format()", "!format.enu = false",
                "!dir = object Direction('" + direction.FormatAsAddinDirection() + "')",
                "!ret = 'Direction ' + !dir.wrt( /* ).string(!format)",
                "return !ret"
            }).ToString().Replace(" WRT /*", "").Replace("AXIS ", "");
        }
    }

    /// <summary>
    /// Provides methods to easily register pseudo UDAs to PDMS / E3D.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Using this class eliminates all the boilerplate code necessary to register 
    /// an UDA with PDMS / E3D, e.g. no need to wrap our handlers with delegates.
    /// </para>
    /// <para>
    /// <b>Pros</b>:
    /// </para>
    /// <para>
    /// # We can work with our Element classes (Dravarix.Core.Elements.Element)  
    /// </para>
    /// <para>
    /// # Exceptions thrown are caught and logged  
    /// </para>
    /// <para>
    /// <b>Cons</b>  
    /// </para>
    /// <para>
    /// # Can only <i>read</i> the UDA  
    /// </para>
    /// <para>
    /// # No inter-op with old versions (since we need to register each UDA individually instead of having one handler for many UDAs); also because we no longer use attribute IDs!  
    /// </para>
    /// <para>
    /// # Not directly suited for dynamic element types  
    /// </para>
    /// <para>
    /// # Only works if pseudo attribute already exists in the database
    /// </para>
    /// </remarks>
    public static class PseudoAttributes
    {
        /// <summary>
        /// Registers a pseudo UDA that returns a string value from a function.
        /// </summary>
        /// <param name="attributeName">The name of the attribute per [1].</param>
        /// <param name="handler">The handler.</param>
        /// <remarks>
        /// <para>
        /// References: [1] The supported set of variables that represent an attribute (FINITE AND INFINITE):  
        /// http://help.aveva.com/PDMS/12-1/Plant/PdmsHlp_ENU/index.htm#rta1750320402238.htm  
        /// </para>
        /// </remarks>
        public static void Register(string attributeName, Func<IElement, string> handler)
        {
            // The whole body runs inside SafeRegister, so even the null-handler check below ends
            // up as a startup warning instead of an exception reaching the caller.
            SafeRegister(attributeName, () =>
            {
                if (handler == null) throw new ArgumentNullException("handler");

                // Throws when the name is empty, unknown, or not a pseudo UDA; SafeRegister turns
                // that into the warning.
                var dbAttribute = GetPseudoDbAttribute(attributeName);

                // At read time DbPseudoAttribute calls the wrapper with a DbElement. The wrapper
                // maps it through AvevaElementFactory.GetOrNull, and SafelyWrapAttributeHandler
                // runs the handler, returning '------' if it throws.
                DbPseudoAttribute.AddGetStringAttribute(dbAttribute,
                    new DbPseudoAttribute.GetStringDelegate(CreatePdmsWrapperFor<string>(element => SafelyWrapAttributeHandler(attributeName, handler, element, "------"))));

                // For SCTN and GENSEC elements a setter with an empty body is also registered, so
                // writes to this attribute on those two types are accepted and discarded. No other
                // element type gets a setter here.
                foreach (var elementType in new[] { Aveva.Core.Database.DbElementTypeInstance.SCTN, Aveva.Core.Database.DbElementTypeInstance.GENSEC })
                {
                    DbPseudoAttribute.AddSetStringAttribute(dbAttribute, elementType,
                        new DbPseudoAttribute.SetStringDelegate((a, b, c) => { }));
                }
            });
        }

        /// <summary>
        /// Registers a pseudo UDA that returns a double value from a function.
        /// </summary>
        /// <param name="attributeName">The name of the attribute per [1].</param>
        /// <param name="handler">The handler.</param>
        /// <remarks>
        /// <para>
        /// References: [1] The supported set of variables that represent an attribute (FINITE AND INFINITE):  
        /// http://help.aveva.com/PDMS/12-1/Plant/PdmsHlp_ENU/index.htm#rta1750320402238.htm  
        /// </para>
        /// </remarks>
        public static void Register(string attributeName, Func<IElement, double> handler)
        {
            // Same sequence as the string overload, but no setter is registered, and 0 is the
            // value reported when the handler throws.
            SafeRegister(attributeName, () =>
            {
                if (handler == null) throw new ArgumentNullException("handler");

                var dbAttribute = GetPseudoDbAttribute(attributeName);

                DbPseudoAttribute.AddGetDoubleAttribute(dbAttribute,
                    new DbPseudoAttribute.GetDoubleDelegate(CreatePdmsWrapperFor<double>(element => SafelyWrapAttributeHandler(attributeName, handler, element, 0))));
            });
        }

        /// <summary>
        /// Registers a pseudo UDA that returns a reference to another element from a function.
        /// </summary>
        /// <typeparam name="TReturnElement">The type of the element we'll return.</typeparam>
        /// <param name="attributeName">The name of the attribute per [1].</param>
        /// <param name="handler">The handler.</param>
        /// <remarks>
        /// <para>
        /// <b>References</b>  
        /// </para>
        /// <para>
        /// [1] The supported set of variables that represent an attribute (FINITE AND INFINITE):  
        /// http://help.aveva.com/PDMS/12-1/Plant/PdmsHlp_ENU/index.htm#rta1750320402238.htm  
        /// </para>
        /// </remarks>
        public static void Register<TReturnElement>(string attributeName, Func<IElement, TReturnElement> handler) where TReturnElement : class, IElement
        {
            // Reference variant. The handler's result is turned back into a DbElement by
            // CreateDbElementPdmsWrapperFor, and a throwing handler yields null, which that
            // wrapper replaces with its fallback element.
            SafeRegister(attributeName, () =>
            {
                if (handler == null) throw new ArgumentNullException("handler");

                var dbAttribute = GetPseudoDbAttribute(attributeName);

                DbPseudoAttribute.AddGetRefAttribute(dbAttribute,
                 new DbPseudoAttribute.GetRefDelegate(CreateDbElementPdmsWrapperFor<TReturnElement>(element => SafelyWrapAttributeHandler(attributeName, handler, element, null))));

            });
        }

        /// <summary>
        /// Runs one registration step and catches any exception, recording a startup warning that
        /// names the attribute. The exception itself is not logged, so the warning text is its only
        /// trace.
        /// </summary>
        private static void SafeRegister(string attributeName, Action body)
        {
            try
            {
                body();
            }
            catch (Exception)
            {
                Dravarix.Base.Utils.App.StartupWarnings.Add("Failed to register pseudo UDA " + attributeName + ". Did you install the databases correctly?");
            }
        }

        /// <summary>
        /// The checks run in order and each failure has its own exception type. An empty name gives
        /// ArgumentNullException, an unknown name gives ArgumentException, and an attribute that is
        /// not both pseudo and a UDA gives InvalidOperationException.
        /// </summary>
        private static DbAttribute GetPseudoDbAttribute(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            var dbAttribute = DbAttribute.GetDbAttribute(name);
            if (dbAttribute == null)
            {
                throw new ArgumentException("Attribute »" + name + "« does not exist.", "name");
            }
            if (!dbAttribute.IsPseudo || !dbAttribute.IsUDA)
            {
                throw new InvalidOperationException("Can only register handlers for pseudo UDAs.");
            }
            return dbAttribute;
        }

        /// <summary>
        /// Shared by all three overloads. An exception from the handler is logged at error level
        /// with the element, the attribute name and the full exception text, and the supplied
        /// default is returned, so the database read never sees the exception.
        /// </summary>
        private static TResult SafelyWrapAttributeHandler<TResult>(string attributeName, Func<IElement, TResult> handler, IElement element, TResult defaultValue)
        {
            try
            {
                return handler(element);
            }
            catch (Exception ex)
            {
                DravarixLog.Error($"Failed to calculate value of {element}.{attributeName}: {ex}");
                return defaultValue;
            }
        }

        /// <summary>
        /// Adapts an IElement handler to the three-argument delegate shape DbPseudoAttribute
        /// expects. The attribute and qualifier arguments are ignored, and the DbElement goes
        /// through AvevaElementFactory.GetOrNull before the handler sees it.
        /// </summary>
        private static Func<DbElement, DbAttribute, DbQualifier, TResult> CreatePdmsWrapperFor<TResult>(Func<IElement, TResult> handler)
        {
            return (element, attribute, qualifier) => handler(AvevaElementFactory.GetOrNull(element));
        }

        private static Func<DbElement, DbAttribute, DbQualifier, DbElement> CreateDbElementPdmsWrapperFor<TResult>(Func<IElement, TResult> handler)
        {
            return (element, attribute, qualifier) =>
            {
                var result = handler(AvevaElementFactory.GetOrNull(element));
                // The cast goes through object because TResult is an open generic type. Only a
                // result that is an Element contributes its DbElement; null, or any other IElement
                // implementation, falls back to DbElement.GetElement().
                return ((object)result as Element)?.DbElement ?? DbElement.GetElement();
            };
        }
    }

    internal static class RotationCodeFunctions
    {
        /// <summary>
        /// Accepts each direction word, its abbreviations and a one-letter form, e.g. 'r' gives
        /// Right. Unknown text is logged and read as Up.
        /// </summary>
        public static RotationCode Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "LE":
                case "LEF":
                case "LEFT":
                case "L":
                    return RotationCode.Left;
                case "UP":
                case "U":
                    return RotationCode.Up;
                case "RI":
                case "RIG":
                case "RIGH":
                case "RIGHT":
                case "R":
                    return RotationCode.Right;
                case "DO":
                case "DOW":
                case "DOWN":
                case "D":
                    return RotationCode.Down;
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return RotationCode.Up;
            }
        }

        /// <summary>
        /// Up is written by the default branch, so any unlisted value also comes out as 'UP'. All
        /// four words written here parse back to their own member.
        /// </summary>
        public static string ToPmlFormat(this RotationCode value)
        {
            switch (value)
            {
                case RotationCode.Left:
                    return "LEFT";
                case RotationCode.Down:
                    return "DOWN";
                case RotationCode.Right:
                    return "RIGHT";
                default:
                    return "UP";
            }
        }       
    }

    internal static class ShapeAnchorFunctions
    {
        /// <summary>
        /// Several anchors accept both a short form built from an initial (BL, TSIDE, RS) and a
        /// spelled-out form (BOTTOMLEFT, RIGHTSIDE). Unknown text is logged and read as Center.
        /// </summary>
        public static ShapeAnchor Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "APEX":
                    return ShapeAnchor.TriangleApex;
                case "BASE":
                case "BAS":
                    return ShapeAnchor.TriangleBase;
                case "BLEF":
                case "BLE":
                case "BL":
                case "BLEFT":
                case "BOTTOML":
                case "BOTTOMLE":
                case "BOTTOMLEF":
                case "BOTTOMLEFT":
                    return ShapeAnchor.BottomLeft;
                case "BRIG":
                case "BRI":
                case "BR":
                case "BRIGH":
                case "BOTTOMR":
                case "BOTTOMRI":
                case "BOTTOMRIG":
                case "BOTTOMRIGH":
                case "BRIGHT":
                case "BOTTOMRIGHT":
                    return ShapeAnchor.BottomRight;
                case "BSID":
                case "BSI":
                case "BS":
                case "BSIDE":
                case "BOTTOMS":
                case "BOTTOMSI":
                case "BOTTOMSID":
                case "BOTTOMSIDE":
                    return ShapeAnchor.BottomCenter;
                case "FOCU":
                case "FOC":
                case "FOCUS":
                    return ShapeAnchor.EllipseFocus;
                case "LSID":
                case "LSI":
                case "LS":
                case "LSIDE":
                case "LEFTS":
                case "LEFTSID":
                case "LEFTSIDE":
                case "LEFTSI":
                    return ShapeAnchor.CenterLeft;
                // Both CENTER and CENTRE, and their shorter prefixes from CEN, select Center.
                case "CENT":
                case "CEN":
                case "CENTE":
                case "CENTR":
                case "CENTER":
                case "CENTRE":
                    return ShapeAnchor.Center;
                case "CIRC":
                case "CIRCU":
                case "CIRCUMF":
                case "CIRCUMFE":
                case "CIRCUMFER":
                case "CIRCUMFERE":
                case "CIRCUM":
                case "CIRCUMFEREN":
                case "CIRCUMFERENC":
                case "CIRCUMFERENCE":
                    return ShapeAnchor.Circumreference;
                case "RSID":
                case "RSI":
                case "RS":
                case "RSIDE":
                case "RIGHTSI":
                case "RIGHTSID":
                case "RIGHTSIDE":
                case "RIGHTS":
                    return ShapeAnchor.CenterRight;
                case "TLEF":
                case "TOPL":
                case "TLE":
                case "TL":
                case "TLEFT":
                case "TOPLE":
                case "TOPLEFT":
                case "TOPLEF":
                    return ShapeAnchor.TopLeft;
                case "TRIG":
                case "TOPR":
                case "TRI":
                case "TR":
                case "TRIGH":
                case "TOPRI":
                case "TOPRIGH":
                case "TOPRIGHT":
                case "TRIGHT":
                case "TOPRIG":
                    return ShapeAnchor.TopRight;
                case "TSID":
                case "TSI":
                case "TS":
                case "TSIDE":
                    return ShapeAnchor.TopCenter;
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return ShapeAnchor.Center;
            }
        }

        
        /// <summary>
        /// Writes mixed-case keywords, unlike the upper-case output of the other converters in this
        /// file.
        /// </summary>
        public static string ToPmlFormat(this ShapeAnchor value)
        {
            switch (value)
            {
                case ShapeAnchor.Center:
                    return "Centre";
                case ShapeAnchor.CenterLeft:
                    return "Leftside";
                case ShapeAnchor.CenterRight:
                    return "Rightside";
                case ShapeAnchor.BottomLeft:
                    return "BottomLeft";
                case ShapeAnchor.BottomCenter:
					return "Bottomside";
                case ShapeAnchor.BottomRight:
                    return "BottomRight";
                case ShapeAnchor.TopLeft:
                    return "TopLeft";
                case ShapeAnchor.TopCenter:
                    return "Topside";
                case ShapeAnchor.TopRight:
                    return "TopRight";
                case ShapeAnchor.Circumreference:
                    return "Circumreference";
                case ShapeAnchor.EllipseFocus:
                    return "Focus";
                case ShapeAnchor.TriangleApex:
                    return "Apex";
                case ShapeAnchor.TriangleBase:
                    return "Base";
                // An unlisted value is logged and written as an empty string rather than a default
                // keyword.
                default:
                    DravarixLog.Debug($"unrecognized value {value}");
                    return "";
            }
        }
    }

    internal static class SurfaceJustificationExtensions
    {
        /// <summary>
        /// Only the exact four-letter codes are recognised, with no longer spellings. For example,
        /// 'ucen' gives UpwardsAtCenter, but 'CENTRE' does not match. Unmatched text returns Bottom
        /// without a log entry.
        /// </summary>
        public static SurfaceJustification Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "TOP":
                    return SurfaceJustification.Top;
                case "UTOP":
                    return SurfaceJustification.UpwardsAtTop;
                case "DTOP":
                    return SurfaceJustification.DownwardsAtTop;
                case "CENT":
                    return SurfaceJustification.Center;
                case "UCEN":
                    return SurfaceJustification.UpwardsAtCenter;
                case "DCEN":
                    return SurfaceJustification.DownwardsAtCenter;
                case "BOTT":
                    return SurfaceJustification.Bottom;
                case "UBOT":
                    return SurfaceJustification.UpwardsAtBottom;
                case "DBOT":
                    return SurfaceJustification.DownwardsAtBottom;
                default:
                    return SurfaceJustification.Bottom;
            }
        }

        /// <summary>
        /// Writes the same four-letter codes Parse reads, so every listed member round-trips.
        /// </summary>
        public static string ToPmlFormat(this SurfaceJustification value)
        {
            switch (value)
            {
                case SurfaceJustification.Top:
                    return "TOP";
                case SurfaceJustification.UpwardsAtTop:
                    return "UTOP";
                case SurfaceJustification.DownwardsAtTop:
                    return "DTOP";
                case SurfaceJustification.Center:
                    return "CENT";
                case SurfaceJustification.UpwardsAtCenter:
                    return "UCEN";
                case SurfaceJustification.DownwardsAtCenter:
                    return "DCEN";
                case SurfaceJustification.Bottom:
                    return "BOTT";
                case SurfaceJustification.UpwardsAtBottom:
                    return "UBOT";
                case SurfaceJustification.DownwardsAtBottom:
                    return "DBOT";
                // The only converter in this file that throws for an unlisted value instead of
                // writing a default.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value,
                        "Unsupported Surface Justification: " + value);
            }
        }
    }

    internal static class SystemFontCharacterSetFunctions
    {
        /// <summary>
        /// Accepts the character set name (with a space or a hyphen for the numbered Latin sets) or
        /// its 'IR' registration label. Unknown text is logged and read as Latin1.
        /// </summary>
        public static SystemFontCharacterSet Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "IR 885901":
                case "LATIN 1":
                case "LATIN-1":
                    return SystemFontCharacterSet.Latin1;
                case "IR 885902":
                case "LATIN 2":
                case "LATIN-2":
                    return SystemFontCharacterSet.Latin2;
                case "IR 885905":
                case "LATIN CYRILLIC":
                    return SystemFontCharacterSet.LatinCyrillic;
                case "IR 4":
                case "UK":
                    return SystemFontCharacterSet.UK;
                case "IR 6":
                case "US":
                    return SystemFontCharacterSet.US;
                case "IR 18":
                case "GREEK":
                    return SystemFontCharacterSet.Greek;
                case "IR 37":
                case "CYRILLIC":
                    return SystemFontCharacterSet.Cyrillic;
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return SystemFontCharacterSet.Latin1;
            }
        }

        /// <summary>
        /// Latin1 is written by the default branch as 'LATIN 1'; every string written here parses
        /// back to the same member.
        /// </summary>
        public static string ToPmlFormat(this SystemFontCharacterSet value)
        {
            switch (value)
            {
                case SystemFontCharacterSet.Latin2:
                    return "LATIN 2";
                case SystemFontCharacterSet.LatinCyrillic:
                    return "LATIN CYRILLIC";
                case SystemFontCharacterSet.UK:
                    return "UK";
                case SystemFontCharacterSet.US:
                    return "US";
                case SystemFontCharacterSet.Greek:
                    return "GREEK";
                case SystemFontCharacterSet.Cyrillic:
                    return "CYRILLIC";
                default:
                    return "LATIN 1";
            }
        }
    }

    internal static class SystemFontCharacterStyleFunctions
    {
        /// <summary>
        /// Each style can be given as 'STYLE n', numbered 1 to 7 in the order Line, Block, Serif,
        /// Italic, Script, TypeWriter, UniformWidthLine, or by its name and listed abbreviations.
        /// Unknown text is logged and read as Line.
        /// </summary>
        public static SystemFontCharacterStyle Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "STYLE 1":
                case "LI":
                case "LIN":
                case "LINE":
                    return SystemFontCharacterStyle.Line;
                case "STYLE 2":
                case "BL":
                case "BLO":
                case "BLOC":
                case "BLOCK":
                    return SystemFontCharacterStyle.Block;
                case "STYLE 3":
                case "SE":
                case "SER":
                case "SERI":
                case "SERIF":
                    return SystemFontCharacterStyle.Serif;
                case "STYLE 4":
                case "IT":
                case "ITA":
                case "ITAL":
                case "ITALI":
                case "ITALIC":
                    return SystemFontCharacterStyle.Italic;
                case "STYLE 5":
                case "SC":
                case "SCR":
                case "SCRI":
                case "SCRIP":
                case "SCRIPT":
                    return SystemFontCharacterStyle.Script;
                case "STYLE 6":
                case "TYPEWRI":
                case "TY":
                case "TYP":
                case "TYPE":
                case "TYPEW":
                case "TYPEWR":
                case "TYPEWRIT":
                case "TYPEWRITE":
                case "TYPEWRITER":
                    return SystemFontCharacterStyle.TypeWriter;
                case "STYLE 7":
                case "UWLI":
                case "UWLIN":
                case "UWLINE":
                    return SystemFontCharacterStyle.UniformWidthLine;
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return SystemFontCharacterStyle.Line;
            }
        }

        /// <summary>
        /// Line is written by the default branch; the other six names are the longest spellings
        /// Parse accepts, so they round-trip.
        /// </summary>
        public static string ToPmlFormat(this SystemFontCharacterStyle value)
        {
            switch (value)
            {
                case SystemFontCharacterStyle.Block:
                    return "BLOCK";
                case SystemFontCharacterStyle.Serif:
                    return "SERIF";
                case SystemFontCharacterStyle.Italic:
                    return "ITALIC";
                case SystemFontCharacterStyle.Script:
                    return "SCRIPT";
                case SystemFontCharacterStyle.TypeWriter:
                    return "TYPEWRITER";
                case SystemFontCharacterStyle.UniformWidthLine:
                    return "UWLINE";
                default:
                    return "LINE";
            }
        }
    }

    public static class TextJustificationFunctions
    {
        /// <summary>
        /// Accepts both CENTER and CENTRE and the single letters L, C and R. Unknown text is logged
        /// and read as Left.
        /// </summary>
        public static TextJustification Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "LE":
                case "LEF":
                case "LEFT":
                case "L":
                    return TextJustification.Left;
                case "CE":
                case "CEN":
                case "CENT":
                case "CENTE":
                case "CENTR":
                case "CENTER":
                case "CENTRE":
                case "C":
                    return TextJustification.Center;
                case "RI":
                case "RIG":
                case "RIGH":
                case "RIGHT":
                case "R":
                    return TextJustification.Right;
                case "TEM":
                case "TEMP":
                case "TEMPL":
                case "TEMPLA":
                case "TEMPLAT":
                case "TEMPLATE":
                    return TextJustification.Template;
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return TextJustification.Left;
            }
        }

        /// <summary>
        /// Center is written with the CENTRE spelling; Left and any unlisted value both come out as
        /// 'LEFT'.
        /// </summary>
        internal static string ToPmlFormat(this TextJustification value)
        {
            switch (value)
            {
                case TextJustification.Right:
                    return "RIGHT";
                case TextJustification.Center:
                {
                    return "CENTRE";
                }
                case TextJustification.Template:
                    return "TEMPLATE";
                default:
                    return "LEFT";
            }
        }
    }
    
    public static class VerticalAlignmentFunctions
    {
        /// <summary>
        /// Center is matched only by CEN and longer prefixes of CENTRE. 'CENTER' is not listed but,
        /// like any unknown text, is logged and read as Center anyway.
        /// </summary>
        public static VerticalAlignment Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "BOT":
                case "BOTT":
                case "BOTTO":
                case "BOTTOM":
                    return VerticalAlignment.Bottom;
                case "CEN":
                case "CENT":
                case "CENTR":
                case "CENTRE":
                    return VerticalAlignment.Center;
                case "TOP":
                    return VerticalAlignment.Top;
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return VerticalAlignment.Center;
            }
        }

        /// <summary>
        /// CENTRE is written both for Center and for any unlisted value.
        /// </summary>
        internal static string ToPmlFormat(this VerticalAlignment value)
        {
            switch (value)
            {
                case VerticalAlignment.Center:
                    return "CENTRE";
                case VerticalAlignment.Bottom:
                    return "BOTTOM";
                case VerticalAlignment.Top:
                    return "TOP";
                default:
                    return "CENTRE";
            }
        }
    }

    internal static class ViewTypeFunctions
    {
        /// <summary>
        /// WIRE..., MWIR... and WIREHL... share letters but are matched as whole strings, so
        /// 'WIREHL' gives WirelineWithoutHiddenLines while 'WIREL' gives Wireline. The three
        /// hidden-line modes also accept a two-word form ending in ' HLINE', and LOCAL has no
        /// shorter form.
        /// </summary>
        public static ViewType Parse(string value)
        {
            switch (value.ToUpperInvariant())
            {
                case "WIRE":
                case "WIREL":
                case "WIRELI":
                case "WIRELIN":
                case "WIRELINE":
                    return ViewType.Wireline;
                case "MWIR":
                case "MWIRE":
                case "MWIREL":
                case "MWIRELI":
                case "MWIRELIN":
                case "MWIRELINE":
                    return ViewType.ModelledWireline;
                case "WIREHL":
                case "WIREHLI":
                case "WIREHLIN":
                case "WIREHLINE":
                    return ViewType.WirelineWithoutHiddenLines;
                case "LOCAL":
                case "LOCAL HLINE":
                    return ViewType.LocalHiddenLinesRemoved;
                case "GLOB":
                case "GLOBA":
                case "GLOBAL":
                case "GLOBAL HLINE":
                    return ViewType.GlobalHiddenLinesRemoved;
                case "UNIV":
                case "UNIVE":
                case "UNIVER":
                case "UNIVERS":
                case "UNIVERSA":
                case "UNIVERSAL":
                case "UNIVERSAL HLINE":
                    return ViewType.UniversalHiddenLinesRemoved;
                default:
                    DravarixLog.Debug("unrecognized value " + value);
                    return ViewType.Wireline;
            }
        }

        /// <summary>
        /// Writes the single-word form for the hidden-line modes; Wireline and unlisted values come
        /// out as 'WIRELINE'.
        /// </summary>
        public static string ToPmlFormat(this ViewType value)
        {
            switch (value)
            {
                case ViewType.ModelledWireline:
                    return "MWIRELINE";
                case ViewType.WirelineWithoutHiddenLines:
                    return "WIREHLINE";
                case ViewType.LocalHiddenLinesRemoved:
                    return "LOCAL";
                case ViewType.GlobalHiddenLinesRemoved:
                    return "GLOBAL";
                case ViewType.UniversalHiddenLinesRemoved:
                    return "UNIVERSAL";
                default:
                    return "WIRELINE";
            }
        }
    }
}
