/*
 * Tests the utility code: keyed registries (StringPropertyRegistry, Gatherer, Mapper) and their
 * read-only views, DravarixLog's prefixes, ReflectionHelper and the event managers, AppTools,
 * SimpleRange, and MinimumBy/MaximumBy. LogRecorder adds itself to DravarixLog.Loggers once,
 * through its static constructor. Tests call Listen so the recorder is in place before they log,
 * then ask Printed for an exact message. Messages are never cleared, so Printed sees everything
 * logged since then, whatever test logged it. Both classes that log share the "011 DravarixLog"
 * collection and run one after another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Extensions;
using Dravarix.Base.Utils.Misc;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;
using Dravarix.Base.Utils.Registration.Wrapper;
using Dravarix.Core.Utils;
using SimpleRange = Dravarix.Base.Utils.Misc.SimpleRange;
using Xunit;

namespace Dravarix.Tests.Utils
{
    public interface INamed
    {
        string Name { get; }
    }

    public class Named : INamed
    {
        public Named(string name) => Name = name;

        public string Name { get; }

        /// <summary>
        /// Log messages show items through this, so a null Name prints as "item " with a trailing
        /// space.
        /// </summary>
        public override string ToString() => "item " + Name;
    }

    /// <summary>
    /// Records what DravarixLog prints; added once, as the program adds its own logger.
    /// </summary>
    public class LogRecorder : ILogger
    {
        /// <summary>
        /// Shared by all instances; every access locks the list.
        /// </summary>
        private static readonly List<string> Lines = new List<string>();

        /// <summary>
        /// A static constructor runs once, before the first use of the type, so the recorder is
        /// added exactly once.
        /// </summary>
        static LogRecorder() => DravarixLog.Loggers.Add(new LogRecorder());

        /// <summary>
        /// Empty on purpose: calling it is enough to trigger the static constructor.
        /// </summary>
        public static void Listen()
        {
        }

        public void Print(string message)
        {
            lock (Lines) Lines.Add(message);
        }

        public static bool Printed(string message)
        {
            lock (Lines) return Lines.Contains(message);
        }
    }

    [Collection("011 DravarixLog")]
    public class RegistryTests
    {
        private static readonly Named A = new Named("a"), B = new Named("b");

        public RegistryTests() => LogRecorder.Listen();

        [Fact]
        public void RegistryFindsItemsByTheKeyTakenFromThem()
        {
            // The key of each item is taken from the item itself through the selector.
            IRegistry<string, Named> registry = new StringPropertyRegistry<Named>(n => n.Name);
            registry.Register(A);
            registry.Register(B);

            Assert.True(registry.TryGet("b", out var found));
            Assert.Same(B, found);
            Assert.Same(A, registry.Get("a"));
            Assert.Null(registry.GetOrNull("c"));
            Assert.True(registry.Contains("a"));
            // GetAll yields the items in registration order.
            Assert.Equal(new[] { A, B }, registry.GetAll());
            // Get throws for a missing key, while GetOrNull returns null and TryGet returns false.
            Assert.Throws<KeyNotFoundException>(() => registry.Get("c"));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void EmptyKeysFindNothing(string key)
        {
            var registry = new StringPropertyRegistry<Named>(n => n.Name);
            registry.Register(new Named(""));

            Assert.False(registry.Contains(key));
            Assert.False(registry.TryGet(key, out _));
            Assert.Null(registry.GetOrNull(key));
        }

        [Fact]
        public void RegistryReportsRepeatsAndKeepsTheFirstItemUnderAKey()
        {
            var registry = new StringPropertyRegistry<Named>(n => n.Name);
            var secondA = new Named("a");
            var unnamed = new Named(null);

            // A second item under "a" is logged and dropped, and A stays.
            registry.Register(A);
            registry.Register(secondA);
            Assert.Same(A, registry.Get("a"));
            registry.Register(A);
            // Registering A again is logged as a repeated item, and a null key is logged with the
            // doubled space from ToString.
            registry.Register(unnamed);

            Assert.True(LogRecorder.Printed("Error: Index a of item item a already added."));
            Assert.True(LogRecorder.Printed("Error: Item item a already added."));
            Assert.True(LogRecorder.Printed("Error: Index of item item  is null."));
            Assert.Equal(new[] { A }, registry.GetAll());
        }

        [Fact]
        public void RegisterByIndexAddsAnotherKeyForTheItem()
        {
            var registry = new StringPropertyRegistry<Named>(n => n.Name);

            // RegisterByIndex adds alias keys; the test expects A under its own name "a" as well,
            // while GetAll lists it once.
            registry.RegisterByIndex("alias", A);
            registry.RegisterByIndex("other", A);

            Assert.Same(A, registry.Get("a"));
            Assert.Same(A, registry.Get("alias"));
            Assert.Same(A, registry.Get("other"));
            Assert.Single(registry.GetAll());
        }

        [Fact]
        public void ReadonlyViewsHandOutTheItemsAsTheirInterface()
        {
            var registry = new StringPropertyRegistry<Named>(n => n.Name);
            registry.Register(A);
            var gatherer = new Gatherer<string, Named>();
            gatherer.Register("x", A);
            gatherer.Register("x", B);

            // The three type arguments are key, item type and the interface handed out.
            IReadonlyRegistry<string, INamed> view = registry.AsReadonly<string, Named, INamed>();
            var groups = gatherer.AsReadonly<string, Named, INamed>();

            Assert.True(view.TryGet("a", out var found));
            Assert.Same(A, found);
            Assert.Null(view.GetOrNull("b"));
            Assert.Equal(new INamed[] { A }, view.GetAll());
            // The Gatherer view returns every item collected under "x", in order.
            Assert.Equal(new INamed[] { A, B }, groups.Get("x"));
            Assert.Null(groups.GetOrNull("y"));
            Assert.True(groups.Contains("x"));
        }

        [Fact]
        public void GathererCollectsItemsUnderAKeyOnce()
        {
            var gatherer = new Gatherer<string, Named>();
            gatherer.Register("x", A);
            // The same item under the same key is logged and kept once.
            gatherer.Register("x", A);
            gatherer.Register("y", B);
            // A null key is logged and the item is not stored; GetAll then yields 2 entries.
            gatherer.Register(null, B);

            Assert.True(gatherer.TryGet("x", out var list));
            Assert.Equal(new[] { A }, list);
            Assert.Equal(2, gatherer.GetAll().Count());
            Assert.False(gatherer.TryGet(null, out _));
            Assert.Null(gatherer.GetOrNull("z"));
            Assert.True(LogRecorder.Printed("Error: Item item a already registered for index x."));
            Assert.True(LogRecorder.Printed("Error: Index of item item b is null."));
        }

        [Fact]
        public void MapperKeepsTheFirstItemOfAKey()
        {
            var mapper = new Mapper<string, Named>();
            mapper.Register("k", A);
            // B under "k" is logged and ignored, while A may also stand under "j" and is still
            // listed once by GetAll.
            mapper.Register("k", B);
            mapper.Register("j", A);

            Assert.Same(A, mapper.Get("k"));
            Assert.Same(A, mapper.Get("j"));
            Assert.Equal(new[] { A }, mapper.GetAll());
            Assert.True(LogRecorder.Printed("Error: Index k of item item b already added."));
        }
    }

    [Collection("011 DravarixLog")]
    public class AppTests
    {
        /// <summary>
        /// Raised directly by the event-manager test below.
        /// </summary>
        public static event EventHandler Happened;

        public event EventHandler InstanceHappened;

        public AppTests() => LogRecorder.Listen();

        [Fact]
        public void LogPrefixesEachKindAndLeavesOutDebugLines()
        {
            DravarixLog.Info("info 011");
            DravarixLog.Warning("warning 011");
            DravarixLog.Error("error 011");
            // Raw prints without a prefix, while Debug and Catalog lines are not printed in either
            // form.
            DravarixLog.Raw("raw 011");
            DravarixLog.Debug("debug 011");
            DravarixLog.Catalog("catalog 011");

            Assert.True(LogRecorder.Printed("Info: info 011"));
            Assert.True(LogRecorder.Printed("Warning: warning 011"));
            Assert.True(LogRecorder.Printed("Error: error 011"));
            Assert.True(LogRecorder.Printed("raw 011"));
            Assert.False(LogRecorder.Printed("debug 011") || LogRecorder.Printed("Debug: debug 011"));
            Assert.False(LogRecorder.Printed("catalog 011") || LogRecorder.Printed("Catalog: catalog 011"));
        }

        [Fact]
        public void ReflectionHelperCallsFunctionsByName()
        {
            // The function is looked up by name and parameter types.
            var max = ReflectionHelper.CreateStaticFunc(typeof(Math), "Max", typeof(int), typeof(int));
            // Enumerable.Empty is closed over int before it is called.
            var empty = ReflectionHelper.CreateStaticGenericFunc(typeof(Enumerable), "Empty", new[] { typeof(int) });
            // For an instance function, the first Execute argument is the target:
            // "abcd".Substring(2) = "cd".
            var substring = ReflectionHelper.CreateInstanceFunc(typeof(string), "Substring", typeof(int));
            var assembly = ReflectionHelper.GetAssembly("Dravarix.Base.Utils");

            Assert.Equal(4, max.Execute(3, 4));
            Assert.Empty((IEnumerable<int>)empty.Execute());
            Assert.Equal("cd", substring.Execute("abcd", 2));
            // The type name is taken relative to the assembly name, so "App.DravarixLog" resolves
            // in Dravarix.Base.Utils.
            Assert.Same(typeof(DravarixLog), ReflectionHelper.GetType(assembly, "App.DravarixLog"));
            Assert.False(ReflectionHelper.TryGetType(assembly, "App.Missing", out _));
        }

        [Fact]
        public void ReflectionHelperReportsWhatItCannotFind()
        {
            // A missing function throws a plain Exception whose message lists the parameter types
            // by short name, and the same message is logged as an error.
            var error = Assert.Throws<Exception>(() => ReflectionHelper.CreateStaticFunc(typeof(Math), "Nothing", typeof(int)));

            Assert.Equal("Type 'System.Math' does not contain a function 'Nothing' with parameter types 'Int32'", error.Message);
            Assert.True(LogRecorder.Printed("Error: " + error.Message));
            Assert.Throws<Exception>(() => ReflectionHelper.GetAssembly("No.Such.Assembly"));
            Assert.Throws<Exception>(() => ReflectionHelper.GetType(null, "App.Missing"));
            Assert.Throws<Exception>(() => ReflectionHelper.CreateStaticEvent(typeof(AppTests), "Nothing"));
        }

        [Fact]
        public void EventManagersAddAndRemoveHandlers()
        {
            var calls = 0;
            Action<object, EventArgs> handler = (sender, args) => calls++;
            // The static manager wraps Happened; the instance manager binds InstanceHappened to
            // this test object.
            IEventFuncManager staticEvent = new StaticEventFuncManager(ReflectionHelper.CreateStaticEvent(typeof(AppTests), nameof(Happened)));
            IEventFuncManager instanceEvent = new InstanceEventFuncManager(this, ReflectionHelper.CreateInstanceEvent(typeof(AppTests), nameof(InstanceHappened)));

            staticEvent.Add(handler);
            instanceEvent.Add(handler);
            Happened?.Invoke(null, EventArgs.Empty);
            InstanceHappened?.Invoke(this, EventArgs.Empty);
            staticEvent.Remove(handler);
            instanceEvent.Remove(handler);

            // Each event fires once, so there are 2 calls. After Remove both events are null
            // again, with no handler left behind.
            Assert.Equal(2, calls);
            Assert.Null(Happened);
            Assert.Null(InstanceHappened);
        }

        [Fact]
        public void ToolsAreFoundByTheirId()
        {
            // The tool is kept under its id, and it counts as available even though its factory
            // returns null.
            var tool = AppTools.Add("011 test tool", id => null);

            Assert.Same(tool, AppTools.GetOrNull("011 test tool"));
            Assert.True(tool.IsAvailable());
            Assert.Null(AppTools.GetOrNull("011 no tool"));
        }
    }

    public class ValueTests
    {
        [Theory]
        [InlineData(5, 3)]
        [InlineData(-1, 1)]
        [InlineData(2, 2)]
        public void RangeKeepsValuesWithinItsBounds(double desired, double expected)
        {
            // The bounds are given high first; 5 clamps to 3, -1 clamps to 1, and 2 stays.
            Assert.Equal(expected, new SimpleRange(3, 1).GetWithin(desired));
        }

        [Fact]
        public void MinimumAndMaximumByKeepTheFirstBestAndHandleEmptySequences()
        {
            var words = new[] { "bb", "a", "c", "dd" };

            // "a" and "c" tie at length 1, and "bb" and "dd" tie at length 2; the first of each
            // tie wins.
            Assert.Equal("a", words.MinimumBy(w => w.Length));
            Assert.Equal("bb", words.MaximumBy(w => w.Length));
            // An empty sequence gives the fallback's value, the OrDefault form gives null, and
            // MaximumBy without a fallback throws InvalidOperationException.
            Assert.Equal("none", new string[0].MinimumBy(w => w.Length, () => "none"));
            Assert.Null(new string[0].MinimumByOrDefault(w => w.Length));
            Assert.Throws<InvalidOperationException>(() => new string[0].MaximumBy(w => w.Length));
        }
    }
}
