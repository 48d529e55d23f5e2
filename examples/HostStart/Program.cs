// Example: does the host's part and no more. It opens a project in the host stand-in in the folder
// given first, creates the add-in as PML does, calls Startup with the project's pmllib directory, then
// the PML-callable method named next, and prints what came back. A message box the add-in shows is modal
// and would wait for the user: the example closes each after a moment, as the user would, and prints its title.
//   HostStart <project folder> SetCatalogCode <code> | Test | LisTrunnionLugToolForm.Show | PmlToolLoader.Show <tool id>
using System;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Core.PmlNet;
using Dravarix.Dralavik.Aveva;
using Dravarix.Dralavik.TrunnionLugTool;
using Stubs.Aveva;
using Stubs.DravarixPml;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("Usage: HostStart <project folder> SetCatalogCode <code> | Test | LisTrunnionLugToolForm.Show | PmlToolLoader.Show <tool id>");
            return 2;
        }

        var closer = new Timer { Interval = 500 };
        closer.Tick += (sender, e) =>
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
            {
                Console.WriteLine($"Message box \"{box.Text}\" closed");
                box.Close();
            }
        };
        closer.Start();

        var pmllib = HostProject.Open("LIS", args[0]);
        // The project's pmllib holds the add-in's PML package for its prefix "lis", with the PML files of Dralavik 3.0.
        DravarixPmlPackage.Install("lis", "3.0");
        Console.WriteLine($"Project LIS opened, pmllib {pmllib}, PML package Dravarix.Pml {DravarixPmlPackage.Version}");

        var addin = new LisAddin();
        addin.Startup(pmllib);
        Console.WriteLine("Startup returned");

        var argument = args.Length > 2 ? args[2] : "";
        try
        {
            switch (args[1])
            {
                case "SetCatalogCode":
                    addin.SetCatalogCode(argument);
                    break;
                case "Test":
                    addin.Test();
                    break;
                case "LisTrunnionLugToolForm.Show":
                    new LisTrunnionLugToolForm().Show();
                    break;
                case "PmlToolLoader.Show":
                    new PmlToolLoader().Show(argument);
                    break;
                default:
                    Console.WriteLine($"Unknown call {args[1]}");
                    return 2;
            }
        }
        catch (Exception e)
        {
            // PML gets an exception of a PML-callable method as an error, which the host prints.
            Console.WriteLine($"{args[1]} {argument} failed: {e.GetType().Name}: {e.Message}");
            return 1;
        }

        Console.WriteLine($"{args[1]} {argument} returned");
        foreach (var command in HostProject.Commands)
        {
            Console.WriteLine($"PML: {command}");
        }

        return 0;
    }
}
