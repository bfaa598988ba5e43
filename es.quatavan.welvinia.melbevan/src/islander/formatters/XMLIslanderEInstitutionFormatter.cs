/*
 * Serializes an electronic institution to and from a JDOM XML element, adding a boolean
 * project-type flag on the root element. On write, the base element gets the flag from the field
 * as the text "true" or "false". On read, the flag is restored from the root attribute first, then
 * every child element is upgraded by the graph-version converter, and then the base conversion
 * runs. Both constructors hand the base a model formatter factory built for the island variant.
 */
using System;
using System.Collections.Generic;

using org.jdom;

using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.xml;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.formatters
{
	public class XMLIslanderEInstitutionFormatter : XMLEInstitutionFormatter
	{
		public const string EINSTITUTION_PROJECT_ATTRIBUTE = "eInstitutionProject";

		protected internal bool eInstitutionProject;

		/// <summary>
		/// With no islander available, the flag defaults to true.
		/// </summary>
		public XMLIslanderEInstitutionFormatter() : base(new XMLIslanderMELBEVANModelFormatterFactory(new IslanderFactories()))
		{
			setEInstitutionProject(true);
		}

		public XMLIslanderEInstitutionFormatter(Islander islander) : base(new XMLIslanderMELBEVANModelFormatterFactory(islander))
		{
			if (islander != null)
			{
				setEInstitutionProject(islander.isEInstitutionProjectType());
			}
			else
			{
				setEInstitutionProject(true);
			}
		}

		public virtual bool isEInstitutionProject()
		{
			return eInstitutionProject;
		}

		public virtual void setEInstitutionProject(bool eInstitutionProject)
		{
			this.eInstitutionProject = eInstitutionProject;
		}

		protected internal override DoubleResourceBundle buildClassResourceBundle()
		{
			return new DoubleResourceBundle(typeof(XMLEInstitutionFormatter));
		}

		protected internal override Element convertToTheNewestRelease(Element root)
		{
			string eInstitutionProjectAux = root.getAttributeValue(XMLIslanderEInstitutionFormatter.EINSTITUTION_PROJECT_ATTRIBUTE);
			// A missing or empty attribute counts as true, so files without it read as
			// project-type. parseBoolean turns any other text that is not "true" (ignoring case)
			// into false.
			if (eInstitutionProjectAux == null || "".Equals(eInstitutionProjectAux))
			{
				setEInstitutionProject(true);
			}
			else
			{
				setEInstitutionProject(java.lang.Boolean.parseBoolean(eInstitutionProjectAux));
			}
			java.util.List children = root.getChildren();
			int size = children.size();
			for (int i = 0; i < size; i++)
			{
				XmlVersionConverter.convertIslanderGraphElementFrom1_1To1_2((Element) children.get(i));
			}
			return base.convertToTheNewestRelease(root);
		}

		public override Element toElement(ElectronicInstitution eInstitution)
		{
			Element root = base.toElement(eInstitution);
			root.setAttribute(XMLIslanderEInstitutionFormatter.EINSTITUTION_PROJECT_ATTRIBUTE, java.lang.String.valueOf(eInstitutionProject));
			return root;
		}

	}
}
