/*
 * Holds one hidden TEXT definition of length 255 on NOTE elements. Its Instance is internal, so
 * other assemblies reach it through CoreUdas.Drawing.
 */
using System.Collections.ObjectModel;

namespace Dravarix.Core.Attributes.Udas.Definitions
{
    public class DrawingUdas : UdaDefinitionProvider
    {
        internal static DrawingUdas Instance { get; } = new DrawingUdas();
        public IUdaDefinition Mto { get; }

        private DrawingUdas()
        {
            Mto = new UdaDefinition("Drawing", "Mto")
            {
                Description = "Configuration of MTO",
                AbbreviationLength = 6,
                UdaType = "TEXT",
                UdaLength = 255,
                ReporterText = "MTO configuration",
                ElementTypes = new ReadOnlyCollection<string>(new string[] {"NOTE"}),
                Hidden = true,
            };
        }
    }
}
