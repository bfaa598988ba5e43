/*
 * Reads, stores and writes the settings of one eInstitution entry: the inherited name and
 * services, a specification location, the directory it was read from, and an optional parent
 * federation. setProperties parses an "eInstitution" element through the base read and then
 * readSpecification, which also records the directory. toElement does the reverse through the base
 * write and then writeSpecification. The specification string is resolved later on demand, and
 * getFullName builds a dotted name by prefixing the federation's full name.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.lang;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.configuration
{
	public class EInstitutionProperties : ElementProperties
	{
		public const string EINSTITUTION = "eInstitution";

		public const string SPECIFICATION = "specification";

		protected internal string specification;

		/// <summary>
		/// Base directory for resolving a relative specification path; only readSpecification sets
		/// it.
		/// </summary>
		protected internal File directory;

		protected internal FederationProperties federation;

		public virtual FederationProperties getFederation()
		{
			return federation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 65, 105, 103, 135 })]
		public EInstitutionProperties(string name) : base(name)
		{
			// Starts with no specification and no federation, so getFullName returns just the name
			// until a federation is set.
			setSpecification(null);
			setFederation(null);
		}

		public virtual void setSpecification(string specification)
		{
			this.specification = specification;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 104, 103, 195, 159, 1, 129, 226,
			70, 156, 131, 226, 70, 159, 0, 129
		})]
		public virtual URL getSpecificationURL()
		{
			// Resolution order: a readable local file first, then a class-loader resource, then
			// the raw string parsed as a URL.
			File a = getSpecificationFile();
			if (a != null)
			{
				try
				{
					return a.toURI().toURL();
				}
				catch (System.Exception)
				{
					// A found file whose URI cannot become a URL yields null; the resource and URL
					// lookups are not tried in that case.
					return null;
				}
			}
			URL c = java.lang.Object.instancehelper_getClass(this).getClassLoader().getResource(specification);
			if (c != null)
			{
				return c;
			}
			try
			{
				return new URL(specification);
			}
			catch (MalformedURLException)
			{
				// A string that is neither a readable file, nor a resource, nor a well-formed URL
				// ends here with null.
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 53, 135 })]
		public EInstitutionProperties() : this(null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 65, 113, 136, 221, 119, 136, 218,
			214, 129
		})]
		public virtual File getSpecificationFile()
		{
			File a;
			try
			{
				// First tries the path as given, so an absolute path or one relative to the
				// process working directory wins over the stored directory.
				a = new File(specification);
				if (a.canRead())
				{
					return a;
				}
			}
			catch (System.Exception)
			{
				// Any exception during either attempt returns null at once instead of moving on to
				// the next attempt.
				return null;
			}
			try
			{
				// Second attempt resolves the same string against the directory recorded when the
				// element was read.
				a = new File(directory, specification);
				if (a.canRead())
				{
					return a;
				}
			}
			catch (System.Exception)
			{
				return null;
			}
			return null;
		}

		public virtual string getSpecification()
		{
			return specification;
		}

		public virtual void setFederation(FederationProperties federation)
		{
			this.federation = federation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 215, 139, 194, 107, 109, 104 })]
		protected internal virtual Element writeSpecification(Element element)
		{
			// A null element also arrives here when the base write failed on a service, so
			// toElement then returns null as well.
			if (specification == null || element == null)
			{
				return element;
			}
			Element a = new Element(SPECIFICATION);
			a = a.setText(specification);
			element.addContent(a);
			return element;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 189, 131, 194, 140, 103, 103 })]
		protected internal virtual bool readSpecification(Element element, File directory)
		{
			if (element == null)
			{
				return false;
			}
			// Trimmed text of the "specification" child; a missing child clears the specification
			// to null.
			string a = element.getChildTextTrim(SPECIFICATION);
			setSpecification(a);
			this.directory = directory;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 147, 107 })]
		public override Element toElement()
		{
			Element a = new Element(EINSTITUTION);
			return writeSpecification(write(a));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 165, 181, 162, 105
		})]
		public override bool setProperties(Element element, File directory)
		{
			if (element == null || !java.lang.String.instancehelper_equals(EINSTITUTION, element.getName()))
			{
				return false;
			}
			int a = read(element, directory) ? 1 : 0;
			// readSpecification is evaluated before the stored base result is checked, so it
			// always runs even when the base read failed. The element is accepted only if both
			// succeed.
			return (!readSpecification(element, directory) || a == 0) ? false : true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 240, 136, 199 })]
		public virtual string getFullName()
		{
			if (federation == null)
			{
				return name;
			}
			// Recurses up the federation chain, for example federation full name "fedA" and name
			// "inst1" give "fedA.inst1".
			return new StringBuilder().append(federation.getFullName()).append(".").append(name).toString();
		}
	}
}
