/*
 * Joins the descriptions of failing and warning results into a single text.
 */
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;
using JetBrains.Annotations;

namespace Dravarix.Base.Tools.Validation
{
    public static class ResultExtensions
    {
        [NotNull]
        public static string ToWarningLines([NotNull] [InstantHandle] this IEnumerable<IResult> results, string separator = "\r\n")
        {
            IList<string> helper = new List<string>();
                        
            // Null descriptions become empty lines, and Distinct drops repeats while keeping
            // first-seen order. Descriptions A, B, A therefore give A and B, joined by one
            // separator.
            foreach (var result in results.Where(r => r.Outcome.IsPartlyIn(Outcome.Fail, Outcome.Warn)))
                helper.Add(result.Description ?? "");
            
            return string.Join(separator, helper.Distinct());
        }
    }
}
