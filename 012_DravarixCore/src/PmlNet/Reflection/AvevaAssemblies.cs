/*
 * Resolves the host application's assemblies once, in a static constructor, and offers era-aware
 * lookup of assemblies and types for the other reflection wrappers. The error handler is installed
 * before any lookup runs. The three interaction assemblies are loaded only in user modules other
 * than Isodraft; in other modules those fields stay null.
 */
using System;
using System.Reflection;

using Dravarix.Base.Addin;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    internal static class AvevaAssemblies
    {
        internal static readonly Assembly ApplicationFramework;
        internal static readonly Assembly ApplicationFrameworkPresentation;
        internal static readonly Assembly Core;
        internal static readonly Assembly CorePresentationDruid;
        internal static readonly Assembly E3DInteractionCommon;
        internal static readonly Assembly Core3DInteractionCommon;
        internal static readonly Assembly Core3DInteractionGeneric;

        static AvevaAssemblies()
        {
            // Must come first so the handler is in place for every lookup that follows.
            ReflectionHelper.PrintAndThrow = AvevaPrintAndThrow;
            ApplicationFramework = ReflectionHelper.GetAssembly("Aveva.ApplicationFramework");
            ApplicationFrameworkPresentation = ReflectionHelper.GetAssembly("Aveva.ApplicationFramework.Presentation");
            Core = ReflectionHelper.GetAssembly("Aveva.Core");
            CorePresentationDruid = GetAssembly("DruidNet");

            if (CurrentAveva.Module.IsUserModule() && CurrentAveva.Module != AvevaModule.Isodraft)
            {
                E3DInteractionCommon = GetAssembly("Aveva.Interaction.Common", "Aveva.E3D.Interaction.Common");
                Core3DInteractionCommon = GetAssembly("Aveva.Interaction.Common", "Aveva.Core3D.Interaction.Common");
                Core3DInteractionGeneric = GetAssembly("Aveva.Interaction.Generic", "Aveva.Core3D.Interaction.Generic");
            }
        }

        internal static Assembly GetAssembly(string name) =>
            ReflectionHelper.GetAssembly(name);

        /// <summary>
        /// Era10 takes the first name; any other era takes the second, falling back to the first
        /// when the second is null.
        /// </summary>
        internal static Assembly GetAssembly(string nameInCore10, string nameInCore15) =>
            ReflectionHelper.GetAssembly(CurrentAveva.Era == AvevaEra.Era10 ? nameInCore10 : nameInCore15 ?? nameInCore10);

        /// <summary>
        /// Unlike the assembly overload there is no fallback: outside Era10 the second name is used
        /// even if null.
        /// </summary>
        internal static Type GetType(
            Assembly assembly,
            string nameInCore10,
            string nameInCore15,
            bool typeNameIsAlreadyFull = false) =>
            ReflectionHelper.GetType(
                assembly,
                CurrentAveva.Era == AvevaEra.Era10 ? nameInCore10 : nameInCore15,
                typeNameIsAlreadyFull);

        /// <summary>
        /// Logs the message before throwing, so it is recorded even if a caller catches the
        /// exception.
        /// </summary>
        private static void AvevaPrintAndThrow(string message)
        {
            DravarixLog.Error(message);
            throw new Aveva.Core.PMLNet.PMLNetException(100, 105, message);
        }
    }
}
