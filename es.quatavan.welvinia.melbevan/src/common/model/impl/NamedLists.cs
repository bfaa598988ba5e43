namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// Lookup by name in the live element lists the model classes hand out.
	/// </summary>
	internal static class NamedLists
	{
		/// <summary>
		/// Returns the first Named element of the list whose name equals the given one (a null
		/// name finds an element with a null name), or null. Locks the list while it scans, as
		/// the synchronized lists of the model expect.
		/// </summary>
		internal static object find(java.util.List list, string name)
		{
			if (list == null)
			{
				return null;
			}
			lock (list)
			{
				int count = list.size();
				for (int i = 0; i < count; i++)
				{
					object element = list.get(i);
					if (element is Named)
					{
						string elementName = ((Named)element).getName();
						if ((name == null) ? elementName == null : java.lang.String.instancehelper_equals(name, elementName))
						{
							return element;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A new empty synchronized list, the kind every model list is.
		/// </summary>
		internal static java.util.List create()
		{
			return java.util.Collections.synchronizedList(new java.util.ArrayList(0));
		}
	}
}
