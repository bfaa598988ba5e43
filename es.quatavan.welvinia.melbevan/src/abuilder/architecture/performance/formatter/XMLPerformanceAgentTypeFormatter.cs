/*
 * toElement writes the name as an attribute and the description, institution reference and project
 * generator as children, skipping each part that is null. toPerformanceAgentType reverses this by
 * dispatching each child on its tag name. Every child that is neither TextDescription nor
 * eInstitution goes to ProjectGeneratorXML. Institution references are stored as names and
 * resolved through the project field, which must be set before reading any element with an
 * eInstitution child. Every failure on either path is reported as an IllegalArgumentException.
 */
using System;
using System.Collections.Generic;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.formatter
{
	/// <summary>
	/// Writes Performance agent types to JDOM elements and reads them back. Reading institution
	/// references needs a project, which resolves names to platform, federation and institution
	/// objects.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] {"es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderAgentTypeFormatter"})]
	public class XMLPerformanceAgentTypeFormatter : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderAgentTypeFormatter
	{
		// Tag and attribute names shared by writing and reading; the "eInstitution", "federation"
		// and "platform" names are literals in toEInstitutionRef and getEInstitutionRef, so a
		// change must be made in both methods.
		public const string PERFORMANCE_AGENT_TYPE_TAG = "PerformanceAgentType";
		public const string NAME_ATTRIBUTE = "name";
		public const string NAMEREF_ATTRIBUTE = "nameRef";
		public const string TEXT_DESCRIPTION_TAG = "TextDescription";
		// Project used only on reading, to turn institution, federation and platform names back
		// into objects; writing works with it null.
		protected internal ABuilderProject project;
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {108, 136, 135})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public XMLPerformanceAgentTypeFormatter(ABuilderProject project) : 
				base()
		{
			this.setABuilderProject(project);
		}
		public virtual void setABuilderProject(ABuilderProject project)
		{
			this.project = project;
		}
		// Produces an PerformanceAgentType element: a name attribute, then optional TextDescription,
		// eInstitution reference and project generator children. Null parts are left out rather
		// than written empty.
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 144, 131, 240, 70, 139, 103, 131, 173, 103, 131, 107, 104, 168, 136, 132, 106, 169, 104, 132, 105, 132, 240, 70, 201})]
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType agentType)
		{
			// A null agent type is rejected instead of producing an empty element.
			if (agentType == null)
			{
				string _1_msg = "Could not format a 'null' agent type";
				global::java.lang.IllegalArgumentException _2_exception = new global::java.lang.IllegalArgumentException(_1_msg);
				throw _2_exception;
			}
			global::org.jdom.Element _3_result = new global::org.jdom.Element("PerformanceAgentType");
			string _4_name = agentType.getName();
			if (_4_name != null)
			{
				_3_result.setAttribute("name", _4_name);
			}
			string _5_textDescription = agentType.getTextDescription();
			if (_5_textDescription != null)
			{
				global::org.jdom.Element _6_text = new global::org.jdom.Element("TextDescription");
				_6_text.setText(_5_textDescription);
				_3_result.addContent(_6_text);
			}
			global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties _7_eInstitution = agentType.getEInstitutionProperties();
			if (_7_eInstitution != null)
			{
				global::org.jdom.Element _8_eInstitutionElement = this.toEInstitutionRef(_7_eInstitution);
				_3_result.addContent(_8_eInstitutionElement);
			}
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator _9_projectGenerator = agentType.getProjectGenerator();
			if (_9_projectGenerator != null)
			{
				global::org.jdom.Element _10_projectGeneratorElement = global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.ProjectGeneratorXML.toElement(_9_projectGenerator);
				// A generator that ProjectGeneratorXML cannot format aborts the whole element
				// rather than being dropped.
				if (_10_projectGeneratorElement == null)
				{
					string _11_msg = "Could not format the project that conatins the agent type.";
					global::java.lang.IllegalArgumentException _12_exception = new global::java.lang.IllegalArgumentException(_11_msg);
					throw _12_exception;
				}
				_3_result.addContent(_10_projectGeneratorElement);
			}
			return _3_result;
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 13, 137, 255, 16, 70, 102, 145, 103, 103, 137, 110, 105, 142, 146, 142, 106, 136, 130, 137, 132, 255, 17, 70, 232, 39, 233, 94})]
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType toPerformanceAgentType(global::org.jdom.Element element)
		{
			// A null element or one with another tag name is rejected before anything is built.
			if (this.isABuilderAgentType(element) == false)
			{
				string _1_msg = "The element '" + element + "' does not represent an PerformanceAgentType.";
				global::java.lang.IllegalArgumentException _2_exception = new global::java.lang.IllegalArgumentException(_1_msg);
				throw _2_exception;
			}
			global::es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType _3_agentType = new global::es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType();
			// JDOM returns null for a missing attribute, so an element without a name gives an
			// agent type with a null name, matching toElement leaving the attribute out.
			_3_agentType.setName(element.getAttributeValue("name"));
			global::java.util.List _4_sons = element.getChildren();
			int _5_numberOfSons = _4_sons.size();
			// Children are handled in document order and each branch calls a setter, so a repeated
			// child overwrites the earlier one; with two TextDescription children, the second one
			// wins.
			for (int _6_i = 0; _6_i < _5_numberOfSons; _6_i++)
			{
				global::org.jdom.Element _7_son = (global::org.jdom.Element)_4_sons.get(_6_i);
				string _8_name = _7_son.getName();
				if (global::java.lang.String.instancehelper_equals("TextDescription", _8_name))
				{
					global::org.jdom.Element _9_descriptionElement = _7_son;
					// getTextTrim drops surrounding whitespace, so a description written as "
					// text " is read back as "text".
					_3_agentType.setTextDescription(_9_descriptionElement.getTextTrim());
				}
				else
				{
					if (global::java.lang.String.instancehelper_equals("eInstitution", _8_name))
					{
						global::org.jdom.Element _10_einstitutionElement = _7_son;
						global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties _11_einstitutionProperties = this.getEInstitutionRef(_10_einstitutionElement);
						_3_agentType.setEInstitutionProperties(_11_einstitutionProperties);
					}
					else
					{
						// Any other tag is taken as a project generator; a tag that
						// ProjectGeneratorXML does not recognise makes the whole read fail.
						global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator _12_projectGenerator = global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.ProjectGeneratorXML.toProjectGenerator(_7_son);
						if (_12_projectGenerator == null)
						{
							string _13_msg = "The element '" + _7_son + "' does not represent a project generator.";
							global::java.lang.IllegalArgumentException _14_exception = new global::java.lang.IllegalArgumentException(_13_msg);
							throw _14_exception;
						}
						_3_agentType.setProjectGenerator(_12_projectGenerator);
					}
				}
			}
			return _3_agentType;
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 207, 107, 103, 131, 173, 103, 131, 103, 131, 173, 103, 131, 103, 131, 237, 69})]
		private global::org.jdom.Element toEInstitutionRef(global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties eInstitution)
		{
			// Writes the chain institution, its federation and that federation's platform as plain
			// names; a missing link or a null name leaves its attribute out.
			global::org.jdom.Element _1_eInstitutionRef = new global::org.jdom.Element("eInstitution");
			string _2_value = eInstitution.getName();
			if (_2_value != null)
			{
				_1_eInstitutionRef.setAttribute("nameRef", _2_value);
			}
			global::es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties _3_federationProperties = eInstitution.getFederation();
			if (_3_federationProperties != null)
			{
				_2_value = _3_federationProperties.getName();
				if (_2_value != null)
				{
					_1_eInstitutionRef.setAttribute("federation", _2_value);
				}
				global::es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties _4_platformProperties = _3_federationProperties.getPlatform();
				if (_4_platformProperties != null)
				{
					_2_value = _4_platformProperties.getName();
					if (_2_value != null)
					{
						_1_eInstitutionRef.setAttribute("platform", _2_value);
					}
				}
			}
			return _1_eInstitutionRef;
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(364)]
		public virtual bool isABuilderAgentType(global::org.jdom.Element element)
		{
			// True only for a non-null element named PerformanceAgentType.
			return !(element == null || !global::java.lang.String.instancehelper_equals("PerformanceAgentType", element.getName()));
		}
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {161, 71, 136, 255, 16, 71, 108, 109, 131, 255, 16, 70, 108, 104, 131, 255, 16, 70, 108, 136, 131, 255, 16, 70})]
		private global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties getEInstitutionRef(global::org.jdom.Element eInstitutionRef)
		{
			// Reading an institution reference needs a project; with none set, this throws even if
			// the attributes are complete.
			if (this.project == null)
			{
				string _1_msg = "No project defined, so it is not possible found the reference of '" + eInstitutionRef + "'.";
				global::java.lang.IllegalArgumentException _2_exception = new global::java.lang.IllegalArgumentException(_1_msg);
				throw _2_exception;
			}
			// Resolution goes step by step, each lookup using the result of the previous one:
			// platform="P", federation="F", nameRef="I" resolves as
			// project.getPlatform("P").getFederation("F").getEInstitution("I"). The same local
			// holds all three names in turn, so each error message shows the name that failed.
			string _3_platformName = eInstitutionRef.getAttributeValue("platform");
			global::es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties _4_platformProperties = this.project.getPlatform(_3_platformName);
			if (_4_platformProperties == null)
			{
				string _5_msg = "The platform '" + _3_platformName + "' is not defined in the project.";
				global::java.lang.IllegalArgumentException _6_exception = new global::java.lang.IllegalArgumentException(_5_msg);
				throw _6_exception;
			}
			_3_platformName = eInstitutionRef.getAttributeValue("federation");
			global::es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties _7_federationProperties = _4_platformProperties.getFederation(_3_platformName);
			if (_7_federationProperties == null)
			{
				string _8_msg = "The federation '" + _3_platformName + "' is not defined in the project.";
				global::java.lang.IllegalArgumentException _9_exception = new global::java.lang.IllegalArgumentException(_8_msg);
				throw _9_exception;
			}
			_3_platformName = eInstitutionRef.getAttributeValue("nameRef");
			global::es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties _10_eInstitution = _7_federationProperties.getEInstitution(_3_platformName);
			if (_10_eInstitution == null)
			{
				string _11_msg = "The eInstitution '" + _3_platformName + "' is not defined in the project.";
				global::java.lang.IllegalArgumentException _12_exception = new global::java.lang.IllegalArgumentException(_11_msg);
				throw _12_exception;
			}
			return _10_eInstitution;
		}
		// Leaves the project null: writing works, but reading an institution reference throws
		// until setABuilderProject is called.
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {98, 135})]
		public XMLPerformanceAgentTypeFormatter() : this(null)
		{
		}
		public virtual ABuilderProject getABuilderProject()
		{
			return this.project;
		}
		// Entry point of the general formatter interface; only Performance agent types are accepted,
		// anything else, null included, throws.
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {160, 96, 136, 207})]
		public virtual global::org.jdom.Element toElement(ABuilderAgentType agentType)
		{
			if (agentType is global::es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType)
			{
				return this.toElement((global::es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceAgentType)(object)agentType);
			}
			string _1_msg = "The agent type '" + agentType + "' does not represents an PerformanceAgentType.";
			global::java.lang.IllegalArgumentException _2_exception = new global::java.lang.IllegalArgumentException(_1_msg);
			throw _2_exception;
		}
		// Throws if the element is not an PerformanceAgentType element.
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)240)]
		public virtual ABuilderAgentType toABuilderAgentType(global::org.jdom.Element element)
		{
			return this.toPerformanceAgentType(element);
		}
	}
}
