/*
 * Base for PML-callable objects that show one Windows form per concrete wrapper type. Forms live
 * in a static dictionary keyed by the subclass type, so different instances of one wrapper type
 * share and refocus the same form. Closing the form, or the main window exiting, removes the
 * entry, detaches the exit handler and disposes the form.
 */
using Dravarix.Base.Addin;
using Dravarix.Core.App;
using Dravarix.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dravarix.Core.PmlNet
{
    [PmlNetCallable]
    public abstract class PmlNetFormWrapper
    {
        private readonly Type WrapperType;

        /// <summary>
        /// Shared across all wrappers; a type has an entry only while its form is open.
        /// </summary>
        private static readonly Dictionary<Type, Form> Forms = new Dictionary<Type, Form>();

        protected abstract Form CreateForm();

        protected PmlNetFormWrapper()
        {
            this.WrapperType = this.GetType();
        }

        protected Form Form
        {
            get
            {
                if (Forms.TryGetValue(WrapperType, out Form form))
                {
                    return form;
                }

                return null;
            }
        }

        [PmlNetCallable]
        public void Show()
        {
            ShowAndReturnForm();
        }

        public Form ShowAndReturnForm()
        {
            if (!LicenseCheck.CheckAndWarn())
            {
                return null;
            }

            Form form = null;
            AvevaExceptionHandling.WrapPmlException(() =>
            {
                if (!Forms.TryGetValue(WrapperType, out form))
                {
                    form = CreateForm();
                    form.FormClosed += OnFormClosed;
                    Forms[WrapperType] = form;
                    // Attached only when a form is created and detached on close, so there is one
                    // handler per open form.
                    AvevaMainForm.Exiting += OnMainFormExiting;
                }

                form.Show(AddinConfiguration.GetMainWindow());
                form.Focus();
            });

            return form;
        }

        private void OnMainFormExiting(object sender, EventArgs e)
        {
            AvevaMainForm.Exiting -= OnMainFormExiting;
            this.Form?.Close();
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Nothing to clean up if the entry is already gone.
            if (!Forms.TryGetValue(WrapperType, out Form form))
            {
                return;
            }

            try
            {
                // The subclass hook runs first; the finally block still detaches, removes and
                // disposes even if the hook throws.
                OnFormClosed();
            }
            finally
            {
                AvevaMainForm.Exiting -= OnMainFormExiting;
                Forms.Remove(WrapperType);
                form.Dispose();
            }
        }

        protected virtual void OnFormClosed()
        {
        }
    }
}
