/*
 * Converts the parts of a scene protocol (states, arcs and role constraints, with the enter and
 * exit actions, arc actions and agent variables inside them) to and from JDOM elements. Reading
 * resolves names against the scene type held in sceneType. A state or arc is reused when one of
 * that name already exists, and otherwise built and added, so an arc can name states before their
 * own elements are read. Roles are looked up in, or added to, the roles of the scene type's
 * dialogical framework. Illocution patterns of message actions are written and read by the pattern
 * formatter from formatterFactory. Constraint and action texts are stored as one child element per
 * text.
 */
namespace es.quatavan.welvinia.melbevan.common.formatters
{
	using Element = org.jdom.Element;
	using AgentVariable = es.quatavan.welvinia.melbevan.common.model.AgentVariable;
	using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
	using IllocutionPattern = es.quatavan.welvinia.melbevan.common.model.IllocutionPattern;
	using Role = es.quatavan.welvinia.melbevan.common.model.Role;
	using RoleConstraint = es.quatavan.welvinia.melbevan.common.model.RoleConstraint;
	using SceneArc = es.quatavan.welvinia.melbevan.common.model.SceneArc;
	using SceneArcAction = es.quatavan.welvinia.melbevan.common.model.SceneArcAction;
	using SceneIOAction = es.quatavan.welvinia.melbevan.common.model.SceneIOAction;
	using SceneMessageAction = es.quatavan.welvinia.melbevan.common.model.SceneMessageAction;
	using SceneState = es.quatavan.welvinia.melbevan.common.model.SceneState;
	using SceneTimeOutAction = es.quatavan.welvinia.melbevan.common.model.SceneTimeOutAction;
	using SceneType = es.quatavan.welvinia.melbevan.common.model.SceneType;
	using SceneTypeComponent = es.quatavan.welvinia.melbevan.common.model.SceneTypeComponent;
	using SceneTypeComponentFactory = es.quatavan.welvinia.melbevan.common.model.SceneTypeComponentFactory;

	/// <summary>
	/// Formatter from/to XML/Element objects of the scene protocol parts (SceneTypeComponent):
	/// states with their enter/exit actions, arcs with their message and time-out actions, and
	/// role constraints. The illocution pattern of a message action is its first child, and the
	/// time expression the first child of a time-out action.
	/// </summary>
	public class XMLSceneTypeComponentFormatter : DefaultXMLModelFormatter
	{
		/// <summary>
		/// The scene type that reading looks in for states and arcs, that gains new states, arcs
		/// and role constraints, and whose dialogical framework supplies roles; while it is null,
		/// built parts are added to nothing.
		/// </summary>
		protected internal SceneType sceneType;
		/// <summary>
		/// The institution given to the constructor, returned by getEInstitution.
		/// </summary>
		protected internal ElectronicInstitution eInstitution;

		public XMLSceneTypeComponentFormatter(SceneType sceneType, ElectronicInstitution eInstitution, XMLEIDEModelFormatterFactory formatterFactory) : base(formatterFactory)
		{
			setSceneType(sceneType);
			setEInstitution(eInstitution);
		}

		public virtual void setSceneType(SceneType sceneType)
		{
			this.sceneType = sceneType;
		}

		public virtual void setEInstitution(ElectronicInstitution eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		public virtual SceneType getSceneType()
		{
			return sceneType;
		}

		public virtual ElectronicInstitution getEInstitution()
		{
			return eInstitution;
		}

		/// <summary>
		/// Returns true for the elements a scene type holds directly: states, arcs and role
		/// constraints. </summary>
		public virtual bool isSceneTypeComponentElement(Element element)
		{
			if (element == null)
			{
				return false;
			}
			// Only these three tags count; IO actions, arc actions and agent variables live inside
			// them and are read by their own methods.
			return equalsElementName(element, "SCENE_STATE_TAG") || equalsElementName(element, "SCENE_ARC_TAG") || equalsElementName(element, "ROLE_CONSTRAINT_TAG");
		}

		/// <summary>
		/// Writing accepts more kinds than toSceneTypeComponent reads. A component of none of the
		/// listed kinds throws, with the component in the message.
		/// </summary>
		public virtual Element toElement(SceneTypeComponent component)
		{
			if (component == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_SCENE_TYPE_COMPONENT"));
			}
			else if (component is SceneState)
			{
				return toElement((SceneState) component);
			}
			else if (component is SceneArc)
			{
				return toElement((SceneArc) component);
			}
			else if (component is RoleConstraint)
			{
				return toElement((RoleConstraint) component);
			}
			else if (component is SceneIOAction)
			{
				return toElement((SceneIOAction) component);
			}
			else if (component is SceneArcAction)
			{
				return toElement((SceneArcAction) component);
			}
			else if (component is AgentVariable)
			{
				return toElement((AgentVariable) component);
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_SCENE_TYPE_COMPONENT", new object[]{component}));
		}

		/// <summary>
		/// Returns the state, arc or role constraint the element represents; it is added to the
		/// scene type. </summary>
		public virtual SceneTypeComponent toSceneTypeComponent(Element element)
		{
			// A null element is rejected before any tag is compared.
			if (element == null)
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("NULL_ELEMENT"));
			}
			else if (equalsElementName(element, "SCENE_STATE_TAG"))
			{
				return toSceneState(element);
			}
			else if (equalsElementName(element, "SCENE_ARC_TAG"))
			{
				return toSceneArc(element);
			}
			else if (equalsElementName(element, "ROLE_CONSTRAINT_TAG"))
			{
				return toRoleConstraint(element);
			}
			throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_ELEMENT", new object[]{element}));
		}

