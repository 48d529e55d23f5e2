/*
 * A progress step that runs a delegate under a caption, with a weight that defaults to 1.
 */
using System;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Tools.WindowsForms.ProgressControls
{
    public class ActionStep : IStep
    {
        public ActionStep(string caption, Action action, int weight = 1)
        {
            Action = action;
            Caption = caption;
            Weight = weight;
        }
        
        /// <summary>
        /// Defers the call to Startup.LoadStaticConstructors for the given type until Run is
        /// called.
        /// </summary>
        public ActionStep(string caption, Type type, int weight = 1) : this(caption, () => Startup.LoadStaticConstructors(type), weight)
        {
        }

        private Action Action { get; }
        
        public string Caption { get; }
        
        public int Weight { get; }
        
        /// <summary>
        /// Exceptions propagate to the caller, unlike Check.Run, which turns them into a failed
        /// result.
        /// </summary>
        public void Run()
        {
            Action.Invoke();    
        }
    }
}
