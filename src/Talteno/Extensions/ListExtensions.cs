using System;
using System.Collections.Generic;

namespace Talteno.Extensions 
{
    public static class ListExtensions
    {
        ///returns index of matching string - similar to IndexOf,
        /// but return -1 if index does not exist
        public static int Index(this List<string> thisString,
            string value)
        {
            // Uses ordinal string equality; a null value matches null entries.
            for (int i = 0; i < thisString.Count; i++)
            {
                if (thisString[i] == value)
                    return i;
            }
            return -1;

        }
    }
}
