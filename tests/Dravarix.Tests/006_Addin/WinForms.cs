using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dravarix.Tests.Addin
{
    /// <summary>
    ///     The screens and the static configuration of the add-in in these tests are used by one test at a time, with no other test running.
    /// </summary>
    [CollectionDefinition("006 Addin", DisableParallelization = true)]
    public class AddinCollection
    {
    }

    internal static class WinForms
    {
        /// <summary>
        ///     Acts on the next form that is shown, e.g. a modal dialog.
        /// </summary>
        public static void WhenShown(Action<Form> act)
        {
            var timer = new Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }

                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        public static T Find<T>(this Control parent, Func<T, bool> predicate = null) where T : Control
        {
            return parent.Controls.OfType<T>().First(c => predicate == null || predicate(c));
        }
    }

    /// <summary>
    ///     The site of a control in a designer.
    /// </summary>
    internal class DesignSite : ISite
    {
        public IComponent Component => null;
        public IContainer Container => null;
        public bool DesignMode => true;
        public string Name { get; set; }
        public object GetService(Type serviceType) => null;
    }
}
