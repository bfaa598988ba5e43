/*
 * Abstract base for named configuration entries that carry a list of ServiceProperties. Equality,
 * hashing and ordering depend only on the name, so any Named object with the same name counts as
 * equal. read and write handle the "name" attribute and the "service" children of a JDOM element.
 * Subclasses call them first and then handle their own content, passing along the null that write
 * returns on failure. The service list is synchronized and shared by every lookup, add and copy
 * method.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;
using org.apache.log4j;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.Named" })]
	public abstract class ElementProperties : DefaultProperties, Named, Comparable
	{
		public const string NAME = "name";

		protected internal string name;

		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/configuration/ServiceProperties;>;")]
		protected internal List services;

		public virtual string getName()
		{
			return name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 192, 131, 103, 134, 104, 231, 61,
			230, 72
		})]
		public virtual void addServicesOf(ElementProperties element)
		{
			if (element == null)
			{
				return;
			}
			// Copies references by index from the other element and appends them, with no check
			// for duplicates already present. add skips any null entries.
			int count = element.getServicesCount();
			int i = 0;
			while (true)
			{
				if (i >= count)
				{
					break;
				}
				ServiceProperties service = element.getService(i);
				add(service);
				i++;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 118, 136, 205
		})]
		public virtual bool equalsName(Named named)
		{
			if (name == null)
			{
				// Two null names count as equal. The argument itself must not be null.
				return named.getName() == null;
			}
			return java.lang.String.instancehelper_equals(name, named.getName());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 93, 132, 130, 136, 103, 170
		})]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// Accepts any Named, not only ElementProperties, so objects of different classes with
			// the same name are equal. This matches hashCode, which depends on the name alone.
			if (@object is Named)
			{
				Named named = (Named)@object;
				return equalsName(named);
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 139, 136, 194
		})]
		public override int hashCode()
		{
			if (name == null)
			{
				// A null name hashes to 1, giving all unnamed entries the same bucket, which is
				// consistent with equalsName treating null names as equal.
				return 1;
			}
			return java.lang.String.instancehelper_hashCode(name);
		}

		[Signature("(Ljava/lang/Class<*>;)Les/quatavan/welvinia/melbevan/ameli/configuration/ServiceProperties;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 164, 131, 207
		})]
		public virtual ServiceProperties getService(Class clazz)
		{
			if (clazz == null)
			{
				// A null class looks up a service whose class name is null.
				return getService((string)null);
			}
			return getService(clazz.getName());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 224, 136, 194
		})]
		public virtual int getServicesCount()
		{
			if (services == null)
			{
				return 0;
			}
			return services.size();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 246, 191, 8, 210
		})]
		public virtual ServiceProperties getService(int index)
		{
			// A negative or out-of-range index gives null instead of throwing.
			if (services != null && index >= 0 && !services.isEmpty() && index < services.size())
			{
				return (ServiceProperties)services.get(index);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 12, 136, 194
		})]
		public virtual bool containsService(ServiceProperties service)
		{
			if (services == null)
			{
				return false;
			}
			return services.contains(service);
		}

		[Signature("()Ljava/util/ListIterator<Les/quatavan/welvinia/melbevan/ameli/configuration/ServiceProperties;>;")]
		[LineNumberTable(343)]
		public virtual ListIterator getServiceIterator()
		{
			// The iterator walks the shared list directly, so changes made by other threads during
			// iteration are not guarded here.
			return services.listIterator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 177, 131, 173
		})]
		public virtual void add(ServiceProperties service)
		{
			if (service != null)
			{
				services.add(service);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 219, 113
		})]
		public virtual ServiceProperties[] getServices()
		{
			ServiceProperties[] a = new ServiceProperties[services.size()];
			// Returns a new array snapshot, so later changes to the list do not show in it.
			return (ServiceProperties[])services.toArray(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			58, 136, 103, 177
		})]
		protected internal ElementProperties(string name)
		{
			this.name = name;
			services = Collections.synchronizedList(new ArrayList(0));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 189, 144, 141, 108, 147, 114, 104,
			179, 255, 4, 57, 244, 76, 213
		})]
		public virtual ServiceProperties getService(string className)
		{
			// Fast exit before taking the lock. The scan below holds the list's lock so that the
			// size and the indexed reads stay consistent with each other.
			if (services.isEmpty())
			{
				return null;
			}
			List lockObject;
			lock (lockObject = services)
			{
				int size = services.size();
				for (int i = 0; i < size; i++)
				{
					ServiceProperties serviceProperties = (ServiceProperties)services.get(i);
					string serviceClassName = serviceProperties.getServiceClassName();
					// The reference check lets a null className match a service whose class name
					// is null. Otherwise names are compared by value, and the first match wins.
					if (serviceClassName == className || (serviceClassName != null && java.lang.String.instancehelper_equals(serviceClassName, className)))
					{
						return serviceProperties;
					}
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 30, 131, 162, 113
		})]
		protected internal virtual bool readName(Element element)
		{
			if (element == null)
			{
				return false;
			}
			// An absent attribute sets the name to null rather than keeping the old value.
			name = element.getAttributeValue("name");
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 76, 131, 194, 98, 108, 142, 103,
			134, 103, 150, 208, 226, 55, 230, 80
		})]
		protected internal virtual bool readServices(Element element, File directory)
		{
			if (element == null)
			{
				return false;
			}
			int ok = 1;
			List children = element.getChildren("service");
			if (children != null && !children.isEmpty())
			{
				int size = children.size();
				int i = 0;
				while (true)
				{
					if (i >= size)
					{
						break;
					}
					// Each "service" child gets its own ServiceProperties. Successful ones are
					// appended to the existing list, and failures are dropped but make the result
					// false. For example, with three children where the second fails, two are
					// added and false is returned.
					ServiceProperties serviceProperties = new ServiceProperties();
					if (serviceProperties.setProperties((Element)children.get(i), directory))
					{
						services.add(serviceProperties);
					}
					else
					{
						ok = 0;
					}
					i++;
				}
			}
			return ok != 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 52, 139, 162
		})]
		protected internal virtual Element writeName(Element element)
		{
			if (name == null || element == null)
			{
				return element;
			}
			// JDOM's setAttribute returns the same element, so the caller keeps working on it.
			return element.setAttribute("name", name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 122, 144, 194, 98, 108, 201, 114,
			104, 132, 203, 251, 75, 226, 56, 130,
			114, 178, 226, 43, 233, 91, 131, 194
		})]
		protected internal virtual Element writeServices(Element element)
		{
			if (services.isEmpty() || element == null)
			{
				return element;
			}
			int ok = 1;
			int size = services.size();
			int i = 0;
			while (true)
			{
				if (i >= size)
				{
					break;
				}
				try
				{
					ServiceProperties serviceProperties = (ServiceProperties)services.get(i);
					Element element2 = serviceProperties.toElement();
					if (element2 != null)
					{
						element.addContent(element2);
					}
					else
					{
						// A service that yields no element marks the write as failed. Children
						// already added stay on the element, but the method then returns null.
						ok = 0;
					}
				}
				catch (InvalidCastException e)
				{
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("Unexpected service properties class.", e);
					}
					ok = 0;
				}
				i++;
			}
			if (ok != 0)
			{
				return element;
			}
			// On any failure, null is returned, and callers such as write and subclass writers
			// pass it along unchanged.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 48, 135 })]
		protected internal ElementProperties() : this(null)
		{
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			114, 103, 136, 99, 136, 194, 238, 69,
			166, 139, 212
		})]
		public virtual int compareTo(object @object)
		{
			// Both names present gives ordinary string order. With this name null, the result is 0
			// if the other name is also null, minus the other name's hash otherwise, and
			// int.MinValue for a null argument. With only this name set, the result is its hash;
			// for example, "a" gives 97.
			Named named = (Named)@object;
			if (name == null)
			{
				if (named != null)
				{
					if (named.getName() == null)
					{
						return 0;
					}
					return -1 * java.lang.String.instancehelper_hashCode(named.getName());
				}
				return int.MinValue;
			}
			if (named != null && named.getName() != null)
			{
				return java.lang.String.instancehelper_compareTo(name, named.getName());
			}

			return java.lang.String.instancehelper_hashCode(name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 248, 104, 146
		})]
		protected internal virtual bool read(Element element, File directory)
		{
			int ok = readName(element) ? 1 : 0;
			// Both steps always run; the result is true only if readName and readServices both
			// succeed.
			ok = ((!readServices(element, directory) || ok == 0) ? 0 : 1);
			return ok != 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 13, 105, 137
		})]
		protected internal virtual Element write(Element element)
		{
			// Name first, then services; a null element passes through both steps unchanged.
			element = writeName(element);
			element = writeServices(element);
			return element;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(582)]
		public virtual bool hasServices()
		{
			if (services != null && !services.isEmpty())
			{
				return true;
			}
			return false;
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object a)
		{
			// Routes .NET comparisons, such as sorting, to compareTo so that both use the same
			// name-based order.
			return compareTo(a);
		}
	}
}
