namespace es.quatavan.welvinia.melbevan.common.formatters
{
	using Attribute = org.jdom.Attribute;
	using JDOMException = org.jdom.JDOMException;
	using SAXBuilder = org.jdom.input.SAXBuilder;
	using Format = org.jdom.output.Format;
	using XMLOutputter = org.jdom.output.XMLOutputter;
	using DFComponent = es.quatavan.welvinia.melbevan.common.model.DFComponent;
	using EIComponent = es.quatavan.welvinia.melbevan.common.model.EIComponent;
	using MELBEVANModelFactories = es.quatavan.welvinia.melbevan.common.model.MELBEVANModelFactories;
	using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using Norm = es.quatavan.welvinia.melbevan.common.model.Norm;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
	using PSComponent = es.quatavan.welvinia.melbevan.common.model.PSComponent;
	using World = es.quatavan.welvinia.melbevan.common.model.World;
	using MELBEVANModelFactoriesImpl = es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl;

	/// <summary>
	/// Provides methods to read and format <seealso cref="ElectronicInstitution"/>s.
	/// </summary>
	public class XMLEInstitutionFormatter : DefaultXMLModelFormatter
	{
		/// <summary>
		/// Constructs a <code>XMLEInstitution</code> which defines
		/// the format for an electronic institution specification.
		/// </summary>
		/// <param name="modelFactories">  the factories built. </param>
		public XMLEInstitutionFormatter(MELBEVANModelFactories modelFactories) : base(new XMLEIDEModelFormatterFactory(modelFactories))
		{
		}

		/// <summary>
		/// Returns a <seealso cref="SAXBuilder"/> that does not resolve external entities.
		/// </summary>
		/// <returns> a <seealso cref="SAXBuilder"/> that does not resolve external entities. </returns>
		private static SAXBuilder newSAXBuilder()
		{
			// Every parse in this class goes through this builder, so all of them share the entity
			// settings below.
			SAXBuilder builder = new SAXBuilder();
			// External entity declarations in a specification are not resolved, so parsing does
			// not read other files or URLs through them.
			builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
			builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
			return builder;
		}

		/// <summary>
		/// Returns the valid <seealso cref="ElectronicInstitution"/> included in the file whose path is provided. Null
		/// if such specification file cannot be interpreted.
		/// </summary>
		/// <param name="file"> the file path containing the electronic institution specification. </param>
		/// <returns> the valid <seealso cref="ElectronicInstitution"/> included in the file whose path is provided. Null
		/// if such specification file cannot be interpreted. </returns>
		public virtual ElectronicInstitution load(java.io.File file)
		{
			try
			{
				SAXBuilder builder = newSAXBuilder();
				org.jdom.Document doc = builder.build(file);
				org.jdom.Element root = doc.getRootElement();
				// Older specifications are upgraded first, so toElectronicInstitution only has to
				// understand the current format.
				root = convertToTheNewestRelease(root);
				return this.toElectronicInstitution(root);

			}
			catch (System.Exception)
			{
				// Any failure returns null: an I/O error, a parse error, a failed conversion, or
				// an IllegalArgumentException from toElectronicInstitution.
				return null;
			}
		}

		/// <summary>
		/// Returns the valid <seealso cref="ElectronicInstitution"/> included in the file the
		/// specified path refers. Null if such specification file cannot
		/// be interpreted, or the path cannot be correctly resolved.
		/// </summary>
		/// <param name="path"> the file path containing the electronic institution specification. </param>
		/// <returns> the valid <seealso cref="ElectronicInstitution"/> included in the file the
		/// specified path refers. Null if such specification file cannot
		/// be interpreted, or the path cannot be correctly resolved. </returns>
		public virtual ElectronicInstitution load(string path)
		{
			// A null path returns null without trying any lookup.
			if (path == null)
			{
				return null;
			}
			try
			{
				// The path is tried as a URL first. A value with a protocol, such as
				// "file:/tmp/ei.xml", ends here, even if loading then fails and returns null.
				return load(new java.net.URL(path));
			}
			catch (java.net.MalformedURLException)
			{
			}
			// There is no protocol, so the path is looked up as a class loader resource, e.g.
			// "specs/ei.xml" on the class path.
			java.net.URL url = ikvm.runtime.Util.getClassFromObject(this).getClassLoader().getResource(path);
			if (url == null)
			{
				try
				{
					// This is the last resort: a file system path, resolved against the working
					// directory when relative.
					url = (new java.io.File(path)).toURI().toURL();
				}
				catch (java.net.MalformedURLException)
				{
					return null;
				}
				return load(url);
			}
			return load(url);
		}

