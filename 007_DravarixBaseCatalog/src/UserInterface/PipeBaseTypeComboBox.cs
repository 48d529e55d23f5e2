/*
 * Pipe base type combo box inheriting all behaviour from the masked variant.
 */
namespace Dravarix.Base.Catalog.UserInterface
{
    public class PipeBaseTypeComboBox : MaskedPipeBaseComboBox
    {
    }
}
