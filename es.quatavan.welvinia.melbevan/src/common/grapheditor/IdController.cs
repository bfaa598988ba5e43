/*
 * Hands out and tracks integer ids in a HashSet. newId takes the next counter value not already in
 * the set, addId and deleteId register or drop ids directly, and containsId checks membership. The
 * counter only moves forward, so newId skips ids registered with addId and does not reuse deleted
 * ones. Serialization goes through IKVM's Java serialization helpers.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ikvm.@internal;


namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	[Implements(new System.String[]{ "java.io.Serializable" })]
	[Serializable]
    sealed class IdController : java.lang.Object, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
    {
        // Last value newId tried; starting at 0 makes 1 the first candidate.
        internal int idCounter;
        internal java.util.AbstractCollection idTable;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]{ 159, 187, 104, 103, 107 })]
        public IdController()
        {
			idCounter = 0;
			idTable = new java.util.HashSet();
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{ 14, 127, 13 })]
        public int newId()
        {
			// Example: with 1 and 2 already added, the tries 1 and 2 fail and 3 is returned.
			while (true)
			{
				if (idTable.add(new java.lang.Integer(++idCounter)))
				{
					return idCounter;
				}
			}
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{ 77 })]
        public bool containsId(int id)
        {
            return idTable.contains(new java.lang.Integer(id));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{ 70 })]
        public bool addId(int id)
        {
            // Returns false and leaves the set unchanged if the id is already present.
            return idTable.add(new java.lang.Integer(id));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{ 33, 114 })]
        public void  deleteId(int id)
        {
            idTable.remove(new java.lang.Integer(id));
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{ 4, 104, 103, 103 })]
        public IdController(int size)
        {
            this.idCounter = 0;
			// size is only the set's initial capacity, not a limit.
			idTable = new java.util.HashSet(size);
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]{ 42, 102, 140, 104, 191, 24 })]
        public override System.String toString()
        {
            // Gives e.g. "[3][1]" in the set's iteration order, which need not be numeric; an
            // empty set gives an empty string.
            System.String r = "";
			java.util.Iterator iterator = idTable.iterator();
			while (iterator.hasNext())
			{
				java.lang.Integer n = (java.lang.Integer) iterator.next();
				string tmp = new java.lang.StringBuilder().append(r).append("[").append(java.lang.String.valueOf(n)).append("]").ToString();
				r = tmp;
			}
			return r;
		}

		[System.Security.SecurityCritical]
		[HideFromJava]
		protected void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[HideFromJava]
		protected IdController(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
