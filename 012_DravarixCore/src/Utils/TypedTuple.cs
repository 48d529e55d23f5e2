/*
 * Holds a fixed list of references of one type that can be enumerated or deconstructed into one to
 * eight variables. Each Deconstruct overload first calls CheckSize, so var (a, b) = tuple succeeds
 * only when exactly two objects were given.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Concurrent;

// ReSharper disable All

namespace Dravarix.Core.Utils;

public class TypedTuple<T> : IEnumerable<T> where T : class
{
    private T[] Objects { get; }

    /// <summary>
    /// ToArray copies the params array, so later changes to an array the caller passed in do not
    /// reach this tuple.
    /// </summary>
    public TypedTuple(params T[] objects) => Objects = objects.ToArray();

    private void CheckSize(int expectedSize)
    {
        // An exact match is required: three stored objects deconstructed into two throw, and so do
        // too few objects.
        if (Objects.Length != expectedSize)
        {
            throw new InvalidOperationException($"Expected to deconstruct {Objects.Length} objects, but " +
                                                $"{expectedSize} were requested.");
        }
    }

    public void Deconstruct(out T first)
    {
        CheckSize(1);
        // The order of the constructor arguments becomes the order of the out parameters.
        first = Objects[0];
    }

    public void Deconstruct(out T first, out T second)
    {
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
    
    public void Deconstruct(out T first, out T second, out T third, out T forth, out T fifth, out T sixth, out T seventh,
                            out T eighth)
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

    /// <summary>
    /// The cast to IEnumerable&lt;T&gt; gets the array's generic enumerator, which yields the
    /// objects in constructor order.
    /// </summary>
    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>) Objects).GetEnumerator();

    /// <summary>
    /// Non-generic enumeration forwards to the generic enumerator.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
