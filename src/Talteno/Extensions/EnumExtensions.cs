/*
 * Generic helpers that list all values of an enum type T, pick one at random, or convert an int or
 * a name into T.
 */
using System;

namespace Talteno.Extensions
{
    public static class EnumExtensions
    {
        public static T RandomType<T>() where T : struct
        {
            Array values = Enum.GetValues(typeof(T));
            System.Random random = new System.Random();
            // Next(n) yields 0 to n-1, so any entry of the value array can be chosen.
            return (T)values.GetValue(random.Next(values.Length));
        }

        public static T[] AllValues<T>() where T : struct
        {
            Array array = Enum.GetValues(typeof(T));
            T[] values = new T[array.Length];

            for (int i = 0; i < array.Length; i++)
            {
                values[i] = (T)array.GetValue(i);
            }

            return values;
        }

        /// <summary>
        /// Convert int value to enum type
        /// </summary>
        public static T FromInt<T>(int value) where T : struct
        {
            // Unboxing works only when T's underlying type is int, else it throws
            // InvalidCastException; the int is not checked against declared members.
            return (T)((object)value);
        }

        /// <summary>
        /// Convert string value to enum type
        /// </summary>
        public static T FromString<T>(string value) where T : struct
        {
            // Enum.Parse throws on null and on names that match no member.
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
