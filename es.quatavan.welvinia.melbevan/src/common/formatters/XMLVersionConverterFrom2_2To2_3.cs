/*
 * Upgrades a JDOM element tree from format 2.2 to 2.3 in place, building on the 2.1-to-2.2 pass.
 * convert2_2To2_3 dispatches on the element name and recurses into the children of anything it
 * does not recognise. convertEInstitutionFrom2_2To2_3 handles a whole institution by converting
 * each kind of top-level child. Scene types are rebuilt in a fixed order: states are renamed and
 * indexed by id, and role entry, exit and stay-and-go data are attached to those states as
 * SceneIOAction children. After that, edges become SceneArc elements indexed by source and target,
 * and connections are moved under the matching arc as message or timeout actions.
 */
using System;
using System.Runtime.CompilerServices;
using java.lang;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.common.formatters
{
	public abstract class XMLVersionConverterFrom2_2To2_3 : XMLVersionConverterFrom2_1To2_2
	{
		public virtual void convertEInstitutionFrom2_2To2_3(Element element)
		{
			// Performative structures keep their name, so that loop reads by index. The other
			// loops read index 0 on each pass because each conversion renames the element,
			// dropping it out of the name-filtered live child list. The count taken beforehand
			// bounds the number of passes.
			element.setName("ElectronicInstitution");
			List children = element.getChildren("PerformativeStructure");
			int count = children.size();
			for (int i = 0; i < count; i++)
			{
				Element performativeStructure = (Element)children.get(i);
				convertPerformativeStructureFrom2_2To2_3(performativeStructure);
			}
			List children2 = element.getChildren("DialogicFramework");
			int count2 = children2.size();
			for (int j = 0; j < count2; j++)
			{
				Element dialogicFramework = (Element)children2.get(0);
				convertDialogicFrameworkToDialogicalFrameworkFrom2_2To2_3(dialogicFramework);
			}
			List children3 = element.getChildren("scenetype");
			int count3 = children3.size();
			for (int k = 0; k < count3; k++)
			{
				Element sceneType = (Element)children3.get(0);
				convertSceneTypeFrom2_2To2_3(sceneType);
			}
			List children4 = element.getChildren("IllocutionPattern");
			int count4 = children4.size();
			for (int l = 0; l < count4; l++)
			{
				Element illocutionPattern = (Element)children4.get(0);
				convertIllocutionPatternToIllocutionSchemeFrom2_2To2_3(illocutionPattern);
			}
			List children5 = element.getChildren("norm");
			int count5 = children5.size();
			for (int i2 = 0; i2 < count5; i2++)
			{
				Element norm = (Element)children5.get(0);
				convertNormFrom2_2To2_3(norm);
			}
		}

		protected internal virtual void convertPerformativeStructureFrom2_2To2_3(Element element)
		{
			// Renames the framework reference attribute, then converts only direct children. Arc
			// Constraint children are regrouped into AgentConjunction elements, and a node's Time
			// child becomes TimeExpression.
			string attributeValue = element.getAttributeValue("dialogicframeworkref");
			if (attributeValue != null)
			{
				element.removeAttribute("dialogicframeworkref");
				element.setAttribute("dialogicalframeworkref", attributeValue);
			}
			List children = element.getChildren();
			int count = children.size();
			for (int i = 0; i < count; i++)
			{
				Element child = (Element)children.get(i);
				string name = child.getName();
				if ("ProtocolToTransitionArc".Equals(name) || "TransitionToProtocolArc".Equals(name))
				{
					convertPerformativeStructureArcFrom2_2To2_3(child);
				}
				else if ("MultipleProtocolNode".Equals(name))
				{
					convertMultipleProtocolNodeFrom2_2To2_3(child);
				}
			}
		}

		public virtual void convertSceneTypeFrom2_2To2_3(Element element)
		{
			element.setName("SceneType");
			string attributeValue = element.getAttributeValue("dialogicframeworkid");
			if (attributeValue != null)
			{
				element.removeAttribute("dialogicframeworkid");
				element.setAttribute("dialogicalframeworkref", attributeValue);
			}
			// Order matters here. States must be indexed before the IO actions look them up by id,
			// and arcs must be indexed before connections look them up by their source#target key.
			HashMap statesById = convertSceneStatesFrom2_2To2_3(element);
			convertSceneIOActionsFrom2_2To2_3(element, statesById);
			HashMap arcsById = convertSceneArcsFrom2_2To2_3(element);
			convertSceneArcActionsFrom2_2To2_3(element, arcsById);
		}

		/// <summary>
		/// Folds the three text children into one Code child tagged with the language "MELBEVAN-2.2".
		/// For example, antecedent "a", defeasible antecedent "b" and consequent "c" give
		/// "Antecedent:a\nDefeasibleAntecedent:b\nConsequent:c".
		/// </summary>
		protected internal virtual void convertNormFrom2_2To2_3(Element element)
		{
			element.setName("Norm");
			element.setAttribute("language", "MELBEVAN-2.2");
			StringBuffer stringBuffer = new StringBuffer();
			stringBuffer.append("Antecedent:");
			stringBuffer.append(element.getChildText("antecedent"));
			element.removeChildren("antecedent");
			stringBuffer.append("\nDefeasibleAntecedent:");
			stringBuffer.append(element.getChildText("defeasibleantecedent"));
			element.removeChildren("defeasibleantecedent");
			stringBuffer.append("\nConsequent:");
			stringBuffer.append(element.getChildText("consequent"));
			element.removeChildren("consequent");
			Element code = new Element("Code");
			code.setText(stringBuffer.toString());
			element.addContent(code);
		}

		protected internal virtual void convertIllocutionPatternToIllocutionSchemeFrom2_2To2_3(Element element)
		{
			// Converts the Time child first, then renames the element. This is used for patterns
			// at institution level, while patterns inside scenes keep the name IllocutionPattern.
			convertIllocutionPatternFrom2_2To2_3(element);
			element.setName("IllocutionScheme");
		}

		protected internal virtual void convertIllocutionPatternFrom2_2To2_3(Element element)
		{
			Element time = element.getChild("Time");
			if (time != null)
			{
				time.setName("TimeVariable");
			}
		}

		protected internal virtual void convertDialogicFrameworkToDialogicalFrameworkFrom2_2To2_3(Element element)
		{
			element.setName("DialogicalFramework");
		}

		/// <summary>
		/// Synchronized on the instance. An IllocutionPattern is renamed to IllocutionScheme only
		/// when its parent is an institution element under either name; elsewhere only its Time
		/// child is renamed. A pattern whose parent is not an Element falls through to the
		/// recursive branch.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void convert2_2To2_3(Element element)
		{
			string name = element.getName();
			if ("institution".Equals(name))
			{
				convertEInstitutionFrom2_2To2_3(element);
			}
			else if ("PerformativeStructure".Equals(name))
			{
				convertPerformativeStructureFrom2_2To2_3(element);
			}
			else if ("scenetype".Equals(name))
			{
				convertSceneTypeFrom2_2To2_3(element);
			}
			else if ("norm".Equals(name))
			{
				convertNormFrom2_2To2_3(element);
			}
			else if ("IllocutionPattern".Equals(name) && element.getParent() is Element)
			{
				string name2 = ((Element)element.getParent()).getName();
				if ("ElectronicInstitution".Equals(name2) || "institution".Equals(name2))
				{
					convertIllocutionPatternToIllocutionSchemeFrom2_2To2_3(element);
				}
				else
				{
					convertIllocutionPatternFrom2_2To2_3(element);
				}
			}
			else if ("DialogicFramework".Equals(name))
			{
				convertDialogicFrameworkToDialogicalFrameworkFrom2_2To2_3(element);
			}
			else
			{
				// Uses a snapshot copy so that renames made by the recursive calls do not affect
				// this iteration.
				ArrayList arrayList = new ArrayList(element.getChildren());
				int count = arrayList.size();
				for (int i = 0; i < count; i++)
				{
					Element child = (Element)arrayList.get(i);
					convert2_2To2_3(child);
				}
			}
		}

		protected internal virtual HashMap convertSceneStatesFrom2_2To2_3(Element sceneType)
		{
			// Renames each state child to SceneState, moves name to id, and turns the optional
			// initial and final marker children into attributes. Example: <state
			// name="s0"><initial/></state> becomes <SceneState id="s0" initial="true"
			// final="false"/>. The returned map is keyed by the former name.
			List children = sceneType.getChildren("state");
			int count = children.size();
			HashMap hashMap = new HashMap(count);
			for (int i = 0; i < count; i++)
			{
				// Index 0 is read on each pass because the renamed element leaves the live list of
				// state children.
				Element element = (Element)children.get(0);
				element.setName("SceneState");
				string attributeValue = element.getAttributeValue("name");
				if (attributeValue != null)
				{
					element.removeAttribute("name");
					element.setAttribute("id", attributeValue);
				}
				element.setAttribute("initial", java.lang.String.valueOf(element.removeChild("initial")));
				element.setAttribute("final", java.lang.String.valueOf(element.removeChild("final")));
				hashMap.put(attributeValue, element);
			}
			return hashMap;
		}

		protected internal virtual void convertSceneIOActionsFrom2_2To2_3(Element sceneType, HashMap statesById)
		{
			// For each scenerole, every accessstate, exitstate and StayAndGoState reference adds a
			// SceneIOAction of type EnterScene, ExitScene or StayAndGo to the named state, holding
			// an AgentVariable with the role name. A state missing from statesById is created,
			// appended to the scene type and added to the map, so later references reuse it.
			List children = sceneType.getChildren("scenerole");
			int count = children.size();
			HashMap hashMap = new HashMap(count);
			for (int i = 0; i < count; i++)
			{
				Element element = (Element)children.get(i);
				string roleName = element.getAttributeValue("name");
				List children2 = element.getChildren("accessstate");
				int count2 = children2.size();
				for (int j = 0; j < count2; j++)
				{
					Element accessState = (Element)children2.get(j);
					string stateId = accessState.getAttributeValue("name");
					Element state = (Element)statesById.get(stateId);
					if (state == null)
					{
						state = new Element("SceneState");
						state.setAttribute("id", stateId);
						statesById.put(stateId, state);
						sceneType.addContent(state);
					}
					Element action = new Element("SceneIOAction");
					action.setAttribute("type", "EnterScene");
					Element agentVariable = new Element("AgentVariable");
					agentVariable.setAttribute("roleref", roleName);
					action.addContent(agentVariable);
					state.addContent(action);
				}
				List children3 = element.getChildren("exitstate");
				int count3 = children3.size();
				for (int k = 0; k < count3; k++)
				{
					Element exitState = (Element)children3.get(k);
					string stateId = exitState.getAttributeValue("name");
					Element state = (Element)statesById.get(stateId);
					if (state == null)
					{
						state = new Element("SceneState");
						state.setAttribute("id", stateId);
						statesById.put(stateId, state);
						sceneType.addContent(state);
					}
					Element action = new Element("SceneIOAction");
					action.setAttribute("type", "ExitScene");
					Element agentVariable = new Element("AgentVariable");
					agentVariable.setAttribute("roleref", roleName);
					action.addContent(agentVariable);
					state.addContent(action);
				}
				List children4 = element.getChildren("StayAndGoState");
				int count4 = children4.size();
				for (int l = 0; l < count4; l++)
				{
					Element stayAndGoState = (Element)children4.get(l);
					string stateId = stayAndGoState.getAttributeValue("name");
					Element state = (Element)statesById.get(stateId);
					if (state == null)
					{
						state = new Element("SceneState");
						state.setAttribute("id", stateId);
						statesById.put(stateId, state);
						sceneType.addContent(state);
					}
					Element action = new Element("SceneIOAction");
					action.setAttribute("type", "StayAndGo");
					Element agentVariable = new Element("AgentVariable");
					agentVariable.setAttribute("roleref", roleName);
					action.addContent(agentVariable);
					state.addContent(action);
				}
				// A RoleConstraint is added only when at least one bound is present. A missing
				// minimum becomes "0" and a missing maximum becomes "-1"; for example, minimum="2"
				// alone gives minAgents="2", maxAgents="-1".
				string minimum = element.getAttributeValue("minimum");
				string maximum = element.getAttributeValue("maximum");
				if (minimum != null || maximum != null)
				{
					Element roleConstraint = new Element("RoleConstraint");
					roleConstraint.setAttribute("roleref", roleName);
					if (minimum == null)
					{
						minimum = "0";
					}
					if (maximum == null)
					{
						maximum = "-1";
					}
					roleConstraint.setAttribute("minAgents", minimum);
					roleConstraint.setAttribute("maxAgents", maximum);
					sceneType.addContent(roleConstraint);
				}
			}
			// The role elements are removed only after all of them have been read.
			sceneType.removeChildren("scenerole");
		}

		protected internal virtual HashMap convertSceneArcsFrom2_2To2_3(Element sceneType)
		{
			// Renames each stateedge to SceneArc, and source and target to sourceref and
			// targetref. The map key joins both ends with '#', so an edge from s1 to s2 is keyed
			// "s1#s2". A later edge with the same ends replaces the earlier one in the map.
			List children = sceneType.getChildren("stateedge");
			int count = children.size();
			HashMap arcsById = new HashMap(count);
			for (int i = 0; i < count; i++)
			{
				Element element = (Element)children.get(0);
				element.setName("SceneArc");
				string source = element.getAttributeValue("source");
				if (source != null)
				{
					element.removeAttribute("source");
					element.setAttribute("sourceref", source);
				}
				string target = element.getAttributeValue("target");
				if (target != null)
				{
					element.removeAttribute("target");
					element.setAttribute("targetref", target);
				}
				string key = new StringBuilder().append(source).append("#").append(target).toString();
				arcsById.put(key, element);
			}
			return arcsById;
		}

		protected internal virtual void convertSceneArcActionsFrom2_2To2_3(Element sceneType, HashMap arcsById)
		{
			// Each sceneconnection is matched to the arc with the same source#target key; a new
			// SceneArc is created and appended when none exists. The connection is then moved from
			// the scene type into that arc. With a timeout child it becomes SceneTimeOutAction,
			// and the timeout is renamed TimeExpression. Otherwise it becomes SceneMessageAction,
			// and its IllocutionPattern, if any, has its Time child renamed.
			List children = sceneType.getChildren("sceneconnection");
			int count = children.size();
			HashMap hashMap = new HashMap(count);
			for (int i = 0; i < count; i++)
			{
				// Index 0 is correct on every pass because the previous connection was already
				// removed from the scene type.
				Element element = (Element)children.get(0);
				string source = element.getAttributeValue("source");
				string target = element.getAttributeValue("target");
				string key = new StringBuilder().append(source).append("#").append(target).toString();
				Element arc = (Element)arcsById.get(key);
				if (arc == null)
				{
					arc = new Element("SceneArc");
					arc.setAttribute("sourceref", source);
					arc.setAttribute("targetref", target);
					arcsById.put(key, arc);
					sceneType.addContent(arc);
				}
				Element timeout = element.getChild("timeout");
				if (timeout != null)
				{
					timeout.setName("TimeExpression");
					element.setName("SceneTimeOutAction");
				}
				else
				{
					element.setName("SceneMessageAction");
					Element illocutionPattern = element.getChild("IllocutionPattern");
					if (illocutionPattern != null)
					{
						convertIllocutionPatternFrom2_2To2_3(illocutionPattern);
					}
				}
				// Detaching comes before adding because a JDOM element can have only one parent.
				sceneType.removeContent(element);
				arc.addContent(element);
			}
		}

		protected internal void convertPerformativeStructureArcFrom2_2To2_3(Element element)
		{
			// Moves arc-level Constraint texts into agent conjunctions. Each existing
			// AgentConjunction receives a copy of every constraint; when there is none, a new
			// conjunction holding all the copies is appended. Example: two constraints and three
			// conjunctions give six copies, two per conjunction. The original Constraint children
			// are removed afterwards, and an arc without constraints is left untouched.
			List children = element.getChildren("Constraint");
			if (!children.isEmpty())
			{
				int count = children.size();
				List conjunctions = element.getChildren("AgentConjunction");
				if (!conjunctions.isEmpty())
				{
					int conjunctionCount = conjunctions.size();
					for (int i = 0; i < conjunctionCount; i++)
					{
						Element conjunction = (Element)conjunctions.get(i);
						for (int j = 0; j < count; j++)
						{
							Element constraint = (Element)children.get(j);
							Element copy = new Element("Constraint");
							copy.setText(constraint.getText());
							conjunction.addContent(copy);
						}
					}
				}
				else
				{
					Element conjunction = new Element("AgentConjunction");
					for (int k = 0; k < count; k++)
					{
						Element constraint = (Element)children.get(k);
						Element copy = new Element("Constraint");
						copy.setText(constraint.getText());
						conjunction.addContent(copy);
					}
					element.addContent(conjunction);
				}
				element.removeChildren("Constraint");
			}
		}

		protected internal virtual void convertMultipleProtocolNodeFrom2_2To2_3(Element element)
		{
			// Only a direct Time child is renamed; a node without one is left unchanged.
			Element time = element.getChild("Time");
			if (time != null)
			{
				time.setName("TimeExpression");
			}
		}

		protected internal XMLVersionConverterFrom2_2To2_3()
		{
		}
	}
}
