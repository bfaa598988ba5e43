/*
 * Common description of a packaged resource: name, description, tags, version, author and a cached
 * hash. calculateHashCode folds the fields into hash, and subclasses extend it with their own
 * fields. getHash only returns the stored value, so it is current only after the latest
 * calculateHashCode or setHash call.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.model
{
	public abstract class ResourceInfo : global::java.lang.Object
	{
		protected internal string name;

		protected internal string description;

		[Signature("Ljava/util/Set<Ljava/lang/String;>;")]
		protected internal global::java.util.Set tagSet;

		protected internal string version;

		protected internal string author;

		/// <summary>
		/// Holds -1 until calculateHashCode or setHash runs; nothing here updates it when the other
		/// fields change.
		/// </summary>
		protected internal int hash;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42,
			136,
			103,
			103,
			107,
			103,
			103,
			135
		})]
		public ResourceInfo()
		{
			this.name = null;
			this.description = null;
			// The tag set starts empty and is never null here, so calculateHashCode can hash it
			// without a check.
			this.tagSet = new global::java.util.HashSet();
			this.version = null;
			this.author = null;
			this.hash = -1;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual void setDescription(string description)
		{
			this.description = description;
		}

		public virtual string getDescription()
		{
			return this.description;
		}

		[Signature("()Ljava/util/Set<Ljava/lang/String;>;")]
		public virtual global::java.util.Set getTagSet()
		{
			// Returns the live set, so changes made through it also change any hash computed
			// later.
			return this.tagSet;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			98,
			109
		})]
		public virtual void addTag(string tag)
		{
			// A HashSet ignores a tag that is already present, so adding the same tag twice leaves
			// the set unchanged.
			this.tagSet.add(tag);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			102,
			109
		})]
		public virtual void removeTag(string tag)
		{
			this.tagSet.remove(tag);
		}

		public virtual void setVersion(string version)
		{
			this.version = version;
		}

		public virtual string getVersion()
		{
			return this.version;
		}

		public virtual void setAuthor(string author)
		{
			this.author = author;
		}

		public virtual string getAuthor()
		{
			return this.author;
		}

		public virtual void setHash(int hash)
		{
			this.hash = hash;
		}

		public virtual int getHash()
		{
			return this.hash;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			102,
			131,
			104,
			145,
			104,
			177,
			145,
			104,
			177,
			104,
			177,
			135
		})]
		public virtual int calculateHashCode()
		{
			// Starts at 17 and, for each field in this fixed order, sets result to 37 * result +
			// the field's hash, skipping null strings. The tag set is always included, and an
			// empty set hashes to 0, so with every string null the result is 17 * 37 = 629.
			int result = 17;
			if (this.name != null)
			{
				result = 37 * result + global::java.lang.String.instancehelper_hashCode(this.name);
			}
			if (this.description != null)
			{
				result = 37 * result + global::java.lang.String.instancehelper_hashCode(this.description);
			}
			result = 37 * result + global::java.lang.Object.instancehelper_hashCode(this.tagSet);
			if (this.version != null)
			{
				result = 37 * result + global::java.lang.String.instancehelper_hashCode(this.version);
			}
			if (this.author != null)
			{
				result = 37 * result + global::java.lang.String.instancehelper_hashCode(this.author);
			}
			this.hash = result;
			return result;
		}
	}
}
