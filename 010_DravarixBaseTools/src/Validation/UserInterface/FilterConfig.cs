/*
 * Holds which outcomes a result view shows and how many results fall into each outcome; by default
 * failures, warnings and fixes are shown, skips and passes hidden.
 */
using System.Collections.Generic;

namespace Dravarix.Base.Tools.Validation.UserInterface
{
    public class FilterConfig
    {
        public FilterConfig()
        {
            State = new Dictionary<Outcome, bool>
            {
                {Outcome.Fail, true},
                {Outcome.Warn, true},
                {Outcome.Fixed, true},
                {Outcome.Skip, false},
                {Outcome.Pass, false}
            };
            Clear();
        }

        public IDictionary<Outcome, bool> State { get; set; }
        public IDictionary<Outcome, int> ResultCount { get; set; }

        public void Clear()
        {
            ResultCount = new Dictionary<Outcome, int>
            {
                {Outcome.Fail, 0},
                {Outcome.Warn, 0},
                {Outcome.Fixed, 0},
                {Outcome.Skip, 0},
                {Outcome.Pass, 0}
            };
        }

        /// <summary>
        /// Counts are rebuilt from zero on every call; an outcome that is not one of the five keys
        /// would make the indexer throw.
        /// </summary>
        public void UpdateNumbers(ICollection<IResult> results)
        {
            Clear();
            foreach (var result in results)
                ResultCount[result.Outcome]++;
        }
    }
}
