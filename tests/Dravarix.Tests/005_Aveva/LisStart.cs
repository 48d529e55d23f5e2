using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dravarix.Base.Addin;
using Dravarix.Core.PmlNet;
using Dravarix.Dralavik.Aveva;
using Dravarix.Dralavik.TrunnionLugTool;
using Stubs.Aveva;
using Stubs.DravarixPml;

namespace Dravarix.Tests.DralavikAveva
{
    /// <summary>
    ///     The add-in started as the host starts it (examples/HostStart): a project whose pmllib holds the add-in's PML
    ///     package and no licence file, LisAddin.Startup, then one PML-callable call. Each start runs in an application
    ///     domain of its own, as the start-up runs once a program. The message boxes it shows are closed, as the user
    ///     would, and their titles kept.
    /// </summary>
    public class LisStart : MarshalByRefObject
    {
        public static LisStartResult InOwnDomain(string folder, string call)
        {
            var domain = AppDomain.CreateDomain(folder, null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var start = (LisStart)domain.CreateInstanceAndUnwrap(typeof(LisStart).Assembly.FullName, typeof(LisStart).FullName);
                return start.Run(folder, call);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public LisStartResult Run(string folder, string call)
        {
            var captions = new List<string>();
            var closer = new Timer { Interval = 50 };
            closer.Tick += (sender, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                {
                    captions.Add(box.Text);
                    box.Close();
                }
            };
            closer.Start();
            var console = new StringWriter();
            Console.SetOut(console);

            var pmllib = HostProject.Open("LIS", Path.Combine(Path.GetTempPath(), "dravarix-" + Process.GetCurrentProcess().Id, folder));
            DravarixPmlPackage.Install("lis", "3.0");
            new LisAddin().Startup(pmllib);
            if (call == "LisTrunnionLugToolForm.Show") new LisTrunnionLugToolForm().Show();
            else new PmlToolLoader().Show(call);
            closer.Dispose();

            return new LisStartResult
            {
                Console = console.ToString(),
                MessageBoxes = captions.ToArray(),
                OpenForms = Application.OpenForms.Cast<Form>().Select(f => f.Name).ToArray(),
                Module = CurrentAveva.Module,
                StoringEnabled = AddinFeatures.StoringEnabled,
                HelpFilePath = AddinFeatures.HelpFilePath,
            };
        }
    }

    [Serializable]
    public class LisStartResult
    {
        public string Console;
        public string[] MessageBoxes;
        public string[] OpenForms;
        public AvevaModule Module;
        public bool StoringEnabled;
        public string HelpFilePath;
    }
}
