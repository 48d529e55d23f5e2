/*
 * Folder picker with the CommonDialog interface, built around a wrapped OpenFileDialog. Its Title,
 * InitialDirectory and SelectedPath properties pass through to that OpenFileDialog. On Windows
 * major version 6 or later, RunDialog uses reflection on non-public WinForms FileDialog members.
 * These create the native file dialog, add the folder-picking option and attach the events object,
 * then show the dialog. On earlier versions it shows a FolderBrowserDialog instead and copies its
 * chosen path into SelectedPath.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Dravarix.Base.Addin.UserInterface
{
    public class ModernFolderBrowserDialog : CommonDialog
    {
        public ModernFolderBrowserDialog()
        {
            dialog = new OpenFileDialog();
            // Reset applies the folder settings to the new dialog, so they are in place before any
            // property is set.
            Reset();
        }

        public string InitialDirectory
        {
            get { return dialog.InitialDirectory; }
            set { dialog.InitialDirectory = value; }
        }

        public string Title
        {
            get { return dialog.Title; }
            set { dialog.Title = value; }
        }

        public string SelectedPath
        {
            get { return dialog.FileName; }
            set { dialog.FileName = value; }
        }

        public override void Reset()
        {
            dialog.Reset();
            dialog.Filter = "Folders|";
            dialog.AddExtension = false;
            // A folder path is not an existing file, so the file-existence check is turned off.
            dialog.CheckFileExists = false;
            dialog.DereferenceLinks = true;
            dialog.Multiselect = false;
        }

        protected override bool RunDialog(IntPtr hwndOwner)
        {
#pragma warning disable 612
            // Warning 612 is the obsolete-member warning, silenced only around this version check.
            if (Environment.OSVersion.Version.Major >= 6)
#pragma warning restore 612
            {
                Type fileDialogNativeType = typeof(FileDialog).Assembly.GetType("System.Windows.Forms.FileDialogNative");
                Type iFileDialogType = fileDialogNativeType.GetNestedType("IFileDialog", BindingFlags.NonPublic | BindingFlags.Public);
                Type vistaDialogEventsType = typeof(FileDialog).GetNestedType("VistaDialogEvents", BindingFlags.NonPublic | BindingFlags.Public);
                MethodInfo createVistaDialogMethodInfo = typeof(FileDialog).GetMethod("CreateVistaDialog",
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                MethodInfo onBeforeVistaDialogMethodInfo = typeof(FileDialog).GetMethod("OnBeforeVistaDialog",
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                MethodInfo getOptionsMethodInfo = typeof(FileDialog).GetMethod("GetOptions",
                    BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                MethodInfo adviseMethodInfo = iFileDialogType.GetMethod("Advise", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo unAdviseMethodInfo = iFileDialogType.GetMethod("Unadvise", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo setOptionsMethodInfo = iFileDialogType.GetMethod("SetOptions", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo showMethodInfo = iFileDialogType.GetMethod("Show", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                object iFileDialog = createVistaDialogMethodInfo.Invoke(dialog, new object[] { });
                onBeforeVistaDialogMethodInfo.Invoke(dialog, new[] { iFileDialog });
                // The options the managed dialog would use are kept, and only FOS_PICKFOLDERS is
                // added, which makes the native dialog choose folders.
                var options = (uint)getOptionsMethodInfo.Invoke(dialog, new object[] { });
                options |= FOS_PICKFOLDERS;
                setOptionsMethodInfo.Invoke(iFileDialog, new object[] { options });
                object pfde = Activator.CreateInstance(vistaDialogEventsType, new object[] { dialog });
                // Advise hands back its cookie as an out parameter. Reflection writes that value
                // into the same array, at index 1, from where it is read below.
                object[] parameters = new object[] { pfde, 0U };
                adviseMethodInfo.Invoke(iFileDialog, parameters);
                uint cookie = (uint)(parameters[1]);

                try
                {
                    int hResult = (int)showMethodInfo.Invoke(iFileDialog, new object[] { hwndOwner });
                    // The native Show returns an HRESULT; 0 means success, and any other value,
                    // including cancellation, gives false.
                    return hResult == 0;
                }
                finally
                {
                    // The event hookup is removed even when Show throws. KeepAlive stops the
                    // events object from being collected while the native dialog may still call
                    // into it.
                    unAdviseMethodInfo.Invoke(iFileDialog, new object[] { cookie });
                    GC.KeepAlive(pfde);
                }
            }

            // ReSharper disable once RedundantIfElseBlock
            else
            {
                // This local dialog hides the wrapped OpenFileDialog field within this block.
                using (var dialog = new FolderBrowserDialog
                {
                    Description = Title,
                    SelectedPath = InitialDirectory,
                    ShowNewFolderButton = false
                })
                {
                    // ShowDialog wants an IWin32Window owner, so the raw handle is wrapped.
                    if (dialog.ShowDialog(new HwndWrapper(hwndOwner)) != DialogResult.OK)
                        return false;
                    // The setter stores the path in the wrapped dialog's FileName, where
                    // SelectedPath reads it back.
                    SelectedPath = dialog.SelectedPath;
                    return true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing)
                return;
            // The wrapped dialog is disposed only on explicit disposal, and the field is then
            // cleared.
            dialog?.Dispose();
            dialog = null;
        }

        private class HwndWrapper : IWin32Window
        {
            public HwndWrapper(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }

        private const uint FOS_PICKFOLDERS = 0x00000020;

        private OpenFileDialog dialog;
    }
}
