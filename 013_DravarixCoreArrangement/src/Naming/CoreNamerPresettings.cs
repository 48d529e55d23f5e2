/*
 * Holds named sample naming schemes and copies them into the live namer. Create builds a
 * presetting and also adds it to the shared list, so creation order sets the index that the panel
 * buttons load. Each presetting is built by chained Add calls, one entry per element type. Apply
 * writes each entry's six values into the matching element namer of the current CoreNamer.
 */
using System.Collections.Generic;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Arrangement.Naming
{
    public static class CoreNamerPresettings
    {
        public static CoreNamerPresetting Create(string caption)
        {
            CoreNamerPresetting presetting = new CoreNamerPresetting(caption);
            // Adding at creation means a presetting's position in All is its creation order, and
            // two presettings may share a caption.
            All.Add(presetting);
            return presetting;
        }

        public static List<CoreNamerPresetting> All { get; } = new List<CoreNamerPresetting>();
    }

    public class CoreNamerPresetting
    {
        /// <summary>
        /// Internal, so code outside this assembly can obtain presettings only through Create,
        /// which always registers them.
        /// </summary>
        internal CoreNamerPresetting(string caption)
        {
            Caption = caption;
            ElementPresettings = new List<CoreElementNamerPresetting>();
        }

        public string Caption { get; }
        public IList<CoreElementNamerPresetting> ElementPresettings { get; }

        /// <summary>
        /// The defaults are an empty prefix and suffix, width 1, minIndex 1, maxIndex -1 and no
        /// letters. Returning this allows chaining, for example Create("X").Add(Support, width:
        /// 4).Add(MainAtta).
        /// </summary>
        public CoreNamerPresetting Add(NamingElementType elementType, string prefix = "", string suffix = "", int width = 1, 
            int minIndex = 1, int maxIndex = -1, bool useLetters = false)
        {
            ElementPresettings.Add(new CoreElementNamerPresetting(elementType, prefix, suffix, width, minIndex, maxIndex, useLetters));
            return this;
        }

        /// <summary>
        /// Applies to the namer that is current at call time. Element types missing from this
        /// presetting keep their existing values.
        /// </summary>
        public void Apply()
        {
            CoreNamer coreNamer = Namer.AutoNamer as CoreNamer;
            if (coreNamer == null)
            {
                DravarixLog.Warning("Cannot use Core Naming Presetting " + Caption);
                return;
            }

            foreach (CoreElementNamerPresetting presetting in ElementPresettings)
            {
                CoreElementNamer currentNamer;
                // A missing element type is logged and skipped, and the remaining entries are
                // still applied.
                if (!coreNamer.Namers.TryGetValue(presetting.ElementType, out currentNamer))
                {
                    DravarixLog.Warning(string.Format("Cannot use Core Element Naming Presetting for {0}", presetting.ElementType));
                    continue;
                }

                // Six separate assignments, so each setting's own Value handling runs once per
                // field.
                currentNamer.Prefix.Value = presetting.Prefix;
                currentNamer.Suffix.Value = presetting.Suffix;
                currentNamer.Width.Value = presetting.Width;
                currentNamer.MinIndex.Value = presetting.MinIndex;
                currentNamer.MaxIndex.Value = presetting.MaxIndex;
                currentNamer.UseLetters.Value = presetting.UseLetters;
            }
        }
    }

    public class CoreElementNamerPresetting
    {
        public CoreElementNamerPresetting(NamingElementType elementType, string prefix, string suffix, int width, int minIndex, 
            int maxIndex, bool useLetters)
        {
            ElementType = elementType;
            Prefix = prefix;
            Suffix = suffix;
            Width = width;
            MinIndex = minIndex;
            MaxIndex = maxIndex;
            UseLetters = useLetters;
        }

        public NamingElementType ElementType { get; }
        public string Prefix { get; }
        public string Suffix { get; }
        public int Width { get; }
        public int MinIndex { get; }
        public int MaxIndex { get; }
        public bool UseLetters { get; }
    }
}
