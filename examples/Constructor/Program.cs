// Example: describes a rod hanger (beam bracket, threaded rod, two nuts, pipe clamp) the way the
// customer's support library hands it in, has part 003 build its construction, and prints the parts.
using System;
using DRALAVIK.Support.Interface;
using Dravarix.Dralavik.Constructor;
using Dravarix.Habitus.Model.Catalogs;

internal static class Program
{
    private static void Main()
    {
        Constructor.LogEvent += (sender, e) => Console.WriteLine($"{e.Severity}: {e.Message}");

        // Positions are relative to the pipe centre, Z counted downwards.
        var support = new Support
        {
            Pipe = new Pipe { Diameter = 114.3 },
            PartList =
            {
                new Part { OrderPartNo = "601200-12", Description = "beam bracket", Position = new Point { Z = -900 } },
                new Part { OrderPartNo = "630000-12", Description = "nut", Position = new Point { Z = -850 } },
                new Part { OrderPartNo = "672300-12", Description = "threaded rod", Position = new Point { Z = -900 }, E_Dim = 900 },
                new Part { OrderPartNo = "630000-12", Description = "nut", Position = new Point { Z = -40 } },
                new Part { OrderPartNo = "621200-114", Description = "pipe clamp", PipeDiameter = 114.3 },
            },
        };

        var construction = (ConstructionGroup)Constructor.GetConstructionFor(support);
        Console.WriteLine($"Support at {construction.Position} with {construction.Count} parts:");
        foreach (ConstructionPart part in construction.Members)
        {
            Console.WriteLine($"  {part.Name,-30} {part.Template.Name,-25} at {part.Position}");
        }
    }
}
