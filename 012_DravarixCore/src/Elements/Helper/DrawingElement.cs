/*
 * Base for drawing elements that adds read and write access to the FUNC attribute, stored as a
 * plain string on the wrapped database element.
 */
using Aveva.Core.Database;

namespace Dravarix.Core.Elements.Helper
{
    internal abstract class DrawingElement : Element, IDrawingElement
    {
        protected DrawingElement(DbElement dbElement, DbElementType expectedType)
            : base(dbElement, expectedType)
        {
        }

        public string Function
        {
            get => DbElement.GetString(DbAttributeInstance.FUNC);
            set => DbElement.SetAttribute(DbAttributeInstance.FUNC, value);
        }
    }
}
