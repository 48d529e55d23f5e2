/*
 * Specializes the detailed combo box for pipe base types, adding nothing.
 */
using Dravarix.Base.Catalog.Pipework;

namespace Dravarix.Base.Catalog.UserInterface
{
    public class MaskedPipeBaseComboBox : DetailedComboBox<PipeBaseType>
    {
    }
}
