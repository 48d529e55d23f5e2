/*
 * Pairs a value with a declared Type that Create checks once; the private constructor forces all
 * construction through Create.
 */
using System;

namespace Dravarix.Base.Utils
{
    public class TypedObject: ITypedObject
    {
        public static ITypedObject Create(Type type, object value)
        {
            // A null value passes with any type, and otherwise subtypes fit:
            // Create(typeof(object), "x") works, while Create(typeof(int), "x") throws.
            if (value != null && !type.IsInstanceOfType(value))
            {
                throw new ArgumentException("Given object type '" + type.Name + "' does not match the actual object type '" + value.GetType().Name + "'");
            }
            return new TypedObject(type, value);
        }
        private TypedObject(Type type, object value)
        {
            Type = type;
            Object = value;
        }

        public Type Type { get; }

        public object Object { get; }
    }
}
