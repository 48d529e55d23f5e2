/*
 * Base for framework objects that wrap one typed element: Element exposes it as IElement, and
 * equality, hash code and text all come from the wrapped element.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;

using System;

namespace Dravarix.Core.Hierarchy
{
    /// <summary>
    /// An Dravarix framework object that is uniquely bound to an Dravarix element.
    /// </summary>
    public abstract class ElementBoundObject<T> : IElementWrapper where T : class, IElement
    {
        protected ElementBoundObject(T typedElement)
        {
            TypedElement = typedElement;
        }

        protected T TypedElement { get; }

        public IElement Element => TypedElement;

        /// <summary>
        /// Equal only when the wrapped element implements IEquatable&lt;IAddinElement&gt; and
        /// accepts the other's element; an object that is not an ElementBoundObject&lt;T&gt; passes
        /// null.
        /// </summary>
        public override bool Equals(Object obj) => TypedElement is IEquatable<IAddinElement> equatable && equatable.Equals((obj as ElementBoundObject<T>)?.TypedElement);

        public override int GetHashCode() => TypedElement.GetHashCode();
        public override string ToString() => TypedElement.ToString();
    }
}