		public virtual Element toElement(SceneState state)
		{
			Element stateElem = buildElement("SCENE_STATE_TAG");
			setAttributeValue(stateElem, "NAME_ATTRIBUTE", state.getName());
			// Both flags are always written, so a state element written here always carries them
			// for getAttributeBooleanValue to read back.
			setAttributeValue(stateElem, "INITIAL_ATTRIBUTE", state.isInitialState());
			setAttributeValue(stateElem, "FINAL_ATTRIBUTE", state.isFinalState());
			if (state.getTextDescription() != null)
			{
				stateElem.addContent(buildElement("DESCRIPTION_TAG", state.getTextDescription()));
			}
			java.util.List ioActions = state.getIOActions();
			if (ioActions != null && !ioActions.isEmpty())
			{
				lock (ioActions)
				{
					int size = ioActions.size();
					for (int i = 0; i < size; i++)
					{
						// Enter and exit actions become direct children of the state, in list
						// order.
						stateElem.addContent(toElement((SceneIOAction) ioActions.get(i)));
					}
				}
			}
			return stateElem;
		}

		/// <summary>
		/// The agent variable comes first, then constraints and actions. </summary>
		public virtual Element toElement(SceneIOAction ioAction)
		{
			Element ioElem = buildElement("SCENE_IO_ACTION_TAG");
			// The action type becomes a localized word; a type outside the three known ones throws
			// with its number in the message, before any child is added.
			switch (ioAction.getActionType())
			{
				case SceneIOAction.__Fields.ENTER_SCENE:
					setAttributeValue(ioElem, "TYPE_ATTRIBUTE", properties.getValue("ENTER_SCENE"));
					break;
				case SceneIOAction.__Fields.EXIT_SCENE:
					setAttributeValue(ioElem, "TYPE_ATTRIBUTE", properties.getValue("EXIT_SCENE"));
					break;
				case SceneIOAction.__Fields.STAY_AND_GO:
					setAttributeValue(ioElem, "TYPE_ATTRIBUTE", properties.getValue("STAY_AND_GO"));
					break;
				default:
					throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_IO_ACTION_TYPE", new object[]{new java.lang.Integer(ioAction.getActionType())}));
			}
			if (ioAction.getAgentVariable() != null)
			{
				ioElem.addContent(toElement(ioAction.getAgentVariable()));
			}
			// Constraints are written before actions; reading looks each kind up by tag, so this
			// order does not matter there.
			addTexts(ioElem, "CONSTRAINT_TAG", ioAction.getConstraints());
			addTexts(ioElem, "ACTION_TAG", ioAction.getActions());
			return ioElem;
		}

		public virtual Element toElement(AgentVariable agentVariable)
		{
			Element varElem = buildElement("AGENT_VARIABLE_TAG");
			setAttributeValue(varElem, "NAME_ATTRIBUTE", agentVariable.getName());
			if (agentVariable.getRole() != null)
			{
				string roleName = agentVariable.getRole().getName();
				// A role without a name is written as an empty ROLE attribute, so reading still
				// gives the variable a role; a variable with no role has no attribute at all and
				// reads back without one.
				setAttributeValue(varElem, "ROLE_ATTRIBUTE", roleName != null ? roleName : "");
			}
			return varElem;
		}

