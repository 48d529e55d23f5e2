/*
 * Offers the static entry points that turn a support, a catalog part with its parameters, or a
 * catalog item into construction objects, and hands the actual building to SupportBuilder. It also
 * keeps the selection state: whole categories or single parts are marked not selectable, and the
 * Types property then leaves out the marked categories. Problems and optional information go out
 * through the static LogEvent, so handlers must be attached before blacklisting if they are to see
 * those messages.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;

using Dravarix.Habitus.Model.Catalogs;
using DRALAVIK.Support.Interface;
using Dravarix.Dralavik.Constructor.SingleParts;

namespace Dravarix.Dralavik.Constructor
{
    /// <summary>
    /// Static class to wrap up currect functions for building DRALAVIK supports.
    /// </summary>
    public static class Constructor
    {
        /// <summary>
        /// Creates an IW support construction for a ISupport object.
        /// </summary>
        /// <param name="support">The support for which a constructionpart hast to be created</param>
        /// <returns>The constructed IW support</returns>
        public static Construction GetConstructionFor(ISupport support)
        {
            return SupportBuilder.Build(support);
        }

        /// <summary>
        /// Returns all selectable DralavikTypes, which is initialy all.
        /// </summary>
        public static IEnumerable<IDralavikType> Types => SinglePartsProvider.Categories.Where(t => t.Selectable);

        /// <summary>
        /// Returns all DralavikTypes.
        /// </summary>
        public static IEnumerable<IDralavikType> AllTypes => SinglePartsProvider.Categories;

        public static event EventHandler<LogEventArgs>? LogEvent;

        /// <summary>
        /// Blacklists the Specified category.
        /// </summary>
        /// <param name="caption">The Caption of the Category that shoulld not be selectable.</param>
        public static void SetTypeOnBlacklist(string caption)
        {
            // The caption match is exact and case-sensitive. If several categories share a
            // caption, only the first is blacklisted, and an unknown caption only logs an error
            // without throwing.
            var partType = AllTypes.FirstOrDefault(t => t.Caption == caption);
            if (partType == null)
                Log(Severity.Error, $"Cannot find Type with caption »{caption}«.");
            else
                partType.Selectable = false;
        }

        /// <summary>
        /// Blacklists all parts, which contains the specified regex. 
        /// </summary>
        /// <param name="regex">A simple or more complex regular expression by the Type RegularExpression.</param>
        /// <param name="logParts">Whether or not a log should be written, cointaining all blacklisted parts.</param>
        public static void SetPartOnBlacklist(string regex, bool logParts = false)
        {
            // Goes over the parts of every category, including categories already blacklisted, so
            // a pattern also marks parts inside categories that are not selectable.
            foreach (var part in AllTypes.SelectMany(t => t.Parts))
            {
                // The pattern may match anywhere in the caption, not only the whole caption: the
                // pattern "10" hits both "P10" and "P100", so use ^ and $ for an exact match. An
                // invalid pattern makes Regex.IsMatch throw during the loop, and parts matched
                // before that stay blacklisted.
                if (Regex.IsMatch(part.Caption, regex))
                {
                    part.Selectable = false;
                    if(logParts)
                        Log(Severity.Information, $"Blacklisted »{part.Caption}« because of regex »{regex}«");
                }
            }       
        }

        /// <summary>
        /// Creates an IW support construction part for a IDralavikPart with its parameters.
        /// </summary>
        /// <param name="part">The part for which a constructionpart hast to be created.</param>
        /// <param name="parameters">The parameter the part need to be builded.</param>
        /// <returns>The constructed IW support Part.</returns>
        public static ConstructionPart GetConstructionFor(IDralavikPart part, IEnumerable<IParameter> parameters)
        {        
            // The cast to IPart picks the Build overload for a single part, and the
            // IntermediatePart wraps the catalog part together with its parameters for that build.
            return SupportBuilder.Build((IPart)new IntermediatePart(part, parameters));
        }

        /// <summary>
        /// Obsolete
        /// </summary>
        [Obsolete("Direct printing with partNo is depreciated. Please use GetConstructionFor(IDralavikPart part, IEnumerable<IParameter> parameters). Method will be removed soon.")]
        public static ConstructionPart GetConstructionFor(string partNo, double? eDim = null, double? length = null, double? width = null)
        {
            return SupportBuilder.Build((IPart)new IntermediatePart(partNo, eDim, length, width));
        }

        /// <summary>
        /// The sender is null because the class is static. The null-conditional call drops messages
        /// when no handler is attached.
        /// </summary>
        internal static void Log(Severity severity, string message)
        {
            LogEvent?.Invoke(null, new LogEventArgs(severity, message));
        }

        /// <summary>
        /// Creates a IW support construction part from a catalog item with its default design parameters.
        /// </summary>
        public static ConstructionPart GetConstructionFor(CatalogItem item)
        {
            var part = new ConstructionPart();

            // The template is set before CreateContext is called, so the default design parameters
            // are evaluated with this item as the template.
            part.Template = item;
            foreach (var dp in part.CreateContext().EvaluateDefaultDesignParameters())
            {
                // Assigning through the indexer adds each key or overwrites it, so a repeated key
                // keeps its last value.
                part.DesignParameters[dp.Key] = dp.Value;
            }

            return part;
        }
    }
}
