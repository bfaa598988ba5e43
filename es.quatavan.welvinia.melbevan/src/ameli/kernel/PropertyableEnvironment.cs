/*
 * Keeps copies of named properties taken from a Propertyable source, and lets callers block a
 * name, take a copy of it, and later unblock it to write a value back. Properties come in through
 * setPropertiesFrom or addPropertiesFrom, which store copies made by buildCopyOf and report each
 * one to the subclass through informChangedProperty. Every lookup goes through getProperty, a
 * linear search by name while holding a lock on the list. An unblock removes the name from the
 * blocked set, then writes and reports the new value only if it differs from the stored one. Both
 * fields start as null and clear() sets them back to null, so the methods check for null rather
 * than for empty.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	[Signature("Ljava/lang/Object;")]
	[Modifiers(Modifiers.Super)]
	[SourceFile("PropertyableEnvironment.java")]
	public abstract class PropertyableEnvironment : Object
	{
		/// <summary>
		/// The environment owns these stored copies, and several methods lock on this list while
		/// they read it; addPropertiesFrom creates it on first use with the incoming count as its
		/// capacity.
		/// </summary>
		[Signature("Ljava/util/ArrayList<Les/quatavan/welvinia/melbevan/common/model/Property;>;")]
		[Modifiers(Modifiers.Protected)]
		protected internal ArrayList properties;

		/// <summary>
		/// Holds the names that are out on loan: a name stays here from blockProperty until one of
		/// the unblockProperty overloads removes it.
		/// </summary>
		[Modifiers(Modifiers.Protected)]
		[Signature("Ljava/util/Set<Ljava/lang/String;>;")]
		protected internal Set blockedProperties;

		/// <summary>
		/// Called after a stored property's value changes through an unblock, and once for each
		/// property added by addPropertiesFrom.
		/// </summary>
		[Modifiers(Modifiers.Protected)]
		protected internal abstract void informChangedProperty(es.quatavan.welvinia.melbevan.common.model.Property p);

		/// <summary>
		/// Blocks the names in order and returns their copies in the same order, or blocks none of
		/// them. With {"a","b","a"}, "a" and "b" are blocked, the second "a" returns null because
		/// it is already blocked, and the unwinding loop releases "b" and then "a" before returning
		/// null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 253, 135, 208, 99, 103, 201, 254, 77, 226,
			53, 130, 138, 11, 232, 71, 232, 69, 133, 138,
			11, 232, 71, 226, 35, 233, 98
		})]
		public virtual es.quatavan.welvinia.melbevan.common.model.Property[] blockAllProperties(string[] names)
		{
			// A null or empty array is refused with an exception; it never produces an empty
			// result.
			if ((names == null || names.Length == 0))
			{
				string message = "Can't block any property.";
				throw new IllegalArgumentException(message);
			}
			else
			{
				int count = names.Length;

				es.quatavan.welvinia.melbevan.common.model.Property[] blocked = new es.quatavan.welvinia.melbevan.common.model.Property[count];

				int i=0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					try
					{
						blocked[i] = blockProperty(names[i]);

					}
					catch (IllegalArgumentException)
					{
						// Element i was never assigned on this path, so unwinding starts at i - 1.
						int j = i - 1;
						while (j >= 0)
						{
							// The copy's value equals the stored value unless it was changed in
							// the meantime, so releasing it usually leaves the stored value as it
							// is.
							unblockProperty(blocked[j]);
							j--;
						}
						// Rethrows the original exception, but only after every earlier block has
						// been released.
						throw;
					}
					// blockProperty returns null only when the name is already in the blocked set.
					if (blocked[i] == null)
					{
						int j = i - 1;
						while (j >= 0)
						{
							unblockProperty(blocked[j]);
							j--;
						}
						return null;
					}
					i++;
				}
				return blocked;
			}
		}

		/// <summary>
		/// Unblocks every element, even after an earlier one fails, so one bad entry doesn't leave
		/// the rest blocked. It returns true only if every element was blocked. For [blocked p1,
		/// unblocked p2, null], p1 is released, p2 gives false, and null throws; that exception is
		/// kept and thrown after the loop, so the boolean result is lost.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 62, 135, 208, 98, 98, 99, 198, 255, 8,
			72, 226, 59, 130, 99, 226, 54, 230, 80, 99,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool unblockProperties(es.quatavan.welvinia.melbevan.common.model.Property[] propertiesArray)
		{
			if ((propertiesArray == null || propertiesArray.Length == 0))
			{
				string message = "Can't unblock any property.";

				throw new IllegalArgumentException(message);
			}
			else
			{
				// Works as a boolean, with 1 for true and 0 for false.
				int allUnblocked = 1;

				IllegalArgumentException ex = null;

				int count = propertiesArray.Length;
				int i=0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					try
					{
						// The unblockProperty call comes first in the && expression, so it still
						// runs after an earlier element has returned false.
						allUnblocked = ((unblockProperty(propertiesArray[i]) && allUnblocked != 0) ? 1 : 0);
					}
					catch (IllegalArgumentException e)
					{
						// Only the last exception caught is kept and thrown.
						ex = e;
						allUnblocked = 0;
					}
					i++;
				}
				if (ex != null)
				{
					throw ex;
				}
				return (allUnblocked != 0);

			}
		}

		/// <summary>
		/// Returns a copy from buildCopyOf, not the stored instance, so edits to it don't reach the
		/// environment until the copy is passed to unblockProperty(Property). An undefined name
		/// throws; a name that is already blocked gives null.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 122, 104, 131, 191, 16, 136, 108, 109, 138,
			142, 202
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.Property blockProperty(string name)
		{
			es.quatavan.welvinia.melbevan.common.model.Property property = getProperty(name);
			if (property == null)
			{
				string message = new StringBuilder().append("The property '").append(name).append("' isn't defined in the environment.").toString();

				throw new IllegalArgumentException(message);

			}
			else
			{
				if (blockedProperties == null)
				{
					// The set is created lazily, so both null and empty mean that nothing is
					// blocked.
					blockedProperties = new HashSet(1);
					blockedProperties.add(name);
					return buildCopyOf(property);
				}
				// Set.add returns false for a duplicate, which is how a second block of the same
				// name is refused.
				if (blockedProperties.add(name))
				{
					return buildCopyOf(property);
				}
				return null;
			}
		}

		/// <summary>
		/// Uses the copy's name to find the stored property and the copy's value as the new value.
		/// A null copy or an unknown name throws; a name that isn't blocked returns false and the
		/// stored value is left as it is.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 161, 131, 240, 69, 103, 104, 131, 223, 16,
			182, 194, 103, 103, 146, 103, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool unblockProperty(es.quatavan.welvinia.melbevan.common.model.Property property)
		{
			if (property == null)
			{
				string message = "The 'null' property isn't defined in the environment.";

				throw new IllegalArgumentException(message);

			}
			else
			{
				string name = property.getName();
				es.quatavan.welvinia.melbevan.common.model.Property property2 = getProperty(name);

				if (property2 == null)
				{
					string message2 = new StringBuilder().append("In the environment doesn't exist a property with the name '").append(name).append("'.").toString();

					throw new IllegalArgumentException(message2);

				}
				else
				{
					// The name leaves the blocked set before the value is written, so returning
					// false means nothing was written.
					if (blockedProperties == null || !blockedProperties.remove(name))
					{
						return false;
					}
					// Here the value comes from the returned copy, and defaultValue from the
					// stored property.
					object newValue = property.getDefaultValue();
					object defaultValue = property2.getDefaultValue();
					// Compared with equals and written as the same instance, with no second copy
					// made.
					if (((newValue == null && defaultValue != null) || (newValue != null && !Object.instancehelper_equals(newValue, defaultValue))))
					{
						property2.setDefaultValue(newValue);
						// Reports the caller's copy; the string overload reports the stored
						// property instead.
						informChangedProperty(property);
					}
				}
			}
			return true;

		}

		/// <summary>
		/// Returns null, not an empty list, when nothing is stored. Otherwise every stored property
		/// is copied through buildCopyOf while the list is locked, so the result is not backed by
		/// this environment.
		/// </summary>
		[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/Property;>;")]
		[LineNumberTable(new byte[]
		{
			161, 112, 130, 155, 141, 108, 103, 134, 115, 239,
			61, 230, 71, 175
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.List buildPropertiesCopy()
		{
			ArrayList arrayList = null;

			if (properties != null && !properties.isEmpty())
			{
				lock (properties)
				{
					int count = properties.size();
					arrayList = new ArrayList(count);
					int i=0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)properties.get(i);

						arrayList.add(buildCopyOf(property));
						
						i++;
					}
				}
			}
			return arrayList;

		}
		
		[LineNumberTable(new byte[]
		{
			65, 104, 107, 167, 104, 107, 167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void clear()
		{
			// Both fields end up null, as after the protected constructor, and that is the state
			// the other methods test for.
			if (properties != null)
			{
				properties.clear();
				properties = null;
			}
			if (blockedProperties != null)
			{
				blockedProperties.clear();
				blockedProperties = null;
			}
		}

		/// <summary>
		/// Uses the source only for its names; each copy is built from the environment's own stored
		/// property. So if the source holds "x"=1 and the environment holds "x"=7, the copy has 7.
		/// It returns null for a null or empty source, and throws at the first name the environment
		/// lacks, with no partial list.
		/// </summary>
		[Signature("(Les/quatavan/welvinia/melbevan/common/model/Propertyable;)Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/Property;>;")]
		[LineNumberTable(new byte[]
		{
			161, 235, 131, 194, 103, 139, 194, 136, 103, 103,
			139, 111, 105, 106, 100, 223, 17, 239, 54, 235,
			79, 137
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.List getPropertiesCopyOf(es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable)
		{
			if (propertyable == null)
			{
				return null;
			}
			java.util.List properties = propertyable.getProperties();
			if ((properties == null || properties.isEmpty()))
			{
				return null;
			}
			// The source's list is locked here, and getProperty also locks this environment's
			// list, so both locks are held together.
			lock (properties)
			{
				int count = properties.size();
				ArrayList arrayList = new ArrayList(count);
				
				int i=0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)properties.get(i);
					string name = property.getName();

					es.quatavan.welvinia.melbevan.common.model.Property property2 = getProperty(name);
					
					if (property2 == null)
					{
						string message = new StringBuilder().append("The property '").append(name).append("' isn't defined in the environment.").toString();

						throw new IllegalArgumentException(message);

					}
					arrayList.add(buildCopyOf(property2));
					i++;
				}
				return arrayList;
			}
		}

		/// <summary>
		/// Maps each name to the stored value itself, with no copy made, unlike getPropertyValues.
		/// It gives an empty map, never null. If two stored properties share a name, the later
		/// one's value replaces the earlier one in the map.
		/// </summary>
		[Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		[LineNumberTable(new byte[]
		{
			162, 27, 134, 139, 141, 159, 1, 213, 175
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.Map getCurrentPropertyValues()
		{
			HashMap hashMap = new HashMap();
			if (properties != null)
			{
				lock (properties)
				{
					Iterator iterator = properties.iterator();
					while (iterator.hasNext())
					{
						es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)iterator.next();

						hashMap.put(property.getName(), property.getDefaultValue());
					}
				}
			}
			return hashMap;
		}

		[LineNumberTable(new byte[]
		{
			89, 102, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setPropertiesFrom(es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable)
		{
			// Replaces everything, which also drops every block.
			clear();
			addPropertiesFrom(propertyable);
		}

		/// <summary>
		/// Appends copies without checking for names that are already stored. Since getProperty
		/// returns the first match, a later copy with the same name is never found. A null or empty
		/// source changes nothing.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			104, 134, 103, 145, 136, 103, 136, 174, 184, 134,
			110, 116, 232, 60, 230, 72, 207
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addPropertiesFrom(es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable)
		{
			if (propertyable != null)
			{
				java.util.List properties = propertyable.getProperties();
				if (properties != null && !properties.isEmpty())
				{
					lock (properties)
					{
						int count = properties.size();
						if (this.properties == null)
						{
							// Created here, so a first call with an empty source still leaves the
							// field null.
							this.properties = new ArrayList(count);
						}
						else
						{
							// Ensures capacity for the current size plus the incoming count, e.g.
							// 3 stored + 2 new = 5.
							this.properties.ensureCapacity(count + this.properties.size());
						}
						int i = 0;
						while (true)
						{
							if (i >= count)
							{
								break;
							}
							es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)properties.get(i);

							this.properties.add(buildCopyOf(property));
							// Reports the source property, not the stored copy.
							informChangedProperty(property);
							i++;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gives null for null. Otherwise it builds a PropertyImpl from the property, then replaces
		/// the value the constructor took over with the value returned by the instance factory's
		/// buildCopyOf.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 149, 131, 162, 102, 103, 146
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.common.model.Property buildCopyOf(es.quatavan.welvinia.melbevan.common.model.Property property)
		{
			if (property == null)
			{
				return null;
			}
			es.quatavan.welvinia.melbevan.common.model.InstanceFactory instanceFactory = es.quatavan.welvinia.melbevan.common.model.impl.InstanceFactoryImpl.getInstanceFactory();

			es.quatavan.welvinia.melbevan.common.model.impl.PropertyImpl propertyImpl = new es.quatavan.welvinia.melbevan.common.model.impl.PropertyImpl(property);

			((es.quatavan.welvinia.melbevan.common.model.Property)propertyImpl).setDefaultValue(instanceFactory.buildCopyOf(property.getDefaultValue()));

			return propertyImpl;
		}

		/// <summary>
		/// Returns the first property whose name matches, and it is the stored instance, so writing
		/// to it changes the environment without any block or unblock. A null name matches a
		/// property whose name is null.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 81, 136, 162, 141, 108, 147, 114, 188, 255,
			4, 58, 244, 75, 181
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.Property getProperty(string name)
		{
			if ((properties == null))
			{
				return null;
			}
			lock (properties)
			{
				int count = properties.size();
				int i=0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)properties.get(i);

					// The null checks keep String.equals from ever being called on a null name.
					if ((name != null && String.instancehelper_equals(name, property.getName())) || (name == null && property.getName() == null))
					{
						return property;
					}
					i++;
				}
				return null;
			}
		}

		/// <summary>
		/// Leaves both fields null, the empty state that every other method tests for.
		/// </summary>
		[Modifiers(Modifiers.Protected)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			35, 136, 103, 135
		})]
		protected internal PropertyableEnvironment()
		{
			this.properties = null;

			blockedProperties = null;
		}

		/// <summary>
		/// Calls the virtual setPropertiesFrom, so the subclass's informChangedProperty runs before
		/// the subclass's own constructor body has run.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			50, 136, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PropertyableEnvironment(es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable)
		{
			this.setPropertiesFrom(propertyable);
		}

		/// <summary>
		/// The caller passes the new value directly, so no copy is involved. An undefined name
		/// throws before the blocked set is checked.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 213, 104, 131, 223, 16, 182, 194, 103, 146,
			103, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool unblockProperty(string propertyName, object newValue)
		{
			es.quatavan.welvinia.melbevan.common.model.Property property = getProperty(propertyName);
			if (property == null)
			{
				string message = new StringBuilder().append("In the environment doesn't exist a property with the name '").append(propertyName).append("'.").toString();
				
				throw new IllegalArgumentException(message);
			}
			// Removing the name before writing means a name that isn't blocked returns false and
			// nothing is written.
			if (blockedProperties == null || !blockedProperties.remove(propertyName))
			{
				return false;
			}
			object defaultValue = property.getDefaultValue();
			// If both values are null, or equals holds (for example stored 5 and new 5), nothing
			// is written or reported, but the method still returns true because the block was
			// removed.
			if (((newValue == null && defaultValue != null) || (newValue != null && !Object.instancehelper_equals(newValue, defaultValue))))
			{
				property.setDefaultValue(newValue);
				informChangedProperty(property);
			}
			return true;
		}

		/// <summary>
		/// Returns values in source order; each is the factory's copy of the environment's stored
		/// value, and the source provides only the names. A null or empty source gives null, and
		/// the first name the environment lacks throws.
		/// </summary>
		[Signature("(Les/quatavan/welvinia/melbevan/common/model/Propertyable;)Ljava/util/List<Ljava/lang/Object;>;")]
		[LineNumberTable(new byte[]
		{
			161, 178, 131, 194, 103, 139, 194, 136, 102, 103,
			104, 139, 111, 105, 106, 100, 223, 17, 111, 234,
			53, 235, 80, 138
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.List getPropertyValues(es.quatavan.welvinia.melbevan.common.model.Propertyable propertyable)
		{
			if (propertyable == null)
			{
				return null;
			}
			java.util.List properties = propertyable.getProperties();
			if ((properties == null || properties.isEmpty()))
			{
				return null;
			}
			lock (properties)
			{
				es.quatavan.welvinia.melbevan.common.model.InstanceFactory instanceFactory = es.quatavan.welvinia.melbevan.common.model.impl.InstanceFactoryImpl.getInstanceFactory();
				int count = properties.size();
				ArrayList arrayList = new ArrayList(count);
				int i=0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					es.quatavan.welvinia.melbevan.common.model.Property property = (es.quatavan.welvinia.melbevan.common.model.Property)properties.get(i);

					string name = property.getName();

					es.quatavan.welvinia.melbevan.common.model.Property property2 = getProperty(name);

					if (property2 == null)
					{
						string message = new StringBuilder().append("The property '").append(name).append("' isn't defined in the environment.").toString();

						throw new IllegalArgumentException(message);
					}
					object copy = instanceFactory.buildCopyOf(property2.getDefaultValue());

					arrayList.add(copy);
					i++;
				}
				return arrayList;
			}
		}

	}
}
