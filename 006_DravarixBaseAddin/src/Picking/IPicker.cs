using System;
using System.Windows.Forms;

namespace Dravarix.Base.Addin.Picking
{
    public interface IPicker
    {
        /// <summary>
        /// Prompt that is provided by the method StartPick that starts this instance of a IPicker.
        /// </summary>
        string Prompt { get; }

        /// <summary>
        ///     Checks if the IPicker instance is currently active, i.e. in "Picking mode".
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        ///     Starts selection of a geometry position or element.
        /// </summary>
        /// <param name="prompt">
        ///     Prompt to be showed.
        ///     Leave this empty to show the prompt configured by the application's administrator;
        ///     the prompt will be null in case of errors.
        /// </param>
        void StartPick(string prompt = null);

        /// <summary>
        ///     Returns to normal mode i.e. closes the "Picking mode" without the result being usable.
        /// </summary>
        void StopPick();

        /// <summary>
        /// Tell the picker to check the state of the checkbox along with its state changes.
        /// The checkbox will be checked while the picker is active and unchecked when it is not active.
        /// If the checkbox is enabled externally, the next start or stop of the picker will reset it.
        /// </summary>
        /// <param name="checkBox"> Checkbox that will display the state of this picker.</param>
        /// <remarks>
        /// This method will override the picker's own `Started` or `Closed` event handlers.
        /// </remarks>
        void LinkCheckBox(CheckBox checkBox);

        /// <summary>
        ///     Fires when the picking process started.
        /// </summary>
        event EventHandler Started;

        /// <summary>
        ///     Fires when a surveying element or position has been picked.
        /// </summary>
        event EventHandler<PickEventArgs> Picked;

        /// <summary>
        ///     Fires when the picking process closed.
        /// </summary>
        event EventHandler Closed;
    }
}
