/*
 * Wires host-specific services into the shared add-in configuration: the error handler, undo mark,
 * PML logger, report directory, user and project data, unit converters, volume-box factories, main
 * window, current-element access and routing-type lookup. The Initialized flag makes it run once.
 * AvevaAddin.Initialize calls it only after setting PmllibDirectory.
 */
using Dravarix.Core.Converter;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Exceptions;
using Dravarix.Core.Geometry;
using Dravarix.Core.PmlNet;
using System.IO;
using Dravarix.Core.Elements.Helper;
using Dravarix.Base.Addin;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Geometry;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Addin.Infrastructure;
using System.Windows.Forms;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.App
{
    public static class AvevaConfiguration
    {
        private static bool Initialized { get; set; }

        public static void Initialize()
        {
            if (Initialized) { return; }
            AddinConfiguration.ErrorHandlerField = new DefaultErrorHandler();
            AddinConfiguration.SetUndoMark = AvevaUndo.SetUndoMark;
            DravarixLog.Loggers.Add(new PmlLogger());
            // Reports go to a logs folder beside pmllib, so a pmllib of X:\tool\pmllib gives
            // X:\tool\logs. Directory.GetParent throws if PmllibDirectory is still null.
            DravarixReport.ReportDirectory = Path.Combine(Directory.GetParent(AvevaAddin.PmllibDirectory).FullName, "logs");
            AddinConfiguration.UserPath = PmlEnvironment.UserPath;
            AddinConfiguration.Project = new PmlProject();
            AddinConfiguration.UserName = PmlProject.AvevaUserName;
            AddinConfiguration.AngleConverter = new AvevaAngleConverter();
            AddinConfiguration.DistanceConverter = new AvevaDistanceConverter();
            AddinConfiguration.NumberConverter = new AvevaNumberConverter();
            AddinConfiguration.PositionConverter = new AvevaPositionConverter();
            AddinConfiguration.DirectionConverter = new AvevaDirectionConverter();
            VolumeBoxFactory.CreateDefaultFunc = ElementVolumeBox.CreateDefault;
            VolumeBoxFactory.CreateOriented = ElementVolumeBox.CreateOriented;
            AddinConfiguration.GetMainWindow = () => AvevaMainForm.Instance;

            // Model/Design and Draw/Draft are combined into one flag mask, so a single IsPartlyIn
            // call covers both module groups.
            var isInModuleExecutingThisManyLogMessages =
                CurrentAveva.Module.IsPartlyIn(AvevaModule.ModelOrDesign | AvevaModule.DrawOrDraft);
            Base.Utils.App.Startup.IsLoggingModule = isInModuleExecutingThisManyLogMessages;

            // ReSharper disable once UselessBinding
            Base.Addin.Elements.Current.GetCurrent = () => CurrentElement.Element;
            Base.Addin.Elements.Current.SetCurrent = e => CurrentElement.Element = e;
            // Registering CurrentElement.Instance lets it receive current-element change
            // notifications through the shared handler list.
            Base.Addin.Elements.Current.CurrentElementChangedHandlers.Add(CurrentElement.Instance);

            CatalogConfiguration.GetRoutingType = Routing.GetRoutingType;
            // This is set only after every step has run, so if any step throws, a later call runs
            // the whole sequence again and adds the logger anew.
            Initialized = true;
        }

    }
}
