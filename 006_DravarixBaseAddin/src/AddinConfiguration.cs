using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.GraphicalAids;
using Dravarix.Base.Addin.Infrastructure;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Addin
{
    /// <summary>
    ///     Central configuration of the add-in: the platform integration sets its project, windows, converters and
    ///     services once at start-up, the base libraries and tools read them.
    /// </summary>
    public static class AddinConfiguration
    {
        public static IDravarixProject Project { get; set; }

        public static string UserName { get; set; }

        /// <summary>
        ///     Directory of the user's files, e.g. stored tool settings.
        /// </summary>
        public static string UserPath { get; set; }

        public static Func<IWin32Window> GetMainWindow { get; set; }

        public static IMainView MainView { get; set; }

        public static IErrorHandler ErrorHandlerField { get; set; }

        public static Action SetUndoMark { get; set; }

        public static IConverter<double> AngleConverter { get; set; }

        public static IConverter<double> DistanceConverter { get; set; }

        public static IConverter<double> NumberConverter { get; set; }

        public static IConverter<IPosition> PositionConverter { get; set; }

        public static IConverter<IDirection> DirectionConverter { get; set; }

        public static Func<string, bool> ElementNameExists { get; set; }

        public static Func<string, IAddinElement> GetElementOrNull { get; set; }

        public static Func<IEnumerable, IEnumerable<IAddinElement>> EnumerableToElements { get; set; }

        public static Func<IEnumerable<IAddinElement>, HashSet<IAddinElement>> GetAllRelatedElementsOf { get; set; }

        public static ResourceManager PlatformResourceManager { get; set; }

        /// <summary>
        ///     Creates the graphical aids of a tool by its short id.
        /// </summary>
        public static Func<string, IGraphicalAids> GraphicalAidsFunc { get; set; }

        public static IEnhancer Hints { get; set; }

        public static IEnhancer Warnings { get; set; }
    }
}