		public virtual Element toElement(SceneArc arc)
		{
			Element arcElem = buildElement("SCENE_ARC_TAG");
			setAttributeValue(arcElem, "NAME_ATTRIBUTE", arc.getName());
			if (arc.getSourceState() != null)
			{
				// Source and target are stored by state name only; toSceneArc turns them back into
				// states through buildSceneState.
				setAttributeValue(arcElem, "SOURCE_ATTRIBUTE", arc.getSourceState().getName());
			}
			if (arc.getTargetState() != null)
			{
				setAttributeValue(arcElem, "TARGET_ATTRIBUTE", arc.getTargetState().getName());
			}
			if (arc.getTextDescription() != null)
			{
				arcElem.addContent(buildElement("DESCRIPTION_TAG", arc.getTextDescription()));
			}
			java.util.List arcActions = arc.getArcActions();
			if (arcActions != null && !arcActions.isEmpty())
			{
				lock (arcActions)
				{
					int size = arcActions.size();
					for (int i = 0; i < size; i++)
					{
						arcElem.addContent(toElement((SceneArcAction) arcActions.get(i)));
					}
				}
			}
			return arcElem;
		}

		/// <summary>
		/// A message action starts with its illocution pattern, a time-out action with its time
		/// expression; actions and constraints follow. </summary>
		public virtual Element toElement(SceneArcAction arcAction)
		{
			// Both action kinds write a name attribute, then their own first child, then the
			// shared action and constraint texts; any other arc action kind throws before texts
			// are written.
			Element actionElem;
			if (arcAction is SceneMessageAction)
			{
				actionElem = buildElement("SCENE_MESSAGE_ACTION_TAG");
				setAttributeValue(actionElem, "NAME_ATTRIBUTE", arcAction.getName());
				IllocutionPattern pattern = ((SceneMessageAction) arcAction).getMessagePattern();
				if (pattern != null)
				{
					// The message pattern is written as a full illocution pattern element, which
					// toSceneArc finds again with isPatternElement.
					actionElem.addContent(formatterFactory.getXMLPatternFormatter().toElement(pattern));
				}
			}
			else if (arcAction is SceneTimeOutAction)
			{
				actionElem = buildElement("SCENE_TIME_OUT_ACTION_TAG");
				setAttributeValue(actionElem, "NAME_ATTRIBUTE", arcAction.getName());
				string expression = ((SceneTimeOutAction) arcAction).getTimeOutExpression();
				if (expression != null)
				{
					actionElem.addContent(buildElement("TIME_EXPRESSION_TAG", expression));
				}
			}
			else
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_SCENE_TYPE_COMPONENT", new object[]{arcAction}));
			}
			addTexts(actionElem, "ACTION_TAG", arcAction.getActions());
			addTexts(actionElem, "CONSTRAINT_TAG", arcAction.getConstraints());
			return actionElem;
		}

		public virtual Element toElement(RoleConstraint constraint)
		{
			Element constraintElem = buildElement("ROLE_CONSTRAINT_TAG");
			if (constraint.getRole() != null)
			{
				setAttributeValue(constraintElem, "ROLE_ATTRIBUTE", constraint.getRole().getName());
			}
			// The minimum and maximum are always written, while toRoleConstraint sets them only
			// when the attribute is present and otherwise keeps the factory's values.
			setAttributeValue(constraintElem, "MIN_AGENTS_ATTRIBUTE", constraint.getMinimumAgents());
			setAttributeValue(constraintElem, "MAX_AGENTS_ATTRIBUTE", constraint.getMaximumAgents());
			return constraintElem;
		}

		public virtual SceneState toSceneState(Element element)
		{
			// buildSceneState may return a state an arc has already named; its flags and
			// description are then overwritten from this element.
			SceneState state = buildSceneState(getAttributeValue(element, "NAME_ATTRIBUTE"));
			state.setInitialState(getAttributeBooleanValue(element, "INITIAL_ATTRIBUTE"));
			state.setFinalState(getAttributeBooleanValue(element, "FINAL_ATTRIBUTE"));
			state.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			java.util.List ioElems = getChildren(element, "SCENE_IO_ACTION_TAG");
			int size = ioElems.size();
			for (int i = 0; i < size; i++)
			{
				// IO actions are appended to whatever list the state already has, in document
				// order.
				state.getIOActions().add(toSceneIOAction((Element) ioElems.get(i)));
			}
			return state;
		}

