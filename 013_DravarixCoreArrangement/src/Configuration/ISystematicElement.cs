/*
 * Contract for an element bound to a WinForms control with a settable parent, restyled by Adapt
 * and moved by ChangeParent. TChild appears in no member.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dravarix.Core.Arrangement.Configuration
{
    public interface ISystematicElement<TParent, TChild>
    {
        Control Control { get; }
        TParent Parent { get; set; }

        void Adapt(Color color, Font font);

        void ChangeParent(TParent property);
    }
}
