/*
 * Holds the settings that drive a material take-off report and the pieces that turn those settings
 * into output. ReportConfig keeps the language, units, file name and selected elements, and offers
 * virtual hooks for subclasses to supply data and tables. Localized labels come from a shared
 * Resource that ResourceProvider fills at type load, with a placeholder for anything missing.
 * ReportConfiguration hands out configs through a replaceable factory, PmlMto packs a config's
 * data into nested Hashtables, and TableWriterExecutor drives an IWriter through a table in a
 * fixed order of calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Data.Description;
using Dravarix.Base.Catalog.Data.Description.Common;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Listing;
using Dravarix.Base.Catalog.Listing.Description;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.Extensions;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Listing.Description;
using Dravarix.Core.Listing.Tabulation;
using Dravarix.Core.Listing.Writing;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Listing {

    /// <summary>
    /// Helpers that work on any IReportConfig, not only ReportConfig, so they only use members
    /// exposed by the interface.
    /// </summary>
    public static class ReportConfigExtensions {

        /// <summary>
        /// Copy-like since the reference is given implicitly by the call context.
        /// </summary>
        public static void ReplaceWith(this IReportConfig config, IReportConfig other) {
            // Only these five settings are copied; elements, file name, weight mode, variant,
            // steel linking and user item numbers of the target keep their current values.
            config.Language = other.Language;
            config.LengthFormat = other.LengthFormat;
            config.MassFormat = other.MassFormat;
            config.EnumerationMode = other.EnumerationMode;
            config.PartslistLabelMode = other.PartslistLabelMode;
        }

        /// <summary>
        /// Length and mass are always set together here; any value other than Metric or Imperial
        /// throws ArgumentOutOfRangeException before either setting is changed.
        /// </summary>
        public static void ApplyUnitSystem(this IReportConfig config, UnitSystem unitSystem) {
            switch (unitSystem) {
                case UnitSystem.Metric:
                    config.LengthFormat = LengthUnit.Millimeter;
                    config.MassFormat = MassUnit.Kilogram;
                    break;
                case UnitSystem.Imperial:
                    config.LengthFormat = LengthUnit.Inch;
                    config.MassFormat = MassUnit.Pound;
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(unitSystem), unitSystem, null);
            }
        }

        public static UnitSystem GetUnitSystem(this IReportConfig config) {
            // Only the length format is checked, so mass is ignored: inch length with kilogram
            // mass reports Imperial, while millimeter length with pound mass reports Metric.
            return config.LengthFormat == LengthUnit.Inch ? UnitSystem.Imperial : UnitSystem.Metric;
        }

    }

    /// <summary>
    /// Base configuration whose virtual members (GetMainElementOrNull, GetDatas, GetTableForScreen,
    /// GetTablesForFile, Reconstitute) are hooks for subclasses; on its own it supplies no data and
    /// a single totalized table.
    /// </summary>
    public class ReportConfig: IReportConfig {

        /// <summary>
        /// Length and mass defaults are taken from the PML converter independently, so a new config
        /// can start with millimeters and pounds. Project code, name and description are read once
        /// here and cannot be changed later, and the default PreReportCheck accepts any element
        /// set.
        /// </summary>
        protected internal ReportConfig() {
            Elements = new List<IAddinElement>();
            Resource = ResourceProvider.BaseResource;
            Language = DescriptionSettings.DefaultLanguageOrEn;
            LengthFormat = Converter.PmlConverter.DefaultDistanceFormatIsMetric
                ? LengthUnit.Millimeter
                : LengthUnit.Inch;
            MassFormat = Converter.PmlConverter.DefaultMassFormatIsMetric
                ? MassUnit.Kilogram
                : MassUnit.Pound;
            LinkSteelAndPipework = true;
            AddUserItemNumbers = false;
            WeightMode = WeightMode.Installation;
            Variant = ItemDataVariantType.Default;
            ProjectCode = AddinConfiguration.Project.Code;
            ProjectName = AddinConfiguration.Project.Name;
            ProjectDescription = AddinConfiguration.Project.Description;
            PreReportCheck = _ => true;
            EnumerationMode = EnumerationMode.Split;
            PartslistLabelMode = PartslistLabelMode.AllWithQty;
        }

        /// <summary>
        /// The list is only swapped out by Reconstitute; everywhere else it is changed in place, by
        /// AddElements, RemoveElements and PmlMto.GetMto.
        /// </summary>
        public IList<IAddinElement> Elements { get; private set; }


        /// <summary>
        /// Assigning this property directly does not go through IsValidFileName; SetFileName is the
        /// path that validates and stores null for a rejected name.
        /// </summary>
        public string FileNameOrNull { get; set; }


        public DravarixLanguage Language { get; set; }


        public LengthUnit LengthFormat { get; set; }


        public MassUnit MassFormat { get; set; }


        public bool LinkSteelAndPipework { get; set; }


        public bool AddUserItemNumbers { get; set; }


        public WeightMode WeightMode { get; set; }


        public ItemDataVariantType Variant { get; set; }


        public string ProjectCode { get; }


        public string ProjectName { get; }


        public string ProjectDescription { get; }


        /// <summary>
        /// The setter is protected, so only subclasses can swap in a different check.
        /// </summary>
        public Func<IEnumerable<IAddinElement>, bool> PreReportCheck { get; protected set; }


        public EnumerationMode EnumerationMode { get; set; }


        public PartslistLabelMode PartslistLabelMode { get; set; }


        /// <summary>
        /// Points at the shared ResourceProvider.BaseResource, so every ReportConfig reads the same
        /// label tables and sees any extension made to them.
        /// </summary>
        private Resource Resource { get; }

        public virtual void Reconstitute() {
            // Drops elements that are no longer usable and tolerates a null list by starting from
            // an empty one; the null-conditional after Where has no effect because Where never
            // returns null.
            Elements = Elements?.Where(e => e.IsUsable())?.ToList() ?? new List<IAddinElement>();
            // A missing or rejected name falls back to mto.xlsx in the material output directory;
            // if that combined path is itself rejected, SetFileName leaves the name null.
            if (!IsValidFileName(FileNameOrNull)) {
                SetFileName(
                    Path.Combine(
                        PmlEnvironment.GetAvevaOutputDirectoryForMaterial(),
                        "mto.xlsx"
                    )
                );
            }
        }

        /// <summary>
        /// A name counts as valid when it is non-empty and constructing a FileInfo from it does not
        /// throw; the file does not have to exist, and nothing is created or opened.
        /// </summary>
        private bool IsValidFileName(string candidate) {
            if (string.IsNullOrEmpty(candidate)) {
                return false;
            }
            try {
                new FileInfo(candidate);
                return true;
            } catch {
                return false;
            }
        }


        public void SetFileName(string candidate) {
            // The candidate is checked after environment variables are expanded and surrounding
            // whitespace is trimmed, for example "%TEMP%\mto.xlsx " is checked as the expanded
            // path without the trailing space.
            var resolvedName =
                Environment
                    .ExpandEnvironmentVariables(candidate)
                    .Trim();
            if (!IsValidFileName(resolvedName)) {
                // A rejected candidate clears any previously stored name rather than keeping it.
                FileNameOrNull = null;
                return;
            }
            // The stored value is the candidate as passed in, not the expanded and trimmed form
            // that was checked.
            FileNameOrNull = candidate;
        }


        /// <summary>
        /// Each input element is mapped through GetMainElementOrNull, which may yield zero, one or
        /// several elements; a mapped element already in the list, by Contains, is skipped, so the
        /// list keeps first-seen order without duplicates.
        /// </summary>
        public void AddElements(IEnumerable<IAddinElement> elements) {
            foreach (var element in elements) {
                foreach (
                    var mainElement in this.GetMainElementOrNull(element)
                ) {
                    if (!Elements.Contains(mainElement)) {
                        Elements.Add(mainElement);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first matching entry for each element and ignores ones that are not present;
        /// elements are not mapped through GetMainElementOrNull here, so callers must pass the
        /// element that was actually stored.
        /// </summary>
        public void RemoveElements(IEnumerable<IAddinElement> elements) {
            foreach (var element in elements) {
                Elements.Remove(element);
            }
        }

        protected virtual IEnumerable<IAddinElement> GetMainElementOrNull(
            IAddinElement element
        ) {
            // The base mapping yields the element unchanged, so without an override AddElements
            // just adds the given elements.
            yield return element;
        }

        /// <summary>
        /// The base returns an empty array, so PmlMto.GetMto on a plain ReportConfig produces an
        /// empty Hashtable.
        /// </summary>
        public virtual ICollection<IData> GetDatas() {
            return new IData[0];
        }


        public virtual Table GetTableForScreen() {
            // The screen and the file both use the same shared static TotalizedTable instance, so
            // changes to it show in both.
            return DefaultTables.TotalizedTable;
        }


        public virtual IEnumerable<Table> GetTablesForFile() {
            yield return DefaultTables.TotalizedTable;
        }

        /// <summary>
        /// Looks up the key in the current Language; a None language yields an empty string and a
        /// missing key yields a bracketed placeholder, as traced in Resource.Get.
        /// </summary>
        public string GetResource(string key) {
            return Resource.Get(Language, key);
        }

    }

    /// <summary>
    /// Shared table definitions built once when the type is first used; the properties are get-only
    /// but the tables themselves, including Columns, can still be changed by callers.
    /// </summary>
    public static class DefaultTables {

        public static Table TotalizedTable { get; }

        public static Table PipelistTable { get; }

        static DefaultTables() {
            // The totalized table does not group the data and builds its subtables with
            // SubtableCreator.GetTotalized; its name keys are resolved later through the report's
            // resources.
            TotalizedTable = new Table(
                longNameKey: "TABLE TOTALIZED LONGNAME",
                shortNameKey: "TABLE TOTALIZED SHORTNAME",
                filterFilterGroupAndSortForSubtablesFunction: DataSplitter.NoGroup,
                createAndOrderSubtableFunction: SubtableCreator.GetTotalized
            );

            // Same shape as the totalized table, but subtables come from SubtableCreator.GetPipes,
            // passed through a lambda with the same three arguments.
            PipelistTable = new Table(
                longNameKey: "TABLE PIPELIST LONGNAME",
                shortNameKey: "TABLE PIPELIST SHORTNAME",
                filterFilterGroupAndSortForSubtablesFunction: DataSplitter.NoGroup,
                createAndOrderSubtableFunction: (table, datas, config) => SubtableCreator.GetPipes(table, datas, config)
            );
            // Columns are assigned after construction; the pipe list shows a single pipe column.
            PipelistTable.Columns = new[] {
                ColumnProvider.Pipe
            };

            // Column order here is the order in which the totalized table lists its columns, from
            // support through single weight.
            TotalizedTable.Columns = new[] {
                ColumnProvider.Support,
                ColumnProvider.ItemNumber,
                ColumnProvider.Quantity,
                ColumnProvider.Description,
                ColumnProvider.CutLengthSingle,
                ColumnProvider.WeightSingle
            };
        }

    }


    /// <summary>
    /// Holds the process-wide label tables; BaseResource is a public mutable field, so replacing or
    /// extending it affects every ReportConfig created afterwards, because each one captures it in
    /// its constructor.
    /// </summary>
    public static class ResourceProvider {

        public static Resource BaseResource;

        static ResourceProvider() {
            // The Resource constructor first gives each language an empty table; English and
            // German are then replaced with filled tables, and Dutch receives its own copy of the
            // English entries, so later edits to the English table do not carry over to Dutch.
            BaseResource = new Resource();

            // English:
            BaseResource.Dictionarys[DravarixLanguage.English] =
                new Dictionary<string, string> {
                    ["PROJECT CODE"] = "Project Code",
                    ["PROJECT DESCRIPTION"] = "Project Description",
                    ["PROJECT ID"] = "Project Id",
                    ["PROJECT MESSAGE"] = "Project Message",
                    ["PROJECT NAME"] = "Project Name",
                    ["PROJECT NUMBER"] = "Project Number",
                    ["TABLE TOTALIZED LONGNAME"] = "Part List - Total Quantities",
                    ["TABLE PER SUPPORT LONGNAME"] = "Part List - Per Support Structure",
                    ["TABLE PER ATTACHMENT LONGNAME"] = "Part List - Per Pipe Support",
                    ["TABLE CUTLIST LONGNAME"] = "Part List - Cut Lengths",
                    ["TABLE TOTAL CUTLIST LONGNAME"] = "Part List - Total Cut Lengths",
                    ["TABLE SUPPORT LONGNAME"] = "Support List",
                    ["TABLE PIPE REPORT LONGNAME"] = "Pipe Report",
                    ["TABLE PARTSLIST LONGNAME"] = "Parts List",
                    ["TABLE PIPELIST LONGNAME"] = "Pipe List",
                    ["TABLE TOTALIZED PER DRAWING LONGNAME"] = "Part List - Total Quantities in Drawings",
                    ["TABLE PER DRAWING LONGNAME"] = "Part List - Per Drawing",
                    ["TABLE DRAWINGS LONGNAME"] = "Drawings List",
                    ["TABLE ELEMENTS LONGNAME"] = "Design Elements List",
                    ["TABLE TOTALIZED SHORTNAME"] = "Total Qty",
                    ["TABLE PER SUPPORT SHORTNAME"] = "Per Support Structure",
                    ["TABLE PER ATTACHMENT SHORTNAME"] = "Per Pipe Support",
                    ["TABLE CUTLIST SHORTNAME"] = "Cut List",
                    ["TABLE TOTAL CUTLIST SHORTNAME"] = "Total Cut Lengths",
                    ["TABLE SUPPORT SHORTNAME"] = "Support List",
                    ["TABLE PIPE REPORT SHORTNAME"] = "Pipe Report",
                    ["TABLE PARTSLIST SHORTNAME"] = "Parts List",
                    ["TABLE PIPELIST SHORTNAME"] = "Pipe List",
                    ["TABLE TOTALIZED PER DRAWING SHORTNAME"] = "Totalized",
                    ["TABLE PER DRAWING SHORTNAME"] = "Per Drawing",
                    ["TABLE DRAWINGS SHORTNAME"] = "Drawings",
                    ["TABLE ELEMENTS SHORTNAME"] = "Elements List",
                    ["COLUMN ENUMERATOR"] = "#",
                    ["COLUMN ITEM NUMBER"] = "Item Number",
                    ["COLUMN CUSTOMER ITEM NUMBER"] = "Customer Item Nr.",
                    ["COLUMN QUANTITY"] = "Qty",
                    ["COLUMN DESCRIPTION"] = "Description",
                    ["COLUMN CUT LENGTH SINGLE"] = "Cut Length",
                    ["COLUMN CUT LENGTH TOTAL"] = "Total Cut Length",
                    ["COLUMN WEIGHT SINGLE"] = "Weight",
                    ["COLUMN WEIGHT TOTAL"] = "Total Weight",
                    ["COLUMN CUT LENGTH SINGLE [MM]"] = "Cut Length [mm]",
                    ["COLUMN CUT LENGTH TOTAL [MM]"] = "Total Cut Length [mm]",
                    ["COLUMN WEIGHT SINGLE [KG]"] = "Weight [kg]",
                    ["COLUMN WEIGHT TOTAL [KG]"] = "Total Weight [kg]",
                    ["COLUMN CUT LENGTH SINGLE [IN]"] = "Cut Length [in]",
                    ["COLUMN CUT LENGTH TOTAL [IN]"] = "Total Cut Length [in]",
                    ["COLUMN WEIGHT SINGLE [LBS]"] = "Weight [lbs]",
                    ["COLUMN WEIGHT TOTAL [LBS]"] = "Total Weight [lbs]",
                    ["COLUMN ENUMERATOR (short)"] = "Pos",
                    ["COLUMN ITEM NUMBER (short)"] = "Item Nr.",
                    ["COLUMN CUSTOMER ITEM NUMBER (short)"] = "Customer Item Nr.",
                    ["COLUMN QUANTITY (short)"] = "Qty",
                    ["COLUMN DESCRIPTION (short)"] = "Description",
                    ["COLUMN CUT LENGTH SINGLE (short)"] = "Length",
                    ["COLUMN CUT LENGTH TOTAL (short)"] = "Total Cut Length",
                    ["COLUMN WEIGHT SINGLE (short)"] = "Weight",
                    ["COLUMN WEIGHT TOTAL (short)"] = "Total Weight",
                    ["COLUMN ELEMENT"] = "Element",
                    ["COLUMN BORES"] = "Nominal Bore",
                    ["COLUMN PIPE SYSTEMS"] = "Pipe System",
                    ["COLUMN ATTACHMENT"] = "Pipe Support",
                    ["COLUMN BRANCH"] = "Branch",
                    ["COLUMN PIPE"] = "Pipe",
                    ["COLUMN SUPPORT"] = "Support Structure",
                    ["COLUMN SUPPORTS"] = "Support Structures",
                    ["COLUMN DRAWING"] = "Sheet",
                    ["COLUMN DRAWINGS"] = "Sheets",
                    ["COLUMN REVISION"] = "Revision",
                    ["COLUMN SUPPORT AND REVISION"] = "Support Structure + Revision",
                    ["COLUMN REMARKS"] = "Remarks",
                    ["COLUMN STATUS"] = "Status",
                    ["COLUMN CUSTOM 1"] = "Custom 1",
                    ["COLUMN CUSTOM 2"] = "Custom 2",
                    ["COLUMN CUSTOM 3"] = "Custom 3",
                    ["COLUMN CUSTOM 4"] = "Custom 4",
                    ["COLUMN CUSTOM 5"] = "Custom 5",
                    ["COLUMN CUSTOM 6"] = "Custom 6",
                    ["COLUMN CUSTOM 7"] = "Custom 7",
                    ["COLUMN CUSTOM 8"] = "Custom 8",
                    ["ROW TOTAL"] = "Total",
                    ["ROW SUBTOTAL"] = "Subtotal",
                    ["DESCRIPTION ITEM NUMBER LABEL"] = "Item Number",
                    ["DESCRIPTION VARIABLE ITEM NUMBER"] = "varies",
                    ["DESCRIPTION INVALID ELEMENT"] = "Invalid Element",
                    ["DESCRIPTION INVALID ITEM NUMBER"] = "Invalid Item Number",
                    ["DESCRIPTION INVALID LENGTH"] = "Invalid Length",
                };

            // German:
            BaseResource.Dictionarys[DravarixLanguage.German] =
                new Dictionary<string, string> {
                    ["PROJECT CODE"] = "Project Code",
                    ["PROJECT DESCRIPTION"] = "Project Beschreibung",
                    ["PROJECT ID"] = "Project Id",
                    ["PROJECT MESSAGE"] = "Project Nachricht",
                    ["PROJECT NAME"] = "Project Name",
                    ["PROJECT NUMBER"] = "Project Nummer",
                    ["TABLE TOTALIZED LONGNAME"] = "Stückliste - Gesamtmengen",
                    ["TABLE PER SUPPORT LONGNAME"] = "Stückliste - Per Support Structure",
                    ["TABLE PER ATTACHMENT LONGNAME"] = "Stückliste - Per Pipe Rohrhalterung",
                    ["TABLE CUTLIST LONGNAME"] = "Stückliste - Schnittlängen",
                    ["TABLE TOTAL CUTLIST LONGNAME"] = "Stückliste - Summierte Schnittlängen",
                    ["TABLE SUPPORT LONGNAME"] = "Support Liste",
                    ["TABLE PIPE REPORT LONGNAME"] = "Pipe Report",
                    ["TABLE PARTSLIST LONGNAME"] = "Stückliste",
                    ["TABLE PIPELIST LONGNAME"] = "Pipe List",
                    ["TABLE TOTALIZED PER DRAWING LONGNAME"] = "Stückliste - Gesamtmengen aller Zeichnungen",
                    ["TABLE PER DRAWING LONGNAME"] = "Stückliste - Je Zeichung",
                    ["TABLE DRAWINGS LONGNAME"] = "Zeichnungsliste",
                    ["TABLE ELEMENTS LONGNAME"] = "Elementliste",
                    ["TABLE TOTALIZED SHORTNAME"] = "Total Qty",
                    ["TABLE PER SUPPORT SHORTNAME"] = "Per Support Structure",
                    ["TABLE PER ATTACHMENT SHORTNAME"] = "Per Pipe Support",
                    ["TABLE CUTLIST SHORTNAME"] = "Cut List",
                    ["TABLE TOTAL CUTLIST SHORTNAME"] = "Total Cut Lengths",
                    ["TABLE SUPPORT SHORTNAME"] = "Support List",
                    ["TABLE PIPE REPORT SHORTNAME"] = "Pipe Report",
                    ["TABLE PARTSLIST SHORTNAME"] = "Parts List",
                    ["TABLE PIPELIST SHORTNAME"] = "Pipe List",
                    ["TABLE TOTALIZED PER DRAWING SHORTNAME"] = "Totalized",
                    ["TABLE PER DRAWING SHORTNAME"] = "Per Drawing",
                    ["TABLE DRAWINGS SHORTNAME"] = "Drawings",
                    ["TABLE ELEMENTS SHORTNAME"] = "Elementliste",
                    ["COLUMN ENUMERATOR"] = "#",
                    ["COLUMN ITEM NUMBER"] = "Artikelnummer",
                    ["COLUMN CUSTOMER ITEM NUMBER"] = "Kunden-Artikelnummer",
                    ["COLUMN QUANTITY"] = "Anzahl",
                    ["COLUMN DESCRIPTION"] = "Beschreibung",
                    ["COLUMN CUT LENGTH SINGLE"] = "Schnittlänge",
                    ["COLUMN CUT LENGTH TOTAL"] = "Gesamtlänge",
                    ["COLUMN WEIGHT SINGLE"] = "Gewicht",
                    ["COLUMN WEIGHT TOTAL"] = "Gesamt Gewicht",
                    ["COLUMN CUT LENGTH SINGLE [MM]"] = "Schnittlänge [mm]",
                    ["COLUMN CUT LENGTH TOTAL [MM]"] = "Gesamtlänge [mm]",
                    ["COLUMN WEIGHT SINGLE [LBS]"] = "Gewicht [lbs]",
                    ["COLUMN WEIGHT TOTAL [LBS]"] = "Gesamtgewicht [lbs]",
                    ["COLUMN CUT LENGTH SINGLE [IN]"] = "Schnittlänge [in]",
                    ["COLUMN CUT LENGTH TOTAL [IN]"] = "Gesamtlänge [in]",
                    ["COLUMN WEIGHT SINGLE [KG]"] = "Gewicht [kg]",
                    ["COLUMN WEIGHT TOTAL [KG]"] = "Gesamtgewicht [kg]",
                    ["COLUMN ENUMERATOR (short)"] = "Pos",
                    ["COLUMN ITEM NUMBER (short)"] = "Art.-Nr.",
                    ["COLUMN CUSTOMER ITEM NUMBER (short)"] = "Kunden- Art.-Nr.",
                    ["COLUMN QUANTITY (short)"] = "Anz.",
                    ["COLUMN DESCRIPTION (short)"] = "Beschreibung",
                    ["COLUMN CUT LENGTH SINGLE (short)"] = "Länge",
                    ["COLUMN CUT LENGTH TOTAL (short)"] = "Gesamt- länge",
                    ["COLUMN WEIGHT SINGLE (short)"] = "Gewicht",
                    ["COLUMN WEIGHT TOTAL (short)"] = "Gesamt- gewicht",
                    ["COLUMN ELEMENT"] = "Element",
                    ["COLUMN BORES"] = "Nennweite",
                    ["COLUMN PIPE SYSTEMS"] = "Rohrleitungssystem",
                    ["COLUMN ATTACHMENT"] = "Rohrhalterung",
                    ["COLUMN BRANCH"] = "Branch",
                    ["COLUMN PIPE"] = "Pipe",
                    ["COLUMN SUPPORT"] = "Supportname",
                    ["COLUMN SUPPORTS"] = "Supports",
                    ["COLUMN DRAWING"] = "Zeichnung",
                    ["COLUMN DRAWINGS"] = "Zeichnungen",
                    ["COLUMN REVISION"] = "Revision",
                    ["COLUMN SUPPORT AND REVISION"] = "Supportname + Revision",
                    ["COLUMN REMARKS"] = "Bemerkungen",
                    ["COLUMN STATUS"] = "Status",
                    ["COLUMN CUSTOM 1"] = "Custom 1",
                    ["COLUMN CUSTOM 2"] = "Custom 2",
                    ["COLUMN CUSTOM 3"] = "Custom 3",
                    ["COLUMN CUSTOM 4"] = "Custom 4",
                    ["COLUMN CUSTOM 5"] = "Custom 5",
                    ["COLUMN CUSTOM 6"] = "Custom 6",
                    ["COLUMN CUSTOM 7"] = "Custom 7",
                    ["COLUMN CUSTOM 8"] = "Custom 8",
                    ["ROW TOTAL"] = "Summe",
                    ["ROW SUBTOTAL"] = "Zwischensumme",
                    ["DESCRIPTION ITEM NUMBER LABEL"] = "Artikelnummer",
                    ["DESCRIPTION VARIABLE ITEM NUMBER"] = "variiert",
                    ["DESCRIPTION INVALID ELEMENT"] = "Ungültiges Element",
                    ["DESCRIPTION INVALID ITEM NUMBER"] = "Ungültige Artikelnummer",
                    ["DESCRIPTION INVALID LENGTH"] = "Ungültige Länge",
                };

            // Dutch:
            BaseResource.Dictionarys[DravarixLanguage.Dutch] =
                BaseResource.Dictionarys[DravarixLanguage.English]
                    .ToDictionary(
                        kvp => kvp.Key,
                        kvp => kvp.Value
                    );
        }
    }


    /// <summary>
    /// Per-language string tables keyed by resource key, with lookup that logs and returns a
    /// placeholder instead of throwing.
    /// </summary>
    public class Resource {

        /// <summary>
        /// Creating an empty table for each enum value means Get normally reaches the missing-key
        /// branch rather than the missing-language one, unless entries are removed from
        /// Dictionarys.
        /// </summary>
        public Resource() {
            Dictionarys =
                new Dictionary<DravarixLanguage, IDictionary<string, string>>();
            foreach (
                DravarixLanguage language
                in Enum.GetValues(typeof(DravarixLanguage))
            ) {
                Dictionarys[language] = new Dictionary<string, string>();
            }
        }


        /// <summary>
        /// Exposed as a mutable dictionary so ResourceProvider and ExtendWith can fill or replace
        /// per-language tables directly.
        /// </summary>
        public IDictionary<DravarixLanguage, IDictionary<string, string>> Dictionarys { get; }


        /// <summary>
        /// Lookup is exact on the key with the default string comparer. For example, English with
        /// "ROW TOTAL" returns "Total", while English with an unknown key "X" logs an error and
        /// returns "[English:X]"; a language without a table logs a different message but returns
        /// the same bracketed form.
        /// </summary>
        public string Get(DravarixLanguage language, string key) {
            // None short-circuits to an empty string before any lookup, so it produces no log
            // entry and no placeholder.
            if (language == DravarixLanguage.None) {
                return "";
            }
            IDictionary<string, string> resource;
            if (!Dictionarys.TryGetValue(language, out resource)) {
                Base.Utils.App.DravarixLog.Error(
                    $"Missing language “{language}” (key was “{key}”)."
                );
            } else {
                string value;
                if (resource.TryGetValue(key, out value)) {
                    return value;
                }
                Base.Utils.App.DravarixLog.Error(
                    $"Missing key “{key}” in language “{language}”."
                );
            }
            return $"[{language}:{key}]";
        }


        /// <summary>
        /// Merges another resource into this one: a language missing here gets a new empty table,
        /// then every key from the other resource is written, overwriting existing values; keys
        /// that exist only here are kept.
        /// </summary>
        public void ExtendWith(Resource extend) {
            foreach (var language in extend.Dictionarys.Keys) {
                IDictionary<string, string> resource;
                if (!Dictionarys.TryGetValue(language, out resource)) {
                    Dictionarys[language] = new Dictionary<string, string>();
                    resource = Dictionarys[language];
                }
                foreach (var key in extend.Dictionarys[language].Keys) {
                    resource[key] = extend.Dictionarys[language][key];
                }
            }
        }
    }

    /// <summary>
    /// Central access point for creating report configs; the factory can be replaced so that
    /// callers of GetReportConfig receive a subclass without any change on their side.
    /// </summary>
    public static class ReportConfiguration {

        /// <summary>
        /// Each call runs the factory, so with the default factory every caller gets a fresh
        /// ReportConfig with its own element list; a replaced factory decides whether instances are
        /// shared.
        /// </summary>
        public static IReportConfig GetReportConfig() {
            return GetReportConfigFunc();
        }

        /// <summary>
        /// To be overwritten.
        /// </summary>
        public static Func<IReportConfig> GetReportConfigFunc { private get; set; }
            = () => new ReportConfig();

    }

    /// <summary>
    /// Base class for adding PML capabilities to MTO classes.
    /// </summary>
    public abstract class PmlMto {

        /// <summary>
        /// Changes the passed config: the language is parsed from the given name with English as
        /// the fallback, steel linking is turned off, and each name that is non-null, resolves
        /// through ElementFactory and is usable is added. Elements go straight into the list,
        /// skipping the deduplication and main-element mapping of AddElements. The result maps row
        /// numbers to row Hashtables built from GetDatas.
        /// </summary>
        protected static Hashtable GetMto(
            IReportConfig config,
            string languageName,
            Hashtable elementNames
        ) {
            var elements = new Hashtable();
            config.Language = languageName.ToEnum(DravarixLanguage.English, true, true);
            config.LinkSteelAndPipework = false;
            foreach (var headRef in elementNames.ToEnumerable<string>()) {
                if (headRef != null
                    && ElementFactory.TryGet(headRef, out IElement element)
                    && element.IsUsable()
                ) {
                    config.Elements.Add(element);
                }
            }
            // Row keys are doubles starting at 1 and counting up in the order GetDatas returns,
            // for example three datas give keys 1.0, 2.0 and 3.0.
            double i = 1;
            foreach (
                var dat
                in config.GetDatas()
            ) {
                elements[i] = GetForDat(dat);
                i++;
            }
            return elements;
        }

        /// <summary>
        /// Builds one row with double keys 1 to 5: element name, description, item number, weight
        /// and length, where a null length becomes 0.
        /// </summary>
        private static Hashtable GetForDat(IData dat) {
            return new Hashtable {
                [1d] = dat.Element.Name,
                [2d] = dat.Description,
                [3d] = dat.ItemNumber,
                [4d] = dat.Weight,
                [5d] = dat.Length ?? 0
            };
        }

    }

    /// <summary>
    /// Drives an IWriter through one table in a fixed order of calls.
    /// </summary>
    public static class TableWriterExecutor {

        /// <summary>
        /// Prepares the table together with the data and config into a PreparedTabular, then hands
        /// it to WriteSubtables.
        /// </summary>
        public static void Write(
            this Table table,
            IWriter writer,
            ICollection<IData> data,
            IReportConfig reportConfig
        ) {
            TableWriterExecutor.WriteSubtables(
                new PreparedTabular(
                    table,
                    data,
                    reportConfig
                ),
                writer
            );
        }

        /// <summary>
        /// An IWriter receives calls in this order: PreprocessData, EnterSheet with the short and
        /// long table names from the config's resources, VisitHeader once, then EnterSubtable,
        /// VisitRows and LeaveSubtable for each subtable, and finally LeaveSheet. A missing name
        /// key shows up as a bracketed placeholder in the sheet names.
        /// </summary>
        public static void WriteSubtables(
            PreparedTabular tabular,
            IWriter writer
        ) {
            writer.PreprocessData(tabular);
            writer.EnterSheet(
                tabular.ReportConfig.GetResource(tabular.Table.ShortNameKey),
                tabular.ReportConfig.GetResource(tabular.Table.LongNameKey)
            );
            writer.VisitHeader(tabular.HeaderCells);
            foreach (
                var subtable in tabular.Subtables
            ) {
                writer.EnterSubtable(subtable);
                writer.VisitRows(subtable.Cells);
                writer.LeaveSubtable(subtable);
            }
            writer.LeaveSheet();
        }

    }

}
