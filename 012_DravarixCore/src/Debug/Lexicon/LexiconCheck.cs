/*
 * Compares an expected user-defined attribute definition with the actual attribute element, field
 * by field, and reports each difference through DravarixLog. CompareUdaAttributes first checks
 * that both sides share one name, then hands every field to one of two CompareUdaAttribute
 * overloads: an equality check for single values and a set comparison for lists of values. The
 * class holds no state, so results come back only as booleans plus log entries.
 * GetUdaDefinitionString renders a definition as indented text, one field per line.
 */
using Dravarix.Base.Utils.App;
using Dravarix.Core.Attributes;
using Dravarix.Core.Attributes.Udas;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.Lexicon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Core.Debug.Lexicon
{
    public static class LexiconCheck
    {
        /// <summary>
        /// Compares two value lists as sets, so order and repeated entries do not count. Values
        /// expected but absent are logged as a warning, and extra values are logged as info. The
        /// method returns true only when both sets hold the same values.
        /// </summary>
        private static bool CompareUdaAttribute(string elementName, string attributeName, IEnumerable<string> expected, IEnumerable<string> actual)
        {
            // Building HashSets collapses repeats, so ["A","A","B"] and ["B","A"] compare as
            // equal.
            var expectedKeepingDuplicates = new HashSet<string>(expected);
            var actualKeepingDuplicates = new HashSet<string>(actual);


            // Equal sets return at once, with nothing logged.
            if (expectedKeepingDuplicates.SetEquals(actualKeepingDuplicates))
            {
                return true;
            }

            // Copies the expected set before ExceptWith, because ExceptWith changes the set it is
            // called on, and the expected set is still needed below.
            var missingInActual = new HashSet<string>(expectedKeepingDuplicates);
            missingInActual.ExceptWith(actualKeepingDuplicates);
            if (missingInActual.Count > 0)
            {
                var values = string.Join(" ", missingInActual.OrderBy(v=>v).ToArray());
                DravarixLog.Warning($"Element '{elementName}' is missing the following values in attribute '{attributeName}': {values}");
            }


            // Extra values are computed after the missing ones, against the unchanged sets. For
            // expected {A,B} and actual {B,C}, the warning lists A and the info lists C.
            var additionalInActual = new HashSet<string>(actualKeepingDuplicates);
            additionalInActual.ExceptWith(expectedKeepingDuplicates);

            if (additionalInActual.Count > 0)
            {
                var values = string.Join(" ", additionalInActual.OrderBy(ele=>ele).ToArray());
                DravarixLog.Info($"Element '{elementName}' has the following additional values in attribute '{attributeName}': {values}");

            }

            // Reached only when the sets differ, even if only one of the two messages was logged.
            return false;
        }
        /// <summary>
        /// Equality check for single values such as strings, ints and bools, with one warning on a
        /// mismatch. Equals is called on actual, so a null actual string throws instead of
        /// returning false.
        /// </summary>
        private static bool CompareUdaAttribute<T>(string elementName, string attributeName, T expected, T actual) where T : IEquatable<T>
        {
            var isEqual = actual.Equals(expected);

            if (!isEqual)
                DravarixLog.Warning($"Element '{elementName}' has an invalid value in attribute '{attributeName}': Expected value is '{expected}' but actual value is '{actual}'");

            return isEqual;
        }

        /// <summary>
        /// Runs every field comparison and returns true only if all of them match. Throws
        /// ArgumentException when the element name differs from the definition path, since the two
        /// would then describe different attributes.
        /// </summary>
        private static bool CompareUdaAttributes(IUdaDefinition expected, IUdaElement actual)
        {
            bool allEqual = true;

            if (actual.Name != expected.Path)
                throw new ArgumentException("The expected and actual attribute belongs to two entirely different user defined attributes");

            // The non-short-circuit &= runs every comparison even after one fails, so a single
            // call logs every mismatching field, not just the first.
            allEqual &= CompareUdaAttribute<string>(expected.Path, nameof(IUdaDefinition.Description), expected.Description, actual.Description);
            allEqual &= CompareUdaAttribute<int>(expected.Path, nameof(IUdaDefinition.AbbreviationLength), expected.AbbreviationLength, actual.AbbreviationLength);
            allEqual &= CompareUdaAttribute<string>(expected.Path, nameof(IUdaDefinition.UdaType), expected.UdaType, actual.UdaType);
            allEqual &= CompareUdaAttribute<int>(expected.Path, nameof(IUdaDefinition.UdaLength), expected.UdaLength, actual.UdaLength);
            allEqual &= CompareUdaAttribute<string>(expected.Path, nameof(IUdaDefinition.ReporterText), expected.ReporterText, actual.ReporterText);
            // List-valued fields use the set overload, so element types in a different order still
            // count as equal.
            allEqual &= CompareUdaAttribute(expected.Path, nameof(IUdaDefinition.ElementTypes), expected.ElementTypes, actual.ElementTypes);
            allEqual &= CompareUdaAttribute(expected.Path, nameof(IUdaDefinition.ReferredTypes), expected.ReferredTypes, actual.ReferredTypes);
            allEqual &= CompareUdaAttribute<string>(expected.Path, nameof(IUdaDefinition.UserDefinedName), expected.UserDefinedName, actual.UserDefinedName);
            allEqual &= CompareUdaAttribute(expected.Path, nameof(IUdaDefinition.Hidden), expected.Hidden, actual.Hidden);
            allEqual &= CompareUdaAttribute(expected.Path, nameof(IUdaDefinition.PseudoAttribute), expected.PseudoAttribute, actual.PseudoAttribute);

            return allEqual;
        }

        /// <summary>
        /// Formats a definition as text: the path on the first line, or an empty line if the path
        /// is null, then one indented "Name   =&gt; value" line per field.
        /// </summary>
        private static string GetUdaDefinitionString(IUdaDefinition definition)
        {
            // Joined with "\n", and list fields are sorted before joining, so two definitions with
            // the same values give the same text.
            return string.Join("\n", new List<string>()
            {
                definition.Path??"",
                "  Description   => " + definition.Description,
                $"  {nameof(definition.AbbreviationLength)}   => {definition.AbbreviationLength}",
                "  UdaType   => " + definition.UdaType,
                $"  {nameof(definition.UdaLength)}   => {definition.UdaLength}",
                "  ReporterText   => " + definition.ReporterText,
                "  ElementTypes   => " + string.Join(" ", definition.ElementTypes.OrderBy(v => v).ToArray()),
                "  ReferredTypes   => " + string.Join(" ", definition.ReferredTypes.OrderBy(v => v).ToArray()),
                "  UserDefinedName   => " + definition.UserDefinedName,
                $"  {nameof(definition.Hidden)}   => {definition.Hidden}",
                $"  {nameof(definition.PseudoAttribute)}   => {definition.PseudoAttribute}",
            });
        }
    }
}
