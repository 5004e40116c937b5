/*
 * Lets a List<T> act as a first-in, first-out queue: Enqueue appends at the end, while Peek and
 * Dequeue read index 0 and throw InvalidOperationException when the list is empty.
 */
namespace MelveTia
{
    using System;
    using System.Collections.Generic;

    public static class ListExtensions
    {
        public static void Enqueue<T>(this List<T> list, T t)
        {
            list.Add(t);
        }

        public static T Peek<T>(this List<T> list)
        {
            if (list.Count > 0)
            {
                return list[0];
            }

            throw new InvalidOperationException("The Queue<" + typeof(T) + "> is empty.");
        }

        public static T Dequeue<T>(this List<T> list)
        {
            if (list.Count > 0)
            {
                T result = list[0];
                // RemoveAt(0) shifts every remaining element down one slot, so each Dequeue costs
                // time proportional to the list length.
                list.RemoveAt(0);
                return result;
            }

            throw new InvalidOperationException("The Queue<" + typeof(T) + "> is empty.");
        }
    }
}
