/*
 * Resolves a fixed set of host types once in a static constructor so callers reuse them without
 * repeating lookups. First use of this class also initializes AvevaAssemblies, and the first four
 * lookups need the interaction assemblies that it loads only for user modules other than Isodraft.
 */
using System;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public static class AvevaReflection
    {
        public static readonly Type StarCADDesiType;
        public static readonly Type StarCadUIInstanceType;
        public static readonly Type View3DManagerDesi;
        public static readonly Type CIEDocumentType;
        public static readonly Type UI_Object;
        public static readonly Type UI_ButtonTool;
        public static readonly Type UI_Canvas;
        public static readonly Type UI_TokenManager;

        static AvevaReflection()
        {
            StarCADDesiType = ReflectionHelper.GetType(AvevaAssemblies.E3DInteractionCommon, "CIE.StarCADDesi");
            StarCadUIInstanceType = ReflectionHelper.GetType(AvevaAssemblies.Core3DInteractionGeneric, "CIE.StarCadUIInstance");
            View3DManagerDesi = ReflectionHelper.GetType(AvevaAssemblies.Core3DInteractionCommon, "Core.View3DManagerDesi");
            // DocumentDesi in Era10, DocumentCore3D in any later era, both from the same assembly.
            CIEDocumentType = AvevaAssemblies.GetType(AvevaAssemblies.Core3DInteractionCommon, "CIE.DocumentDesi", "CIE.DocumentCore3D");

            // The true argument is typeNameIsAlreadyFull: these names already carry their full
            // namespace.
            UI_Object = ReflectionHelper.GetType(AvevaAssemblies.CorePresentationDruid, "Aveva.Core.Presentation.Druid.UI_Object", true);
            UI_ButtonTool = ReflectionHelper.GetType(AvevaAssemblies.CorePresentationDruid, "Aveva.Core.Presentation.Druid.UI_ButtonTool", true);
            UI_Canvas = ReflectionHelper.GetType(AvevaAssemblies.CorePresentationDruid, "Aveva.Core.Presentation.Druid.UI_Canvas", true);
            UI_TokenManager = ReflectionHelper.GetType(AvevaAssemblies.CorePresentationDruid, "Aveva.Core.Presentation.Druid.UI_TokenManager", true);
        }
    }
}
