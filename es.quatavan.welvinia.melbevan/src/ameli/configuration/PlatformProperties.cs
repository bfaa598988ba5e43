using java.io;
using java.util;
using org.jdom;
using org.jdom.input;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
	/// <summary>
	/// The configuration of a platform, as read from its XML file:
	/// <c>&lt;platform name="P"&gt;&lt;service/&gt;*&lt;federation/&gt;*&lt;/platform&gt;</c>.
	/// The specification files of the institutions are taken relative to the file's folder.
	/// </summary>
	public class PlatformProperties : ElementProperties
	{
		public const string PLATFORM = "platform";

		protected internal List federations;

		public PlatformProperties() : this(null)
		{
		}

		public PlatformProperties(string name) : base(name)
		{
			federations = Collections.synchronizedList(new ArrayList(0));
		}

		/// <summary>
		/// Reads the platform file; false when it can not be read or is no platform.
		/// </summary>
		public virtual bool load(string path)
		{
			try
			{
				File file = new File(path);
				Document document = new SAXBuilder().build(file);
				return setProperties(document.getRootElement(), file.getAbsoluteFile().getParentFile());
			}
			catch (global::System.Exception e)
			{
				logger.error("Can't load the platform properties of '" + path + "'.", e);
				return false;
			}
		}

		/// <summary>
		/// Adds a federation (which then belongs to this platform).
		/// </summary>
		public virtual void add(FederationProperties federation)
		{
			if (federation != null)
			{
				federation.setPlatform(this);
				federations.add(federation);
			}
		}

		public virtual bool remove(FederationProperties federation)
		{
			return federations.remove(federation);
		}

		public virtual FederationProperties getFederation(string name)
		{
			lock (federations)
			{
				for (int i = 0; i < federations.size(); i++)
				{
					FederationProperties federation = (FederationProperties)federations.get(i);
					if (name == null ? federation.getName() == null : name.Equals(federation.getName()))
					{
						return federation;
					}
				}
			}
			return null;
		}

		public virtual FederationProperties getFederation(int index)
		{
			return (FederationProperties)federations.get(index);
		}

		public virtual FederationProperties[] getFederations()
		{
			lock (federations)
			{
				return (FederationProperties[])federations.toArray(new FederationProperties[federations.size()]);
			}
		}

		/// <summary>
		/// Walks the list itself: removing through the iterator removes the federation.
		/// </summary>
		public virtual ListIterator getFederationIterator()
		{
			return federations.listIterator();
		}

		public virtual bool hasFederations()
		{
			return !federations.isEmpty();
		}

		public override Element toElement()
		{
			Element element = write(new Element(PLATFORM));
			if (element == null)
			{
				return null;
			}
			FederationProperties[] all = getFederations();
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
			if (element == null || !PLATFORM.Equals(element.getName()) || !read(element, directory))
			{
				return false;
			}
			federations.clear();
			List children = element.getChildren(FederationProperties.FEDERATION);
			for (int i = 0; i < children.size(); i++)
			{
				FederationProperties federation = new FederationProperties();
				if (!federation.setProperties((Element)children.get(i), directory))
				{
					return false;
				}
				add(federation);
			}
			return true;
		}
	}
}
