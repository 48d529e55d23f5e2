using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using System;
using System.Linq;
using System.Windows.Forms;
using Aveva.Core.Geometry;
using d = Aveva.Core.Database;
using Aveva.Core.Utilities;
using Aveva.Core;
using Dravarix.Base.Utils;
using Dravarix.Core.Exceptions;
using Dravarix.Core.PmlNet;
using Dravarix.Core.PmlNet.Reflection;
using Aveva.Core.Maths.Geometry;
using Aveva.Core.PMLNet;
using Dravarix.Base.Catalog;
using Dravarix.Base.Geometry;

namespace Dravarix.Core
{
public static class AvevaMainForm
{
        private static EventHandler ExitingHandler;

        private static EventHandler ExitedHandler;

        /// <summary>
        /// Fires when the Platform is closing, but before the UI is destroyed.
        /// </summary>
        public static event EventHandler Exiting
        {
            add
            {
                lock (EventHandlerLock)
                {
                    if (ExitingHandler == null)
                    {
                        PdmsApplication.BeforeFinished += OnBeforeFinished;
                    }
                    ExitingHandler += value;
                }
            }
            remove
            {
                lock (EventHandlerLock)
                {
                    ExitingHandler -= value;
                    if (ExitingHandler == null)
                    {
                        PdmsApplication.BeforeFinished -= OnBeforeFinished;
                    }
                }
            }
        }

        private static void OnBeforeFinished(object sender, EventArgs e)
        {
            ExitingHandler?.Invoke(sender, e);
        }

        /// <summary>
        /// Fires when the UI has been destroyed, but before the Platform is closed.
        /// </summary>
        public static event EventHandler Exited
        {
            add
            {
                lock (EventHandlerLock)
                {
                    if (ExitedHandler == null)
                    {
                        PdmsApplication.Finished += OnFinished;
                    }
                    ExitedHandler += value;
                }
            }
            remove
            {
                lock (EventHandlerLock)
                {
                    ExitedHandler -= value;
                    if (ExitedHandler == null)
                    {
                        PdmsApplication.Finished -= OnFinished;
                    }
                }
            }
        }

        private static void OnFinished(object sender, EventArgs e)
        {
            ExitedHandler?.Invoke(sender, e);
        }

        public static Form Instance => AvevaDependencyResolver.GetWindowManager().MainForm;

        public static bool AllEnabled => AvevaDependencyResolver.GetWindowManager().Enabled;

        private static readonly object EventHandlerLock = new object();
}

}

namespace Dravarix.Core.Utils
{
    /// <summary>
    /// Immutable range of 2 doubles.
    /// </summary>
    public struct SimpleRange
    {
        /// <summary>
        /// Minumum of both ranges.
        /// </summary>
        public double From { get; }

        /// <summary>
        /// Maximum of both ranges.
        /// </summary>
        public double To { get; }

        /// <summary>
        /// Creates a new range from two doubles.
        /// </summary>
        /// <param name="from">Start or end.</param>
        /// <param name="to">End or start.</param>
        public SimpleRange(double from, double to)
            : this()
        {
            this.From = Math.Min(from, to);
            this.To = Math.Max(from, to);
        }

        /// <summary>
        /// Gets the value as it is, if it is inside the range, otherwise the nearest border of the range.
        /// </summary>
        /// <param name="desired">Value to test.</param>
        /// <returns><see cref="From"/> if <paramref name="desired"/> is less than <see cref="From"/>,
        ///     <see cref="To"/> if <paramref name="desired"/> is greater than <see cref="To"/>,
        ///     <paramref name="desired"/> otherwise.</returns>
        public double GetWithin(double desired)
        {
            if(desired < From)
            {
                return From;
            }
            else if(To < desired)
            {
                return To;
            }
            else
            {
                return desired;
            }
        }
    }

    /// <summary>
    /// Provides convenience methods for try-counter use.
    /// </summary>
    public static class Execute
    {
        /// <summary>
        /// Tries to execute an action silently.
        /// </summary>
        /// <param name="action"></param>
        /// <returns>True, of successful, false if an exception was thrown.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="action"/> is <c>null</c>.</exception>
        public static bool TrySilentCatch(System.Action action)
        {
            if(action is null) throw new ArgumentNullException(nameof(action));

            try
            {
                action();
                return true;
            }
            catch(Exception)
            {
                // Silently ignore exception
                return false;
            }
        }
    }
}
