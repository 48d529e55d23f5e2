using Dravarix.Base.Utils.App;
/*
 * Holds a fixed registry of hierarchy configurations keyed by integer code, and resolves a code or
 * a mode triple to one of them. The static constructor registers four distinct configurations,
 * then maps extra codes onto the same instances. Several codes therefore share one object, whose
 * Id is the base code. Lookups never fail: an unknown code or triple falls back to the entry with
 * the smallest key and logs an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;

namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    ///     This represents all available configurations.
    ///     Modes and helmets are combined into different configurations.
    /// </summary>
    public static class HierarchyConfigs
    {
        private static IDictionary<int, HierarchyConfig> All { get; }

        static HierarchyConfigs()
        {
            All = new Dictionary<int, HierarchyConfig>();

            Add(0, SupportMode.Framework, ShapeMode.Subframework, AttaMode.Atta);
            Add(100, SupportMode.Structure, ShapeMode.Subframework, AttaMode.Atta);
            Add(110, SupportMode.Structure, ShapeMode.Framework, AttaMode.Atta);
            Add(201, SupportMode.Suppo, ShapeMode.Subframework, AttaMode.Anci);

            // Aliases reuse the instance, so GetFor(1).Id is 0; saving that config through
            // HierarchySettings.Config stores 0, not 1.
            All[1] = All[0];

            All[1000] = All[100];
            All[1001] = All[100];

            All[1100] = All[110];
            All[1101] = All[110];

            All[2012] = All[201];
        }

        /// <summary>
        ///     This is the current setting or can be defaulted.
        /// </summary>
        public static HierarchyConfig Current => HierarchySettings.Config;

        /// <summary>
        ///     This returns the config based on its ID or returns some default.
        /// </summary>
        /// <param name="id">Given Hierarchy Code.</param>
        public static HierarchyConfig GetFor(int id)
        {
            try
            {
                return All[id];
            }
            catch (KeyNotFoundException)
            {
                // With the keys registered here the smallest is 0, so the fallback is Framework
                // support, Subframework shape, Atta attachment.
                var idMin = All.Keys.Min();
                Base.Utils.App.DravarixLog.Error($"Cannot find Hierarchy Code »{id}«, using »{idMin}« instead.");
                return All[idMin];
            }
        }

        public static HierarchyConfig GetFor(SupportMode supportMode, ShapeMode shapeMode, AttaMode attaMode)
        {
            try
            {
                // Each of the four registered triples is distinct and aliases share instances, so
                // whichever key matches first, the same object is returned.
                return All.Values.First(a => a.SupportMode == supportMode && a.ShapeMode == shapeMode && a.AttaMode == attaMode);
            }
            catch (InvalidOperationException)
            {
                var idMin = All.Keys.Min();
                Base.Utils.App.DravarixLog.Error($"Cannot find matching Hierarchy Configuaration, using »{idMin}« instead.");
                return All[idMin];
            }
        }

        private static void Add(int id, SupportMode supportMode, ShapeMode shapeMode, AttaMode attaMode)
        {
            // Registering a duplicate id replaces the earlier entry; this does not apply to the
            // alias assignments below, which bypass Add.
            if (All.ContainsKey(id)) Base.Utils.App.DravarixLog.Error($"Support Config with id »{id}« already registered, will be overwritten.");
            All[id] = new HierarchyConfig(id, supportMode, shapeMode, attaMode);
        }
    }
}
