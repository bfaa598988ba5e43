using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// The settings of the performance project generator: texts, files, flags and lists by key
	/// ("BaseDir", "EInstitutionFile", "ProjectName", "doProjectSkeleton", ...). The
	/// institution of "EInstitutionFile" is loaded on first request and kept under
	/// "EInstitution" until that entry is removed.
	/// </summary>
	[System.Serializable]
	public class PerformanceProjectGeneratorProperties : HashMap
	{
		public PerformanceProjectGeneratorProperties()
		{
		}

		public virtual string getString(string key)
		{
			return getString(key, null);
		}

		public virtual string getString(string key, string defaultValue)
		{
			object value = get(key);
			if (value == null)
			{
				return defaultValue;
			}
			if (value is File)
			{
				return ((File)value).getPath();
			}
			return java.lang.Object.instancehelper_toString(value);
		}

		public virtual File getFile(string key)
		{
			return getFile(key, null);
		}

		public virtual File getFile(string key, File defaultValue)
		{
			object value = get(key);
			if (value is File)
			{
				return (File)value;
			}
			if (value is string)
			{
				return new File((string)value);
			}
			return defaultValue;
		}

		public virtual bool getBoolean(string key)
		{
			object value = get(key);
			if (value is bool)
			{
				return (bool)value;
			}
			if (value is java.lang.Boolean)
			{
				return ((java.lang.Boolean)value).booleanValue();
			}
			return value != null && "true".Equals(java.lang.String.instancehelper_toLowerCase(java.lang.Object.instancehelper_toString(value)));
		}

		/// <summary>
		/// A list held under the key, or the comma-separated items of a text; empty otherwise.
		/// </summary>
		public virtual List getStringList(string key)
		{
			object value = get(key);
			if (value is List)
			{
				return (List)value;
			}
			ArrayList list = new ArrayList();
			if (value is string)
			{
				string[] items = java.lang.String.instancehelper_split((string)value, ",");
				for (int i = 0; i < items.Length; i++)
				{
					string item = java.lang.String.instancehelper_trim(items[i]);
					if (item.Length > 0)
					{
						list.add(item);
					}
				}
			}
			return list;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getEInstitution()
		{
			object value = get("EInstitution");
			if (value is es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution)
			{
				return (es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution)value;
			}
			File file = getFile("EInstitutionFile");
			if (file == null || !file.isFile())
			{
				return null;
			}
			try
			{
				es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution = new es.quatavan.welvinia.melbevan.islander.formatters.XMLIslanderEInstitutionFormatter().load(file.getPath());
				if (institution != null)
				{
					put("EInstitution", institution);
				}
				return institution;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Reads the entries of a properties XML file (&lt;properties&gt;&lt;entry key="…"&gt;value&lt;/entry&gt;…)
		/// into this map, as texts; the "do…" flags become booleans.
		/// </summary>
		public virtual void loadFromXML(File file)
		{
			org.jdom.Document document = new org.jdom.input.SAXBuilder().build(file);
			List entries = document.getRootElement().getChildren("entry");
			for (int i = 0; i < entries.size(); i++)
			{
				org.jdom.Element entry = (org.jdom.Element)entries.get(i);
				string name = entry.getAttributeValue("key");
				string value = entry.getText();
				if (name == null)
				{
					continue;
				}
				if (java.lang.String.instancehelper_startsWith(name, "do"))
				{
					put(name, "true".Equals(value));
				}
				else
				{
					put(name, value);
				}
			}
		}

		protected PerformanceProjectGeneratorProperties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