		public virtual SceneIOAction toSceneIOAction(Element element)
		{
			SceneIOAction ioAction = getSceneTypeComponentFactory().buildSceneIOAction();
			string type = getAttributeValue(element, "TYPE_ATTRIBUTE");
			// Each localized word matches one action type; a value that matches none of the three
			// throws with the value in the message.
			if (equalsToProperty("ENTER_SCENE", type))
			{
				ioAction.setActionType(SceneIOAction.__Fields.ENTER_SCENE);
			}
			else if (equalsToProperty("EXIT_SCENE", type))
			{
				ioAction.setActionType(SceneIOAction.__Fields.EXIT_SCENE);
			}
			else if (equalsToProperty("STAY_AND_GO", type))
			{
				ioAction.setActionType(SceneIOAction.__Fields.STAY_AND_GO);
			}
			else
			{
				throw new java.lang.IllegalArgumentException(properties.getValue("UNKNOWN_IO_ACTION_TYPE", new object[]{type}));
			}
			Element varElem = getChild(element, "AGENT_VARIABLE_TAG");
			if (varElem != null)
			{
				ioAction.setAgentVariable(toAgentVariable(varElem));
			}
			// Constraint and action texts are each read by tag and appended as trimmed strings.
			ioAction.getConstraints().addAll(extractTexts(element, "CONSTRAINT_TAG"));
			ioAction.getActions().addAll(extractTexts(element, "ACTION_TAG"));
			return ioAction;
		}

		public virtual AgentVariable toAgentVariable(Element element)
		{
			string roleName = getAttributeValue(element, "ROLE_ATTRIBUTE");
			// A missing role attribute gives a variable with no role, while an empty one still
			// goes through buildRole.
			Role role = roleName != null ? buildRole(roleName) : null;
			return getSceneTypeComponentFactory().buildAgentVariable(getAttributeValue(element, "NAME_ATTRIBUTE"), role);
		}

		public virtual SceneArc toSceneArc(Element element)
		{
			string name = getAttributeValue(element, "NAME_ATTRIBUTE");
			SceneArc arc = null;
			// An arc of the same name in the scene type is reused. An arc with no name always gets
			// a new arc, because names are only compared when present.
			if (name != null && sceneType != null)
			{
				arc = (SceneArc) searchNamed(name, typeof(SceneArc), sceneType.getArcs());
			}
			if (name == null || arc == null)
			{
				arc = getSceneTypeComponentFactory().buildSceneArc(name);
				if (sceneType != null && sceneType.getArcs() != null)
				{
					sceneType.getArcs().add(arc);
				}
			}
			arc.setTextDescription(getChildTextTrim(element, "DESCRIPTION_TAG"));
			string source = getAttributeValue(element, "SOURCE_ATTRIBUTE");
			if (source != null)
			{
				arc.setSourceState(buildSceneState(source));
			}
			string target = getAttributeValue(element, "TARGET_ATTRIBUTE");
			if (target != null)
			{
				arc.setTargetState(buildSceneState(target));
			}
			// Children are scanned in document order and only the two action tags are handled;
			// description, source and target are not children of this kind and so fall through.
			java.util.List children = element.getChildren();
			int size = children.size();
			for (int i = 0; i < size; i++)
			{
				Element child = (Element) children.get(i);
				if (equalsElementName(child, "SCENE_MESSAGE_ACTION_TAG"))
				{
					SceneMessageAction messageAction = getSceneTypeComponentFactory().buildSceneMessageAction(getAttributeValue(child, "NAME_ATTRIBUTE"));
					XMLPatternFormatter patternFormatter = formatterFactory.getXMLPatternFormatter();
					java.util.List parts = child.getChildren();
					// The first child that is an illocution pattern element becomes the message
					// pattern and the scan stops, so any later pattern elements are not read.
					for (int j = 0; j < parts.size(); j++)
					{
						if (patternFormatter.isPatternElement((Element) parts.get(j)))
						{
							messageAction.setMessagePattern(patternFormatter.toIllocutionPattern((Element) parts.get(j)));
							break;
						}
					}
					addTextsTo(messageAction, child);
					arc.getArcActions().add(messageAction);
				}
				else if (equalsElementName(child, "SCENE_TIME_OUT_ACTION_TAG"))
				{
					SceneTimeOutAction timeOutAction = getSceneTypeComponentFactory().buildSceneTimeOutAction(getAttributeValue(child, "NAME_ATTRIBUTE"));
					// The time expression is the trimmed text of its child element.
					timeOutAction.setTimeOutExpression(getChildTextTrim(child, "TIME_EXPRESSION_TAG"));
					addTextsTo(timeOutAction, child);
					arc.getArcActions().add(timeOutAction);
				}
			}
			return arc;
		}

