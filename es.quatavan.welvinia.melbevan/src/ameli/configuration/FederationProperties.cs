/*
 * Holds one federation of a platform configuration. Its name and services are read and written by
 * the inherited read and write, and its institutions live in a synchronized list. Each institution
 * added is pointed back to this federation, and the federation is pointed to its platform by
 * PlatformProperties.add. setProperties rebuilds the list from the element's eInstitution
 * children, and toElement writes them back in list order.
 */
using java.io;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
	/// <summary>
	/// A federation of a platform: its name, services and institutions, as
	/// <c>&lt;federation name="F"&gt;&lt;service/&gt;*&lt;eInstitution/&gt;*&lt;/federation&gt;</c>.
	/// </summary>
	public class FederationProperties : ElementProperties
	{
		public const string FEDERATION = "federation";

		/// <summary>
		/// The owning platform, set when a platform adds this federation; null until then.
		/// </summary>
		protected internal PlatformProperties platform;

		/// <summary>
		/// Synchronized, so single calls are atomic. The multi-step scan and copy below lock it
		/// themselves.
		/// </summary>
		protected internal List eInstitutions;

		public FederationProperties() : this(null)
		{
		}

		public FederationProperties(PlatformProperties platform)
		{
			this.platform = platform;
			eInstitutions = Collections.synchronizedList(new ArrayList(0));
		}

		public virtual PlatformProperties getPlatform()
		{
			return platform;
		}

		public virtual void setPlatform(PlatformProperties platform)
		{
			this.platform = platform;
		}

		/// <summary>
		/// The name of the federation (institutions are named "federation.institution").
		/// </summary>
		public virtual string getFullName()
		{
			return name;
		}

		/// <summary>
		/// Adds an institution (which then belongs to this federation).
		/// </summary>
		public virtual void add(EInstitutionProperties eInstitution)
		{
			if (eInstitution != null)
			{
				eInstitution.setFederation(this);
				// Duplicates are not checked, so adding the same institution twice lists it twice.
				eInstitutions.add(eInstitution);
			}
		}

		public virtual bool remove(EInstitutionProperties eInstitution)
		{
			// Removes the first equal entry; the institution still refers to this federation
			// afterwards.
			return eInstitutions.remove(eInstitution);
		}

		public virtual EInstitutionProperties getEInstitution(string name)
		{
			// Held for the whole scan, so another thread's add or remove can't shift indices
			// mid-loop. With duplicate names the first one wins, and a null name matches an
			// institution with a null name.
			lock (eInstitutions)
			{
				for (int i = 0; i < eInstitutions.size(); i++)
				{
					EInstitutionProperties eInstitution = (EInstitutionProperties)eInstitutions.get(i);
					if (name == null ? eInstitution.getName() == null : name.Equals(eInstitution.getName()))
					{
						return eInstitution;
					}
				}
			}
			return null;
		}

		public virtual EInstitutionProperties getEInstitution(int index)
		{
			return (EInstitutionProperties)eInstitutions.get(index);
		}

		public virtual EInstitutionProperties[] getEInstitutions()
		{
			lock (eInstitutions)
			{
				// A snapshot: changing the returned array does not change the list.
				return (EInstitutionProperties[])eInstitutions.toArray(new EInstitutionProperties[eInstitutions.size()]);
			}
		}

		/// <summary>
		/// Walks the list itself: removing through the iterator removes the institution.
		/// </summary>
		public virtual ListIterator getEInstitutionIterator()
		{
			return eInstitutions.listIterator();
		}

		public virtual bool hasEInstitutions()
		{
			return !eInstitutions.isEmpty();
		}

		public override Element toElement()
		{
			// If write, or any institution's toElement, gives null, the whole result is null and
			// no partial element is returned.
			Element element = write(new Element(FEDERATION));
			if (element == null)
			{
				return null;
			}
			EInstitutionProperties[] all = getEInstitutions();
			for (int i = 0; i < all.Length; i++)
			{
				Element child = all[i].toElement();
				if (child == null)
				{
					return null;
				}
				element.addContent(child);
			}
			return element;
		}

		public override bool setProperties(Element element, File directory)
		{
			if (element == null || !FEDERATION.Equals(element.getName()) || !read(element, directory))
			{
				return false;
			}
			// Cleared only after the name and services have been read. If the second of three
			// children fails, false is returned and the list holds only the first.
			eInstitutions.clear();
			List children = element.getChildren(EInstitutionProperties.EINSTITUTION);
			for (int i = 0; i < children.size(); i++)
			{
				EInstitutionProperties eInstitution = new EInstitutionProperties();
				if (!eInstitution.setProperties((Element)children.get(i), directory))
				{
					return false;
				}
				add(eInstitution);
			}
			return true;
		}
	}
}
