/*
 * Base identifier class in which a mutable string serves as the toString result, the hash source
 * and the equality key. Under this class's equals, any two IDImpl instances with equal identifiers
 * are equal, and two null identifiers are equal.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.onp2p.id;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.id.impl
{
	[System.Serializable]
	public abstract class IDImpl : java.lang.Object, ID, java.io.Serializable.__Interface
	{
		private string identifier;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDImpl()
		{
			this.identifier = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDImpl(string identifier)
		{
			this.identifier = identifier;
		}

		/// <summary>
		/// Changing the identifier changes hashCode and equals, so an ID already held in a hashed
		/// collection can no longer be found there.
		/// </summary>
		public virtual void setIdentifier(string identifier)
		{
			this.identifier = identifier;
		}

		public virtual string getIdentifier()
		{
			return this.identifier;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// A null identifier hashes to 1, which keeps two null-identifier IDs hashing alike, as
			// equals treats them as equal.
			if (this.identifier == null)
			{
				return 1;
			}
			// Uses Java's String hash, so values match those computed on the Java side.
			return java.lang.String.instancehelper_hashCode(this.identifier);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (!(obj is IDImpl))
			{
				return false;
			}
			// Null is equal only to null: this branch rejects a non-null other, and the next one
			// accepts a null other.
			if (this.identifier == null && ((ID)obj).getIdentifier() != null)
			{
				return false;
			}
			if (this.identifier == null)
			{
				return true;
			}
			// Case-sensitive ordinal comparison of the two identifier strings.
			return this.identifier.Equals(((ID)obj).getIdentifier());
		}

		public override string toString()
		{
			return this.identifier;
		}
	}
}
