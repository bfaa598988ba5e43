namespace Zalmetro.OpenSim.Utils
{
    /// <summary>
    /// Polygon sort - quicksort for polygons
    /// </summary>
    class Polysort
    {
        private static void Swap<T>(T[] arr, int s, int t)
        {
            T tmp = arr[s];
            arr[s] = arr[t];
            arr[t] = tmp;
        }

        /// <summary>
        /// Hoare-style partition over the inclusive range [a, b]. The pivot is the middle element,
        /// compared by value.
        /// </summary>
        private static void qsort<T>(Ordered<T>[] arr, int a, int b)
        {
            if (a < b)
            {
                int left = a, right = b;
                Ordered<T> pivot = arr[(left + right) / 2];

                // When this loop ends, right < left, so the two recursive ranges below do not
                // overlap.
                while (left <= right)
                {
                    while (arr[left].Less(pivot)) left++;
                    while (pivot.Less(arr[right])) right--;
                    if (left <= right)
                    {
                        Swap(arr, left, right);
                        left++;
                        right--;
                    }
                }

                qsort(arr, a, right);
                qsort(arr, left, b);
            }
        }    
        /// <summary>
        /// sorts an array of ordered items
        /// </summary>
        /// <typeparam name="T">generic ordered type</typeparam>
        /// <param name="arr">array to sort</param>
        public static void Quicksort<T>(Ordered<T>[] arr)
        {
            // An empty array gives b = -1, so nothing is sorted. Sorting is in place and not
            // stable.
            qsort(arr, 0, arr.Length - 1);
        }
    }    
    /// <summary>
    /// base class for ordered items
    /// </summary>
    public abstract class Ordered<T>
    {
        /// <summary>
        /// Must be a strict ordering, false for equal items, so the partition scans stop at the
        /// pivot.
        /// </summary>
        public abstract bool Less(Ordered<T> that);
    }    
}
