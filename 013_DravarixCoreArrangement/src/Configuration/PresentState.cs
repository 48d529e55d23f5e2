/*
 * Marks a property as present, adding no members beyond State.
 */
namespace Dravarix.Core.Arrangement.Configuration
{
    public class PresentState : State, IPresentState
    {
        public PresentState(string caption, IProperty property)
            : base(caption, property)
        {
        }
    }
}
