/*
 * Opens an undo transaction and flags a significant event when AddinFeatures.FullUndo is on;
 * registered as the add-in's SetUndoMark.
 */
using Aveva.Core.Utilities.Undo;
using Dravarix.Base.Addin;

namespace Dravarix.Core.App
{
    internal static class AvevaUndo
    {
        public static void SetUndoMark()
        {
            if (!AddinFeatures.FullUndo) { return; }
            UndoTransaction.GetUndoTransaction().StartTransaction("DravarixAction");
            UndoCaretaker.SignificantEventAboutToHappen();
        }
    }
}
