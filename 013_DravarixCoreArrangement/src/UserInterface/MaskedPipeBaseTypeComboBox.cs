/*
 * Closes the detailed combo box over PipeBaseType. PipeBaseTypeComboBox inherits it unchanged and
 * adds no behavior.
 */
using Dravarix.Base.Utils;
using Dravarix.Core.Arrangement.PipeSupport;
using Dravarix.Core.Arrangement.Properties;
using Dravarix.Core.Arrangement.UserInterface.DetailProviders;
using System.Windows.Forms;
using Dravarix.Core.Interop.WindowsForms;

namespace Dravarix.Core.Arrangement.UserInterface
{
    public class MaskedPipeBaseComboBox : DetailedComboBox<PipeBaseType>
    {
    }
    public class PipeBaseTypeComboBox : MaskedPipeBaseComboBox
    {
    }
}
