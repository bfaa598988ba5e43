namespace Zalmetro.OpenSim.Utils
{
    /// <summary>
    /// Node of a circular doubly linked list; a single node links to itself.
    /// </summary>
    public class CDLL<T>
    {
        public T val;
        public CDLL<T> Prev;
        public CDLL<T> Next;

        public CDLL(T v)
        {
            val = v;
            Prev = this;
            Next = this;
        }

        /// <summary>
        /// Inserts the node before this one and returns it.
        /// </summary>
        public CDLL<T> Prepend(CDLL<T> node)
        {
            node.Next = this;
            node.Prev = Prev;
            Prev.Next = node;
            Prev = node;
            return node;
        }

        /// <summary>
        /// Inserts the node after this one and returns it.
        /// </summary>
        public CDLL<T> Append(CDLL<T> node)
        {
            node.Prev = this;
            node.Next = Next;
            Next.Prev = node;
            Next = node;
            return node;
        }

        /// <summary>
        /// Takes this node out of its list.
        /// </summary>
        public void Delete()
        {
            Prev.Next = Next;
            Next.Prev = Prev;
            Next = this;
            Prev = this;
        }

        public int Size()
        {
            int n = 1;
            for (CDLL<T> node = Next; node != this; node = node.Next)
            {
                n++;
            }
            return n;
        }

        /// <summary>
        /// Copies the values, starting with this node's, into the array from index i.
        /// </summary>
        public void CopyInto(T[] vals, int i)
        {
            CDLL<T> node = this;
            do
            {
                vals[i++] = node.val;
                node = node.Next;
            } while (node != this);
        }
    }
}
