/*
 * Holds static hooks that other modules assign so that base tools can ask about locks, open the
 * pipework, steelwork or validation tools, and run background validation without referencing those
 * modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Tools.Templates.Typicals;
using Dravarix.Base.Tools.Validation;

namespace Dravarix.Base.Tools
{
    public static class ToolInteraction
    {
        /// <summary>
        /// GetLockMode and Unlock have no default and stay null until assigned.
        /// </summary>
        public static Func<IAddinShapeElement, LockMode> GetLockMode { get; set; }
        public static Action<IAddinShapeElement> Unlock { get; set; }
        
        /// <summary>
        /// The open actions default to no-ops, so calls made before assignment do nothing.
        /// </summary>
        public static Action<IAddinElement> OpenPipeworkTool { get; set; } = _ => { };
        
        public static Action<IAddinElement> OpenSteelworkTool { get; set; } = _ => { };

        public static Action<IAddinElement> OpenValidationTool { get; set; } = _ => { };

        public static Func<IEnumerable<IAddinElement>, bool, IEnumerable<IResult>> PerformBackgroundValidations { get; set; } = (_, _) => Enumerable.Empty<IResult>();

        /// <summary>
        /// Get-only, and it reads PerformBackgroundValidations at call time, so replacing the
        /// plural delegate changes this one too.
        /// </summary>
        public static Func<IAddinElement, bool, IEnumerable<IResult>> PerformBackgroundValidation { get; } =
            (e, b) => PerformBackgroundValidations(Enumerable.Repeat(e, 1), b);
    }
}