		/// <summary>
		/// Returns the valid <seealso cref="ElectronicInstitution"/> included in the file at the specified URL. Null
		/// if such specification file cannot be interpreted.
		/// </summary>
		/// <param name="url"> the URL containing the electronic institution specification. </param>
		/// <returns> the valid <seealso cref="ElectronicInstitution"/> included in the file at the specified URL. Null
		/// if such specification file cannot be interpreted. </returns>
		public virtual ElectronicInstitution load(java.net.URL url)
		{
			try
			{
				SAXBuilder builder = newSAXBuilder();
				org.jdom.Document doc = builder.build(url);
				org.jdom.Element root = doc.getRootElement();
				root = convertToTheNewestRelease(root);
				return this.toElectronicInstitution(root);

			}
			catch (System.Exception)
			{
				// A URL that cannot be read or interpreted yields null. load(string) does not fall
				// back to the class path or file system in that case.
				return null;
			}
		}

		/// <summary>
		/// Converts <seealso cref="#toElement(ElectronicInstitution)"/> onto a string stream which is written to <seealso cref="PrintWriter"/>.
		/// Returns true if the electronic institution is correctly saved; false otherwise. </summary>
		/// <param name="out"> a output print writer. </param>
		/// <param name="scheme">  the electronic institution source code. </param>
		/// <param name="redeable">        true to save the specification using spaces.
		/// false to produce more compact specifications. </param>
		/// <returns> true if the electronic institution is correctly saved; false otherwise. </returns>
		public virtual bool save(java.io.PrintWriter @out, ElectronicInstitution scheme, bool redeable)
		{
			try
			{
				// If toElement returns null, nothing is written and the writer is left open.
				org.jdom.Element element = this.toElement(scheme);
				if (element == null)
				{
					return false;
				}
				org.jdom.Document doc = new org.jdom.Document(element);
				XMLOutputter outputer = new XMLOutputter();
				// In compact mode the outputter keeps its default format and encoding declaration.
				if (redeable)
				{
					Format format = Format.getPrettyFormat();
					// This declared encoding matches the ISO-8859-1 writer that save(string, ...)
					// opens.
					format.setEncoding("ISO-8859-1");
					outputer.setFormat(format);
				}
				outputer.output(doc, @out);
				// The writer is closed only after a successful write, so it cannot be reused after
				// true is returned.
				@out.close();
				return true;

			}
			catch (System.Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns the valid <seealso cref="ElectronicInstitution"/> included in the element. Null
		/// if such specification file cannot be interpreted.
		/// </summary>
		/// <param name="element"> the element containing the electronic institution specification. </param>
		/// <returns> the valid <seealso cref="ElectronicInstitution"/> included in the element. Null
		/// if such specification file cannot be interpreted. </returns>
		public virtual ElectronicInstitution toElectronicInstitution(org.jdom.Element element)
		{
			// This method throws instead of returning null. The load methods and
			// toElectronicInstitution(string) turn the exception into null.
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(this.properties.getValue("NULL_ELEMENT"));
			}
			if (!this.equalsElementName(element, "EINSTITUTION_TAG"))
			{
				throw new java.lang.IllegalArgumentException(this.properties.getValue("UNEXPECTED_EINSTITUTION", new object[] { element }));
			}
			// The description is read before any component, and the main structure is built from
			// its name before any child element is read.
			ElectronicInstitution eInstitution = this.formatterFactory.getFactories().buildElectronicInstitution(this.getAttributeValue(element, "NAME_ATTRIBUTE"));
			eInstitution.setTextDescription(this.getChildTextTrim(element, "DESCRIPTION_TAG"));
			XMLEIComponentFormatter eIComponentFormatter = this.formatterFactory.getXMLEIComponentFormatter(eInstitution);
			string performativeStructureName = this.getAttributeValue(element, "PERFORMATIVE_STRUCTURE_ATTRIBUTE");
			if (performativeStructureName != null)
			{
				eInstitution.setMainPerformativeStructure(eIComponentFormatter.buildPerformativeStructure(performativeStructureName));
			}
			java.util.List contents = element.getChildren();
			if (!contents.isEmpty())
			{
				int length = contents.size();
				for (int i = 0; i < length; i++)
				{
					org.jdom.Element child = (org.jdom.Element)contents.get(i);
					// Of the components returned, only a World is attached here.
					if (eIComponentFormatter.isEIComponentElement(child))
					{
						EIComponent ei = eIComponentFormatter.toEIComponent(child);
						if (ei is World)
						{
							World world = (World)ei;
							eInstitution.setWorld(world);
						}
					}
				}
			}
			// The ontology comes from the main structure's dialogical framework. It stays null if
			// either is missing, and the shared type formatter is then rebound to null.
			es.quatavan.welvinia.melbevan.common.model.Ontology ontology = null;
			es.quatavan.welvinia.melbevan.common.model.PerformativeStructure performativeStructure = eInstitution.getMainPerformativeStructure();
			if (performativeStructure != null)
			{
				es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework = performativeStructure.getDialogicalFramework();
				if (dialogicalFramework != null)
				{
					ontology = dialogicalFramework.getOntology();
				}
			}
			XMLTypeFormatter typeFormatter = this.formatterFactory.getXMLTypeFormatter(ontology);
			// Properties are read last, after every component has been processed.
			typeFormatter.extractPropertiesFromElement(element, eInstitution);
			return eInstitution;
		}

		/// <summary>
		/// Converts the root element to newest MELBEVAN version.
		/// </summary>
		/// <param name="root"> the source code using an old format. </param>
		/// <returns> the updated source code. </returns>
		protected internal virtual org.jdom.Element convertToTheNewestRelease(org.jdom.Element root)
		{
			es.quatavan.welvinia.melbevan.common.formatters.XMLVersionConverter converter = new XMLVersionConverter();
			// The converter changes the element tree in place, so the same root is returned.
			converter.convertToTheNewestRelease(root);
			return root;
		}

		/// <summary>
		/// Returns an <seealso cref="Element"/> using the specified <seealso cref="JDOMNamedComponentConverter"/> to build
		/// all it subcomponents definitions, recursively. If any error detected during building
		/// the source code of the electronic institution, this method will return null.
		/// </summary>
		/// <param name="eInstitution"> the electronic institution. </param>
		/// <returns> the valid <seealso cref="Element"/> using the specified <seealso cref="JDOMNamedComponentConverter"/> to build
		/// all it subcomponents definitions, recursively. If any error detected during building
		/// the source code of the electronic institution, this method will return null. </returns>
		public virtual org.jdom.Element toElement(ElectronicInstitution eInstitution)
		{
			if (eInstitution == null)
			{
				// A null institution throws rather than returning null. save catches this and
				// returns false.
				throw new java.lang.IllegalArgumentException("NULL_EINSTITUTION");
			}
			org.jdom.Element element = this.buildElement("EINSTITUTION_TAG");
			this.setAttributeValue(element, "NAME_ATTRIBUTE", eInstitution.getName());
			string description = eInstitution.getTextDescription();
			if (description != null)
			{
				element.addContent(this.buildElement("DESCRIPTION_TAG", description));
			}
			es.quatavan.welvinia.melbevan.common.model.PerformativeStructure mainPerformativeStructure = eInstitution.getMainPerformativeStructure();
			if (mainPerformativeStructure != null)
			{
				this.setAttributeValue(element, "PERFORMATIVE_STRUCTURE_ATTRIBUTE", mainPerformativeStructure.getName());
			}
			XMLEIComponentFormatter eiComponentFormatter = this.formatterFactory.getXMLEIComponentFormatter(eInstitution);
			// Child order in the output is: ontologies, dialogical frameworks, scene types,
			// performative structures, illocution schemes, norms, then the world.
			java.util.List contentsEI = new java.util.ArrayList();
			//Ontologies are first in the file
			java.util.List ontologies = eInstitution.getOntologies();
			if (ontologies != null && !ontologies.isEmpty())
			{
				// Sorting works in place on the list the getter returns. The elements must be
				// mutually comparable, otherwise sort throws ClassCastException.
				java.util.Collections.sort(ontologies);
				contentsEI.addAll(ontologies);
			}
			java.util.List dialogicalFrameworks = eInstitution.getDialogicalFrameworks();
			if (dialogicalFrameworks != null && !dialogicalFrameworks.isEmpty())
			{
				java.util.Collections.sort(dialogicalFrameworks);
				contentsEI.addAll(dialogicalFrameworks);
			}
			java.util.List sceneTypes = eInstitution.getSceneTypes();
			if (sceneTypes!=null && !sceneTypes.isEmpty())
			{
				java.util.Collections.sort(sceneTypes);
				contentsEI.addAll(sceneTypes);
			}
			java.util.List performativeStructures = eInstitution.getPerformativeStructures();
			if (performativeStructures != null && !performativeStructures.isEmpty())
			{
				java.util.Collections.sort(performativeStructures);
				contentsEI.addAll(performativeStructures);
			}
			//Illocution schemes would probably be the next
			java.util.List illocutionSchemes = eInstitution.getIllocutionSchemes();
			if (illocutionSchemes != null && !illocutionSchemes.isEmpty())
			{
				java.util.Collections.sort(illocutionSchemes);
				contentsEI.addAll(illocutionSchemes);
			}
			//Norms would usually go afterwards
			java.util.List norms = eInstitution.getNorms();
			if (norms != null && !norms.isEmpty())
			{
				java.util.Collections.sort(norms);
				contentsEI.addAll(norms);
			}
			World world = eInstitution.getWorld();
			if (world != null)
			{
				// The world is always the last component element.
				contentsEI.add(world);
			}
			if (!contentsEI.isEmpty())
			{
				int length = contentsEI.size();
				for (int i = 0; i < length; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.EIComponent eiComponent = (es.quatavan.welvinia.melbevan.common.model.EIComponent)contentsEI.get(i);
					element.addContent(eiComponentFormatter.toElement(eiComponent));
				}
			}
			// Same derivation as when reading: null unless a main structure with a dialogical
			// framework exists.
			es.quatavan.welvinia.melbevan.common.model.Ontology ontology = null;
			if (mainPerformativeStructure != null)
			{
				es.quatavan.welvinia.melbevan.common.model.DialogicalFramework dialogicalFramework = mainPerformativeStructure.getDialogicalFramework();
				if (dialogicalFramework != null)
				{
					ontology = dialogicalFramework.getOntology();
				}
			}
			XMLTypeFormatter typeFormatter = this.formatterFactory.getXMLTypeFormatter(ontology);
			// Properties are appended after all component elements.
			typeFormatter.addPropertiesToElement(element, eInstitution);
			return element;
		}

		/// <summary>
		/// Constructs a <code>XMLEInstitution</code> which defines
		/// the format for an electronic institution specification.
		/// </summary>
		/// <param name="formatterFactory">  the formatter factory used to build all sub element formatters. </param>
		public XMLEInstitutionFormatter(XMLEIDEModelFormatterFactory formatterFactory) : base(formatterFactory)
		{
		}

		/// <summary>
		/// Constructs a <code>XMLEInstitution</code> which defines
		/// the format for an electronic institution specification.
		/// </summary>
		public XMLEInstitutionFormatter() : base(new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories()))
		{
		}

