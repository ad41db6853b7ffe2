using System;

namespace SupernovaPlanGenerator.GA
{
    public class Median
    {
        /// <summary>
        /// Sorts the caller's array in place, since tempArray is the same array; an empty array
        /// throws.
        /// </summary>
        public static double GetMedian(int[] array)
        {
            int[] tempArray = array;
            int count = tempArray.Length;
            Array.Sort(tempArray);
            double medianValue = 0;
            if (count % 2 == 0)
            {
                // count is even, need to get the middle two elements, add them together, then divide by 2
                int middleElement1 = tempArray[(count / 2) - 1];
                // Example: {1, 3, 5, 8} gives (3 + 5) / 2.0 = 4.0.
                int middleElement2 = tempArray[(count / 2)];
                medianValue = (middleElement1 + middleElement2) / 2.0;
            }
            else
            {
                // count is odd, simply get the middle element.
                medianValue = tempArray[(count / 2)];
            }
            return medianValue;
        }
    }
}
