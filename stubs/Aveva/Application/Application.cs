// Stand-in of the CAD host's API (Aveva.Core, Aveva.Core3D.Graphics, Aveva.Pdms.Shared and .Database,
// Aveva.ApplicationFramework.Presentation): the application, graphics and UI services the code reaches,
// as plain state and event sources. Nothing is drawn: the draw list keeps its members and highlights,
// the 3D view keeps its camera values, and HostProject raises the events (closing, selection, ...).
using System;
using System.Collections.Generic;
using System.Linq;
using Aveva.Core.Database;

namespace Aveva.Core
{
    public static class PdmsApplication
    {
        /// <summary>The program is closing, the UI still exists.</summary>
        public static event EventHandler BeforeFinished;

        /// <summary>The UI is gone, the program is about to end.</summary>
        public static event EventHandler Finished;

        internal static void Finish()
        {
            BeforeFinished?.Invoke(null, EventArgs.Empty);
            Finished?.Invoke(null, EventArgs.Empty);
        }
    }
}

namespace Aveva.Core.Graphics
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Aveva.Core.Settings
{
    /// <summary>The namespace is imported by the code; nothing in it is used.</summary>
    internal static class NamespaceMarker
    {
    }
}

namespace Aveva.Core3D.Graphics
{
    public class Colour
    {
        internal Colour(int index, int red, int green, int blue)
        {
            Index = index;
            Red = red;
            Green = green;
            Blue = blue;
        }

        public int Index { get; }
        public int Red { get; }
        public int Green { get; }
        public int Blue { get; }
    }

    public static class Colours
    {
        internal static readonly List<Colour> Table = new List<Colour>();

        public static Colour[] ColourTable() => Table.ToArray();
    }

    public enum DrawListChangeType
    {
        Added,
        Removed,
    }

    public class DrawListEventArgs : EventArgs
    {
        internal DrawListEventArgs(DrawListChangeType changeType) { ChangeType = changeType; }

        public DrawListChangeType ChangeType { get; }
    }

    public class DrawListMember
    {
        internal DrawListMember(DbElement element) { DbElement = element; }

        public DbElement DbElement { get; }
    }

    /// <summary>The elements drawn in the current view, and which of them are highlighted.</summary>
    public class DrawList
    {
        internal readonly List<DbElement> Elements = new List<DbElement>();

        internal readonly HashSet<DbElement> Highlighted = new HashSet<DbElement>();

        public DrawListMember[] Members() => Elements.Select(e => new DrawListMember(e)).ToArray();

        public void Highlight(DbElement[] elements) => Highlighted.UnionWith(elements);

        public void Unhighlight(DbElement[] elements) => Highlighted.ExceptWith(elements);
    }

    public class DrawListManager
    {
        public static DrawListManager Instance { get; } = new DrawListManager();

        public static event EventHandler<DrawListEventArgs> Changed;

        public DrawList CurrentDrawList { get; } = new DrawList();

        internal void Add(DbElement element)
        {
            CurrentDrawList.Elements.Add(element);
            Changed?.Invoke(this, new DrawListEventArgs(DrawListChangeType.Added));
        }

        internal void Remove(DbElement element)
        {
            CurrentDrawList.Elements.Remove(element);
            Changed?.Invoke(this, new DrawListEventArgs(DrawListChangeType.Removed));
        }
    }

    public class View3DEventArgs : EventArgs
    {
    }

    /// <summary>A 3D view's camera: looking along a direction through a point, at a radius.</summary>
    public class View3D
    {
        private double[] Direction = { 0, 1, 0 };
        private double[] ThruPoint = { 0, 0, 0 };
        private double Radius = 1000;

        public event EventHandler<View3DEventArgs> ViewTransformationChanged;

        public bool PerspectiveMode { get; set; }

        public double[] GetDirection() => (double[])Direction.Clone();

        public double[] GetThruPoint() => (double[])ThruPoint.Clone();

        public double GetRadius() => Radius;

        public void SetRadius(double radius) => Radius = radius;

        /// <summary>Applies the camera: tells the listeners that the view changed.</summary>
        public void MapView() => ViewTransformationChanged?.Invoke(this, new View3DEventArgs());

        internal void Look(double[] direction, double[] thruPoint)
        {
            Direction = direction;
            ThruPoint = thruPoint;
            MapView();
        }
    }
}

namespace Aveva.Pdms.Shared
{
    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public class Selection
    {
        public static Selection CurrentSelection { get; } = new Selection();

        public static event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public Aveva.Pdms.Database.DbElement[] Members { get; private set; } = new Aveva.Pdms.Database.DbElement[0];

        internal void Select(DbElement[] elements)
        {
            Members = elements.Select(e => new Aveva.Pdms.Database.DbElement(e.Data)).ToArray();
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }
    }
}

namespace Aveva.Pdms.Database
{
    /// <summary>An element handle under the older namespace, as the selection gives it; it is a DbElement.</summary>
    public class DbElement : Aveva.Core.Database.DbElement
    {
        internal DbElement(ElementData data) : base(data) { }
    }

    /// <summary>The attributes the code names under the older namespace: the same attributes.</summary>
    public static class DbAttributeInstance
    {
        public static readonly DbAttribute BANG = Aveva.Core.Database.DbAttributeInstance.BANG;
        public static readonly DbAttribute CUTP = Aveva.Core.Database.DbAttributeInstance.CUTP;
        public static readonly DbAttribute NPOS = Aveva.Core.Database.DbAttributeInstance.NPOS;
        public static readonly DbAttribute OPDI = Aveva.Core.Database.DbAttributeInstance.OPDI;
        public static readonly DbAttribute ORI = Aveva.Core.Database.DbAttributeInstance.ORI;
        public static readonly DbAttribute POS = Aveva.Core.Database.DbAttributeInstance.POS;
    }
}

namespace Aveva.ApplicationFramework.Presentation
{
    /// <summary>A UI command; its checked state may run it when it changes.</summary>
    public class Command
    {
        public virtual bool Checked { get; set; }

        public bool ExecuteOnCheckedChange { get; set; }
    }

    public class CommandCollection
    {
        internal readonly Dictionary<string, Command> ByKey = new Dictionary<string, Command>();

        /// <summary>The command of a key, null when there is none.</summary>
        public Command this[string key] => ByKey.TryGetValue(key, out var command) ? command : null;
    }

    public class CommandManager
    {
        public static CommandManager Instance { get; } = new CommandManager();

        public CommandCollection Commands { get; } = new CommandCollection();
    }

    public class StateButtonTool
    {
        public bool Checked { get; set; }
    }
}