		/// <summary>
		/// Returns the electronic institution source code, properly formatted.
		/// </summary>
		/// <returns> the electronic institution source code, properly formatted. </returns>
		public virtual string toString(ElectronicInstitution scheme)
		{
			java.io.StringWriter @out = new java.io.StringWriter();
			java.io.PrintWriter printer = new java.io.PrintWriter(@out);
			// Compact output. save closes the PrintWriter, but the StringWriter buffer is still
			// readable afterwards.
			if (this.save(printer,scheme,false))
			{
				return @out.getBuffer().toString();
			}
			return null;
		}

		/// <summary>
		/// Returns the valid <seealso cref="ElectronicInstitution"/> included in the string.
		/// Null if the string cannot be interpreted.
		/// </summary>
		/// <param name="specification"> the string containing the electronic institution specification. </param>
		/// <returns> the valid <seealso cref="ElectronicInstitution"/> included in the string.
		/// Null if the string cannot be interpreted. </returns>
		public virtual ElectronicInstitution toElectronicInstitution(string specification)
		{
			try
			{
				// Unlike load, this path does not convert from older releases, so the string must
				// already use the current format.
				SAXBuilder builder = newSAXBuilder();
				java.io.BufferedReader @in = new java.io.BufferedReader(new java.io.StringReader(specification));
				org.jdom.Document doc = builder.build(@in);
				return this.toElectronicInstitution(doc.getRootElement());

			}
			catch (System.Exception)
			{
				// This also covers a null specification, because StringReader rejects null.
				return null;
			}
		}

		/// <summary>
		/// Converts <seealso cref="#toElement(ElectronicInstitution)"/> onto a string stream which is written to <seealso cref="FileWriter"/>.
		/// Returns true if the electronic institution is correctly saved; false otherwise. </summary>
		/// <param name="path">  the path to save the electronic institution specification. </param>
		/// <param name="scheme">  the electronic institution source code. </param>
		/// <returns> true if the electronic institution is correctly saved; false otherwise. </returns>
		public virtual bool save(string path, ElectronicInstitution scheme)
		{
			try
			{
				// The file is written in ISO-8859-1 with pretty formatting. Failing to open it,
				// for example because the directory is missing, returns false.
				return this.save(new java.io.PrintWriter(new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(new java.io.File(path)), "ISO-8859-1"))), scheme, true);
			}
			catch (System.Exception)
			{
			}
			return false;
		}
	}

}
