/*
 * Holds a fixed sequence of same-typed references that can be enumerated in order or deconstructed
 * into one to eight variables. Each Deconstruct overload first requires the stored count to equal
 * its number of out variables, then copies the elements by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dravarix.Base.Utils
{
    /// <summary>
    /// Retains type information of the items
    /// </summary>
    public class TypedTuple<T>: IEnumerable<T> where T: class
    {
        private T[] Objects { get; }

        /// <summary>
        /// A call with no arguments yields an empty tuple, which every Deconstruct overload
        /// rejects.
        /// </summary>
        public TypedTuple(params T[] objects)
        {
            // ToArray copies the input, so later changes to the caller's array do not reach this
            // tuple.
            Objects = objects.ToArray();
        }

        private void CheckSize(int expectedSize)
        {
            // Two stored objects deconstructed into three variables throw "Expected to deconstruct
            // 2 objects, but 3 were requested."
            if (Objects.Length != expectedSize)
            {
                throw new InvalidOperationException(
                    string.Format("Expected to deconstruct {0} objects, but {1} were requested.", Objects.Length, expectedSize));
            }
        }

        public void Deconstruct(out T first)
        {
            // Exactly one stored object is required, so an empty tuple throws here rather than
            // failing on the index.
            CheckSize(1);
            first = Objects[0];
        }

        public void Deconstruct(out T first, out T second)
        {
            // var (a, b) = new TypedTuple<string>("x", "y") sets a to "x" and b to "y".
            CheckSize(2);
            first = Objects[0];
            second = Objects[1];
        }

        public void Deconstruct(out T first, out T second, out T third)
        {
            CheckSize(3);
            first = Objects[0];
            second = Objects[1];
            third = Objects[2];
        }

        public void Deconstruct(out T first, out T second, out T third, out T forth)
        {
            CheckSize(4);
            first = Objects[0];
            second = Objects[1];
            third = Objects[2];
            forth = Objects[3];
        }

        public void Deconstruct(out T first, out T second, out T third, out T forth, out T fifth)
        {
            CheckSize(5);
            first = Objects[0];
            second = Objects[1];
            third = Objects[2];
            forth = Objects[3];
            fifth = Objects[4];
        }

        public void Deconstruct(out T first, out T second, out T third, out T forth, out T fifth, out T sixth)
        {
            CheckSize(6);
            first = Objects[0];
            second = Objects[1];
            third = Objects[2];
            forth = Objects[3];
            fifth = Objects[4];
            sixth = Objects[5];
        }

        public void Deconstruct(out T first, out T second, out T third, out T forth, out T fifth, out T sixth, out T seventh)
        {
            CheckSize(7);
            first = Objects[0];
            second = Objects[1];
            third = Objects[2];
            forth = Objects[3];
            fifth = Objects[4];
            sixth = Objects[5];
            seventh = Objects[6];
        }

        public void Deconstruct(out T first, out T second, out T third, out T forth, out T fifth, out T sixth, out T seventh, out T eighth)
        {
            CheckSize(8);
            first = Objects[0];
            second = Objects[1];
            third = Objects[2];
            forth = Objects[3];
            fifth = Objects[4];
            sixth = Objects[5];
            seventh = Objects[6];
            eighth = Objects[7];
        }
        public IEnumerator<T> GetEnumerator()
        {
            // The cast is needed because an array's public GetEnumerator is non-generic, while the
            // IEnumerable<T> view returns the typed enumerator.
            return ((IEnumerable<T>) Objects).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration reuses the typed enumerator.
            return GetEnumerator();
        }
    }
}
