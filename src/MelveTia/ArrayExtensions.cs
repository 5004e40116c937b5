/*
 * Formats int and string arrays as bracketed, comma-separated text, keeping a null array ("null")
 * distinct from an empty one ("[]").
 */
using UnityEngine;

namespace MelveTia
{
    public static class ArrayExtensions
    {
        public static string ToDetailedString(this int[] array)
        {
            if (array == null)
            {
                return "null";
            }

            if (array.Length <= 0)
            {
                return "[]";
            }

            string result = "[";
            // The first element gets no leading comma and later ones get one, so {1,2,3} gives
            // "[1,2,3]" with no spaces.
            for (int i = 0; i != array.Length; i++)
            {
                if (i == 0)
                {
                    result += array[i];
                }
                else
                {
                    result += "," + array[i];
                }
            }
            result += "]";
            return result;
        }

        /// <summary>
        /// String elements are appended unquoted, so a null element adds nothing and an element
        /// containing a comma looks like two; {"a",null} gives "[a,]".
        /// </summary>
        public static string ToDetailedString(this string[] array)
        {
            if (array == null)
            {
                return "null";
            }

            if (array.Length <= 0)
            {
                return "[]";
            }

            string result = "[";
            for (int i = 0; i != array.Length; i++)
            {
                if (i == 0)
                {
                    result += array[i];
                }
                else
                {
                    result += "," + array[i];
                }
            }
            result += "]";
            return result;
        }
    }
}