		public virtual RoleConstraint toRoleConstraint(Element element)
		{
			RoleConstraint constraint = getSceneTypeComponentFactory().buildRoleConstraint();
			string roleName = getAttributeValue(element, "ROLE_ATTRIBUTE");
			if (roleName != null)
			{
				constraint.setRole(buildRole(roleName));
			}
			if (getAttributeValue(element, "MIN_AGENTS_ATTRIBUTE") != null)
			{
				constraint.setMinimumAgents(getAttributeIntValue(element, "MIN_AGENTS_ATTRIBUTE"));
			}
			if (getAttributeValue(element, "MAX_AGENTS_ATTRIBUTE") != null)
			{
				constraint.setMaximumAgents(getAttributeIntValue(element, "MAX_AGENTS_ATTRIBUTE"));
			}
			// Each role constraint read is added as a new object; constraints are not reused by
			// role name.
			if (sceneType != null && sceneType.getRoleConstraints() != null)
			{
				sceneType.getRoleConstraints().add(constraint);
			}
			return constraint;
		}

		/// <summary>
		/// Returns the state of the scene type with the given name, or a new one added to it (an
		/// arc may name a state before the state's own element is read). </summary>
		protected internal virtual SceneState buildSceneState(string name)
		{
			SceneState state = null;
			if (name != null && sceneType != null)
			{
				// A state is found by name, so the state an arc points to and the state built from
				// its own element end up as one object whichever element is read first.
				state = (SceneState) searchNamed(name, typeof(SceneState), sceneType.getStates());
			}
			if (name == null || state == null)
			{
				// A state with a null name is always new and is still added to the scene type.
				state = getSceneTypeComponentFactory().buildSceneState(name);
				if (sceneType != null && sceneType.getStates() != null)
				{
					sceneType.getStates().add(state);
				}
			}
			return state;
		}

		/// <summary>
		/// Roles come from the dialogical framework of the scene type; a role it lacks is built
		/// and added to it (as the performative structure formatter does). </summary>
		protected internal virtual Role buildRole(string roleName)
		{
			java.util.List dfRoles = null;
			if (sceneType != null && sceneType.getDialogicalFramework() != null)
			{
				dfRoles = sceneType.getDialogicalFramework().getRoles();
			}
			Role role = null;
			// Lookup needs a non-empty role list. With an empty list the first name, say "buyer",
			// is built and added, and a later reference to "buyer" then finds it.
			if (dfRoles != null && !dfRoles.isEmpty())
			{
				role = (Role) searchNamed(roleName, typeof(Role), dfRoles);
			}
			if (role == null)
			{
				role = formatterFactory.getFactories().getDFComponentFactory().buildRole(roleName);
				if (dfRoles != null)
				{
					// Without a dialogical framework the role is built but kept nowhere, so two
					// references to one name give two different roles.
					dfRoles.add(role);
				}
			}
			return role;
		}

		protected internal virtual void addTextsTo(SceneArcAction arcAction, Element element)
		{
			// Shared by both arc action kinds; like toSceneIOAction, it appends the texts rather
			// than replacing them.
			arcAction.getConstraints().addAll(extractTexts(element, "CONSTRAINT_TAG"));
			arcAction.getActions().addAll(extractTexts(element, "ACTION_TAG"));
		}

		protected internal virtual java.util.List extractTexts(Element element, string key)
		{
			java.util.List texts = new java.util.ArrayList();
			java.util.List elems = getChildren(element, key);
			int size = elems.size();
			for (int i = 0; i < size; i++)
			{
				// Each element with the given tag gives its trimmed text, so an empty element
				// gives an empty string, not null.
				texts.add(((Element) elems.get(i)).getTextTrim());
			}
			return texts;
		}

		protected internal virtual void addTexts(Element element, string key, java.util.List texts)
		{
			// Null entries are skipped, so a list holding a null reads back one item shorter. The
			// list's monitor is held while it is read.
			if (texts != null && !texts.isEmpty())
			{
				lock (texts)
				{
					int size = texts.size();
					for (int i = 0; i < size; i++)
					{
						string text = (string) texts.get(i);
						if (text != null)
						{
							element.addContent(buildElement(key, text));
						}
					}
				}
			}
		}

		public virtual SceneTypeComponentFactory getSceneTypeComponentFactory()
		{
			return formatterFactory.getFactories().getSceneTypeComponentFactory();
		}
	}
}
