/*
 * Step for the progress dialog that holds a caption, a weight and a delegate, and whose Run simply
 * invokes the delegate. Weight defaults to 1, so steps given no weight get equal shares of the
 * bar.
 */
using System;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Interop.WindowsForms.ProgressControls
{
    /// <summary>
    /// A generic progress-bar-step that performs the given action in its 'Run' method
    /// </summary>
    public class ActionStep : IStep
    {
        private Action Action { get; }

        public string Caption { get; }

        public int Weight { get;}

        public ActionStep(string caption, Action action, int weight = 1)
        {
            this.Action = action;
            this.Caption = caption;
            this.Weight = weight;
        }

        /// <summary>
        /// A progress-bar-step to forcibly load all static constructors of a class (useful for test running so that tests don't spend
        /// all their time executing a static constructor (thereby showing an unrepresentative result in the test UI))
        /// </summary>
        public ActionStep(string caption, Type type, int weight = 1) :
            this(caption, () => Startup.LoadStaticConstructors(type), weight)
        {
        }

        /// <summary>
        /// For the Type constructor, the lambda defers Startup.LoadStaticConstructors until Run, so
        /// nothing is loaded when the step is created.
        /// </summary>
        public void Run() => this.Action();
    }
}
