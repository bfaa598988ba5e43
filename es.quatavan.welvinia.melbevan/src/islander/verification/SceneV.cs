using java.util;
using es.quatavan.welvinia.renvilor.graph;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.verification {

	/// <summary>
	/// Verification of scene.
	/// </summary>
	public class SceneV : EIComponentVerification {
		
		protected internal SceneType myElement;

		/// <summary>
		/// The typed field must be kept in step with the base element. Every check reads myElement,
		/// not the base value.
		/// </summary>
		public override void  setElement(object element) {
			base.setElement(element);
			myElement = (SceneType) element;
		}
		
		//	methods
		public SceneV(SceneType element, ElectronicInstitution eInstitution):base(element, eInstitution) {
		}
		
		/// <summary>
		/// Check scene component
		/// 
		/// </summary>
		/// <param name="messages"> list of messages (model.core.errors.ErrorMessage).
		/// Error messages added by this method
		/// 
		/// </param>
		public override void  verify(List messages) {
			// The order matters. checkRoles returns the defined role set that checkSceneArcs needs
			// for the sender and receiver checks. Every step only appends messages, so later steps
			// still run after earlier errors.
			base.verify(messages);
			checkDF(messages);
			Set roles = checkRoles(messages);
			checkStates(messages);
			checkSceneArcs(messages, roles);
			// createGraph reads the states and arcs lists without null checks, so an earlier check
			// having passed does not make a null list safe here.
			checkGraph(messages);
		}
		
		public virtual void  setSceneType(SceneType sceneType) {
			setElement(sceneType);
		}
		
		/// <summary>
		/// Check DialogicalFramework of scene
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage).
		/// Error messages added by this method
		/// 
		/// </param>
		public virtual void  checkDF(List messages) {
			// A scene without a framework gets 102 and skips the membership check. The later
			// illocution and content checks also find nothing to match against.
			DialogicalFramework df = myElement.getDialogicalFramework();
			if (df == null) {
				// error! the scene has not associated a dialogical framework type
				SceneVM msg = new SceneVM(myElement.getName(), 2, 102);
				messages.add(msg);
			}
			else {
				// check df is in the electronic institution
				int dfFound = 0;
				if (eInstitution != null) {
					List dfs = eInstitution.getDialogicalFrameworks();
					if (dfs != null) {
						int ndfs = dfs.size();
						for (int i=0; i < ndfs; i++) {
							DialogicalFramework dfi = (DialogicalFramework) dfs.get(i);
							// Reference equality is tested first, then Equals. A null eInstitution
							// or framework list leaves dfFound at 0 and yields 103.
							if (df == dfi || df.Equals(dfi)) {
								dfFound = 1;
								break;
							}
						}
					}
				}
				if (dfFound == 0) {
					//error! the dialogical framework is not included in the electronic institution
					SceneVM msg = new SceneVM(myElement.getName(), 2, 103);
					msg.setDF(df.getName());
					messages.add(msg);
				}
			}
		}
		
		/// <summary>
		/// Check roles of scene
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage).
		/// Error messages added by this method
		/// 
		/// </param>
		/// <returns> roles names
		/// </returns>
		public virtual Set  checkRoles(List messages)
		{
			SceneType type = myElement;
			
			//Extract roles names
			Set  roles = extractRolesNamesOf(type, 1, messages);
			Set  roleEnter = extractRolesNamesOf(type, 2, messages);
			Set  roleExit = extractRolesNamesOf(type, 3, messages);
			
			//check role constraints
			TreeSet  definedRoles = new TreeSet(roles);
			checkRoleConstraints(type, definedRoles, messages);
			
			//check roles defined and used
			// roles defined but not used
			TreeSet  allRolesDefined = new TreeSet(roles);
			allRolesDefined.removeAll(roleEnter);
			Iterator it = allRolesDefined.iterator();
			while (it.hasNext()) {
				string roleName = (string) it.next();
				// error!
				SceneVM msg = new SceneVM(type.getName(), 2, 409);
				msg.setRole(roleName);
				messages.add(msg);
			}
			// roles used but not defined
			TreeSet  allRolesUsed = new TreeSet(roleEnter);
			allRolesUsed.removeAll(roles);
			it = allRolesUsed.iterator();
			while (it.hasNext()) {
				string roleName = (string) it.next();
				// error!
				SceneVM msg = new SceneVM(type.getName(), 2, 413);
				msg.setRole(roleName);
				messages.add(msg);
			}
			TreeSet  rolesNotDefined = new TreeSet(roleExit);
			rolesNotDefined.removeAll(roles);
			it = rolesNotDefined.iterator();
			while (it.hasNext()) {
				string roleName = (string) it.next();
				// error!
				SceneVM msg = new SceneVM(type.getName(), 2, 413);
				msg.setRole(roleName);
				messages.add(msg);
			}
			checkRolesInFinalStates(type, roles, messages);
			
			return definedRoles;
		}
		
		/// <summary>
		/// Check states of scene
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage).
		/// Error messages added by this method
		/// 
		/// </param>
		public virtual void  checkStates(List messages)
		{
			SceneState initialState = null;
			SceneState finalState = null;
			TreeSet  names = new TreeSet();
			
			SceneType scene = myElement;
			List states = scene.getStates();
			if (states != null && !states.isEmpty()) {
				int nstates = states.size();
				for (int i=0; i < nstates; i++) {
					SceneState state = (SceneState) states.get(i);
					// check initial and final state
					if (state.isInitialState())
						initialState = state;
					if (state.isFinalState())
						finalState = state;
					// check state names
					if (state.getName() == null) {
						// unnamed state
						messages.add(new SceneVM(scene.getName(), 2, 410));
					}
					else {
						// bad format name
						if (!java.lang.String.instancehelper_matches(state.getName(), CORRECT_NAME_REGEXP)) {
							SceneVM msg = new SceneVM(scene.getName(), 2, 411);
							msg.setComponent(state.getName());
							msg.setComponentRef(state);
							msg.setState(state.getName());
							messages.add(msg);
						}
						// not unique name
						else if (!names.contains(state.getName())) {
							names.add(state.getName());
						}
						else {
							// error!
							SceneVM msg = new SceneVM(scene.getName(), 2, 408);
							msg.setComponent(state.getName());
							msg.setComponentRef(state);
							msg.setState(state.getName());
							messages.add(msg);
						}
					}
					
				}
			}
			// A scene with no states gets both 402 and 403.
			if (initialState == null) {
				// error!
				messages.add(new SceneVM(scene.getName(), 2, 402));
			}
			if (finalState == null) {
				// error!
				messages.add(new SceneVM(scene.getName(), 2, 403));
			}
		}
		

		/// <summary>
		/// Check arcs of scene
		/// 
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage). 
		/// Error messages added by this method
		/// 
		/// </param>
		protected internal virtual void  checkSceneArcs(List messages, Set  roles)
		{
			SceneType type = myElement;
			List arcs = type.getArcs();
			if (arcs != null && !arcs.isEmpty()) {
				int narcs = arcs.size();
				for (int a=0; a < narcs; a++) {
					SceneArc arc = (SceneArc) arcs.get(a);
					// check action defined (empty arcs are not allowed)
					List sActions = arc.getArcActions();
					// An arc with no actions is reported with code 417 and severity 1, the same
					// code used for a timeout or message action that lacks its body.
					if (sActions != null && !sActions.isEmpty()) {
						int nsActions = sActions.size();
						for (int i=0; i < nsActions; i++) {
							SceneArcAction action = (SceneArcAction) sActions.get(i);
							checkSceneArcAction(type, arc, action, messages, roles);
						}
					}
					else {
						// empty arcs are not allowed
						SceneVM msg = new SceneVM(type.getName(), 1, 417);
						SceneState source = arc.getSourceState();
						if (source != null)
							msg.setSource(source.getName());
						SceneState target = arc.getTargetState();
						if (target != null)
							msg.setTarget(target.getName());
						msg.setComponentRef(arc);
						messages.add(msg);
					}
				}
			}
		}
		
		/// <summary>
		/// Check graph of scene
		/// 
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage). 
		/// Error messages added by this method
		/// 
		/// </param>
		public virtual void  checkGraph(List messages)
		{
			SceneType type = myElement;
			// create a graph of the type
			Graph graph = createGraph(type);
			// build the transitive closure
			Graph tgraph = graph.transitiveClosure();
			// check all states are connected
			Iterator it = type.getStates().iterator();
			while (it.hasNext()) {
				SceneState state = (SceneState) it.next();
				SceneVM msg = accessibleState(type, tgraph, state);
				if (msg != null) {
					messages.add(msg);
				}
			}
			// check variables accessible in final states after going through a path
			checkVariablesAccessFinalState(type, graph, messages);
		}
		
		protected internal virtual Set  extractRolesNamesOf(SceneType scene, byte actionType, List messages)
		{
			TreeSet  roles = new TreeSet();
			List states = scene.getStates();
			if (states != null && !states.isEmpty()) {
				int nstates = states.size();
				for (int i=0; i < nstates; i++) {
					SceneState state = (SceneState) states.get(i);
					
					// add roles used to actions
					Set  rolesOfState = roles;
					extractRolesOfAction(state, actionType, rolesOfState, messages);
				}
			}
			return roles;
		}
		
		/// <summary>
		/// Check role constraints of scene
		/// </summary>
		/// <param name="scene"> scene type to check</param>
		/// <param name="roles"> roles defined in scene
		/// </param>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage).
		/// Error messages added by this method
		/// 
		/// </param>
		public virtual void  checkRoleConstraints(SceneType scene, Set  roles, List messages)
		{
			List constraints = scene.getRoleConstraints();
			if (constraints != null && !constraints.isEmpty()) {
				int nconstrains = constraints.size();
				// Constraints with a null role are skipped entirely.
				for (int i=0; i < nconstrains; i++) {
					RoleConstraint constraint = (RoleConstraint) constraints.get(i);
					Role role = constraint.getRole();
					if (role != null) {
						int maxAgents = constraint.getMaximumAgents();
						// A maximum of -1 or below skips the comparison. Example: max 2, min 3
						// gives 415. Max -1, min 3 gives nothing.
						if (maxAgents > - 1 && maxAgents < constraint.getMinimumAgents()) {
							// number of max agents less than the min number of agents
							SceneVM msg = new SceneVM(scene.getName(), 2, 415);
							msg.setRole(role.getName());
							messages.add(msg);
						}
						if (!roles.contains(role.getName())) {
							// error! role does not exists
							SceneVM msg = new SceneVM(scene.getName(), 2, 412);
							msg.setRole(role.getName());
							messages.add(msg);
						}
						// A minimum above zero needs the role to have a type-1 action in an
						// initial state.
						if (constraint.getMinimumAgents() > 0 && !enterInInitialState(role)) {
							// error! role not expecting agents and defines role constraints with min > 0
							SceneVM msg = new SceneVM(scene.getName(), 2, 416);
							msg.setRole(role.getName());
							messages.add(msg);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Check roles defined and in final states
		/// </summary>
		/// <param name="scene"> scene to check</param>
		/// <param name="enterRoles"> roles defined to access to the scene
		/// </param>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage).
		/// Error messages added by this method
		/// 
		/// </param>
		public virtual void  checkRolesInFinalStates(SceneType scene, Set enterRoles, List messages)
		{
			TreeSet  roles = new TreeSet();
			List states = scene.getStates();
			if (states != null && !states.isEmpty()) {
				int nstates = states.size();
				for (int i=0; i < nstates; i++) {
					SceneState state = (SceneState) states.get(i);
					if (state.isFinalState()) {
						Iterator it;
						// roles entering in final states
						Set  actionRoles = roles;
						// This overload adds no messages. Role-definition errors were already
						// reported during extraction in checkRoles.
						extractRolesOfAction(state, 1, actionRoles);
						// Any role with a type-1 action in a final state is reported as 429.
						if (!actionRoles.isEmpty()) {
							it = actionRoles.iterator();
							while (it.hasNext()) {
								string roleName = (string) it.next();
								// error!
								SceneVM msg = new SceneVM(scene.getName(), 2, 429);
								msg.setRole(roleName);
								msg.setState(state.getName());
								messages.add(msg);
							}
							// reset roles
							actionRoles.clear();
						}
						
						// check roles exiting from final states in enter roles
						extractRolesOfAction(state, 2, actionRoles);
						// A 414 is raised in two cases: a role with a type-2 action in this final
						// state that is not among enterRoles, and a role in enterRoles with no
						// such action here. This is the symmetric difference. Example: enterRoles
						// {a,b}, type-2 roles {b,c} gives 414 for a and c.
						TreeSet  rolesNotEntering = new TreeSet(actionRoles);
						rolesNotEntering.removeAll(enterRoles);
						TreeSet  enterNotExiting = new TreeSet(enterRoles);
						enterNotExiting.removeAll(actionRoles);
						actionRoles.clear();
						actionRoles.addAll(rolesNotEntering);
						actionRoles.addAll(enterNotExiting);
						if (!actionRoles.isEmpty()) {
							it = actionRoles.iterator();
							while (it.hasNext()) {
								string roleName = (string) it.next();
								// error! (for the case of enter out or out empty)
								SceneVM msg = new SceneVM(scene.getName(), 2, 414);
								msg.setRole(roleName);
								msg.setState(state.getName());
								messages.add(msg);
							}
							// reset roles
							actionRoles.clear();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Roles used by actions of a kind {enter, exit, in_out}
		/// </summary>
		/// <param name="state"> scene state</param>
		/// <param name="actionType"> action kind
		/// </param>
		/// <param name="roles"> container of role names
		/// </param>
		protected internal virtual void  extractRolesOfAction(SceneState state, byte actionType, Set  roles)
		{
			List actions = state.getIOActions();
			if (actions != null && !actions.isEmpty()) {
				int nactions = actions.size();
				for (int i=0; i < nactions; i++) {
					SceneIOAction action = (SceneIOAction) actions.get(i);
					
					if ((sbyte) action.getActionType() == (sbyte) actionType) {
						AgentVariable avariable = action.getAgentVariable();
						if (avariable != null) {
							Role role = avariable.getRole();
							if (role != null) {
								string roleName = role.getName();
								if (roleName != null)
									roles.add(roleName);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// check scene arc action
		/// 
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage). 
		/// Error messages added by this method
		/// 
		/// </param>
		protected internal virtual void  checkSceneArcAction(SceneType scene, SceneArc arc, SceneArcAction action, List messages, Set  roles)
		{
			string sourceName = null;
			SceneState source = arc.getSourceState();
			if (source != null) {
				sourceName = source.getName();
			}
			string targetName = null;
			SceneState target = arc.getTargetState();
			if (target != null) {
				targetName = target.getName();
			}
			// Actions of any other kind are not checked.
			if (action is SceneTimeOutAction) {
				SceneTimeOutAction tout = ((SceneTimeOutAction) action);
				if (tout.getTimeOutExpression() == null) {
					SceneVM msg = new SceneVM(scene.getName(), 1, 417);
					msg.setSource(sourceName);
					msg.setTarget(targetName);
					msg.setLabel(action.getName());
					msg.setComponentRef(action);
					messages.add(msg);
				}
			}
			else if (action is SceneMessageAction) {
				SceneMessageAction m = ((SceneMessageAction) action);
				if (m.getMessagePattern() == null) {
					SceneVM msg = new SceneVM(scene.getName(), 1, 417);
					msg.setSource(sourceName);
					msg.setTarget(targetName);
					msg.setLabel(action.getName());
					msg.setComponentRef(action);
					messages.add(msg);
				}
				else {
					// These four checks run independently, so one message action can yield several
					// messages.
					existingIllocution(scene, sourceName, targetName, m, messages);
					checkSender(scene, sourceName, targetName, m, messages, roles);
					checkReceiver(scene, sourceName, targetName, m, messages, roles);
					checkContent(scene, sourceName, targetName, m, messages);
				}
			}
		}

		/// <summary>
		/// Check if the action illocution is defined in the dialogical framework
		/// 
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage). 
		/// Error messages added by this method
		/// 
		/// </param>
		protected internal virtual void  existingIllocution(SceneType scene, string sourceName, string targetName, SceneMessageAction action, List messages)
		{
			IllocutionPattern iPattern = action.getMessagePattern();
			if (iPattern != null) {
				List particles = null;
				DialogicalFramework df = scene.getDialogicalFramework();
				if (df != null)
					particles = df.getParticles();
				string illocution = iPattern.getIllocutionParticle();
				if (illocution == null) {
					// error!
					SceneVM msg = new SceneVM(scene.getName(), 2, 418);
					msg.setSource(sourceName);
					msg.setTarget(targetName);
					msg.setIllocution(illocution);
					msg.setLabel(action.getName());
					msg.setComponentRef(action);
					messages.add(msg);
				}
				else {
					// A missing framework or particle list makes every illocution fail with 419.
					if (particles == null || !particles.contains(illocution)) {
						// error!
						SceneVM msg = new SceneVM(scene.getName(), 2, 419);
						msg.setSource(sourceName);
						msg.setTarget(targetName);
						msg.setIllocution(illocution);
						msg.setLabel(action.getName());
						msg.setComponentRef(action);
						messages.add(msg);
					}
				}
			}
		}
		
		/// <summary>
		/// Check if the action sender is defined and has a valid description
		/// 
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage). 
		/// Error messages added by this method
		/// 
		/// </param>
		protected internal virtual void  checkSender(SceneType scene, string sourceName, string targetName, SceneMessageAction action, List messages, Set roles)
		{
			IllocutionPattern iPattern = action.getMessagePattern();
			if (iPattern != null) {
				AgentPattern sender = iPattern.getSender();
				if (sender == null) {
					// error!
					SceneVM msg = new SceneVM(scene.getName(), 2, 420);
					msg.setSource(sourceName);
					msg.setTarget(targetName);
					msg.setLabel(action.getName());
					msg.setComponentRef(action);
					messages.add(msg);
				}
				else {
					int nameSender = 0;
					int roleSender = 0;
					// A sender needs a variable or bound agent name, and a role that is one of the
					// following: a variable, a bound pattern, "all", or a role name in the defined
					// set. Any other combination gives 421.
					if (sender.getAgentName() is VariablePattern || sender.getAgentName() is BoundPattern)
						nameSender = 1;
					if (sender.getAgentRole() is InstancePattern) {
						InstancePattern name = ((InstancePattern) sender.getAgentRole());
						if (name.getInstance() is string) {
							roleSender = "all".Equals(name.getInstance())?1:0;
							if (roleSender == 0) {
								string role = (string) name.getInstance();
								roleSender = roles.contains(role)?1:0;
							}
						}
					}
					else if (sender.getAgentRole() is VariablePattern || sender.getAgentRole() is BoundPattern)
						roleSender = 1;
					if (nameSender == 0 || roleSender == 0) {
						// error!
						SceneVM msg = new SceneVM(scene.getName(), 2, 421);
						msg.setSource(sourceName);
						msg.setTarget(targetName);
						msg.setLabel(action.getName());
						msg.setComponentRef(action);
						messages.add(msg);
					}
				}
			}
		}
		
		/// <summary>
		/// Check if the action receiver is defined and has a valid description
		/// 
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage). 
		/// Error messages added by this method
		/// 
		/// </param>
		protected internal virtual void  checkReceiver(SceneType scene, string sourceName, string targetName, SceneMessageAction action, List messages, Set  roles)
		{
			IllocutionPattern iPattern = action.getMessagePattern();
			if (iPattern != null) {
				AgentPattern receiver = iPattern.getReceiver();
				if (receiver == null) {
					// error!
					SceneVM msg = new SceneVM(scene.getName(), 2, 422);
					msg.setSource(sourceName);
					msg.setTarget(targetName);
					msg.setLabel(action.getName());
					msg.setComponentRef(action);
					messages.add(msg);
				}
				else if (receiver.getAgentRole() is InstancePattern) {
					InstancePattern name = ((InstancePattern) receiver.getAgentRole());
					if (name.getInstance() is string) {
						string role = (string) name.getInstance();
						if (!"all".Equals(role) && !roles.contains(role)) {
							// error!
							SceneVM msg = new SceneVM(scene.getName(), 2, 423);
							msg.setSource(sourceName);
							msg.setTarget(targetName);
							msg.setLabel(action.getName());
							msg.setComponentRef(action);
							messages.add(msg);
						}
					}
				}
			}
		}

		/// <summary>
		/// Check if the action content is defined and has a valid description
		/// 
		/// </summary>
		/// <param name="messages">list of messages (model.core.errors.ErrorMessage). 
		/// Error messages added by this method
		/// 
		/// </param>
		protected internal virtual void  checkContent(SceneType scene, string sourceName, string targetName, SceneMessageAction action, List messages)
		{
			IllocutionPattern iPattern = action.getMessagePattern();
			if (iPattern != null) {
				TypePattern content = iPattern.getContent();
				if (content == null) {
					// error!
					SceneVM msg = new SceneVM(scene.getName(), 2, 424);
					msg.setSource(sourceName);
					msg.setTarget(targetName);
					msg.setLabel(action.getName());
					msg.setComponentRef(action);
					messages.add(msg);
				}
				else if (content is FunctionTypePattern) {
					FunctionTypePattern bpattern = (FunctionTypePattern) content;
					// A function content must name a FunctionType in the framework ontology. Its
					// argument count must equal the pattern's, with a null list counting as zero.
					// Example: a type with 2 arguments and a pattern with 3 gives 431.
					FunctionType type = getDefinedTypeFor(bpattern);
					// check type defined
					if (type == null) {
						// error!
						SceneVM msg = new SceneVM(scene.getName(), 2, 430);
						msg.setSource(sourceName);
						msg.setTarget(targetName);
						msg.setLabel(action.getName());
						msg.setComponentRef(action);
						msg.setIllocution(bpattern.getFunctionName());
						messages.add(msg);
					}
					// check correct number of arguments
					else {
						int nargs = 0;
						if (type.getArguments() != null) {
							nargs = type.getArguments().size();
						}
						int nargsP = 0;
						if (bpattern.getArgumentPatterns() != null) {
							nargsP = bpattern.getArgumentPatterns().size();
						}
						if (nargs != nargsP) {
							// error!
							SceneVM msg = new SceneVM(scene.getName(), 2, 431);
							msg.setSource(sourceName);
							msg.setTarget(targetName);
							msg.setLabel(action.getName());
							msg.setComponentRef(action);
							msg.setIllocution(bpattern.getFunctionName());
							messages.add(msg);
						}
					}
				}
				else if (content is VariablePattern) {
					VariablePattern vpattern = (VariablePattern) content;
					// A variable content without a type name is accepted. Only a named type absent
					// from the ontology gives 430.
					if (vpattern.getTypeName() != null &&  ! hasDefinedType(vpattern)) {
						// error!
						SceneVM msg = new SceneVM(scene.getName(), 2, 430);
						msg.setSource(sourceName);
						msg.setTarget(targetName);
						msg.setLabel(action.getName());
						msg.setComponentRef(action);
						messages.add(msg);
					}
				}
			}
		}
		
		protected internal virtual FunctionType getDefinedTypeFor(FunctionTypePattern pattern) {
			if (pattern == null || pattern.getFunctionName() == null)
				return null;
			// search function type
			DialogicalFramework df = myElement.getDialogicalFramework();
			if (df == null)
				return null;
			Ontology ontology = df.getOntology();
			if (ontology == null)
				return null;
			// A name that resolves to a type other than a function also returns null, so it is
			// reported as undefined.
			NamedType type = ontology.getTypeByName(pattern.getFunctionName());
			if (type is FunctionType)
				return (FunctionType) type;
			return null;
		}
		
		public virtual bool hasDefinedType(VariablePattern pattern) {
			if (pattern == null || pattern.getTypeName() == null)
				return false;
			// search type defined
			DialogicalFramework df = myElement.getDialogicalFramework();
			if (df == null)
				return false;
			Ontology ontology = df.getOntology();
			if (ontology == null)
				return false;
			return ontology.getTypeByName(pattern.getTypeName()) != null;
		}
		
		/// <summary>
		/// Create graph for scene
		/// 
		/// </summary>
		/// <param name="scene">: scene type
		/// </param>
		/// <returns>: created graph.
		/// 
		/// </returns>
		public virtual Graph createGraph(SceneType scene)
		{
			// Unnamed states get no vertex. Arcs missing either endpoint name are left out of the
			// graph.
			Graph graph = new Graph();
			List states = scene.getStates();
			int n = states.size();
			for (int i=0; i < n; i++) {
				SceneState state = (SceneState) states.get(i);
				if (state != null && state.getName() != null) {
					graph.addVertex(state.getName());
				}
			}
			List arcs = scene.getArcs();
			n = arcs.size();
			for (int i=0; i < n; i++) {
				SceneArc arc = (SceneArc) arcs.get(i);
				string source = null;
				SceneState sstate = arc.getSourceState();
				if (sstate != null) {
					source = sstate.getName();
				}
				string target = null;
				SceneState tstate = arc.getTargetState();
				if (tstate != null) {
					target = tstate.getName();
				}
				
				if (source != null && target != null) {
					// collect labels
					ArrayList labels = new ArrayList();
					List sactions = arc.getArcActions();
					if (sactions != null && !sactions.isEmpty()) {
						int nactions = sactions.size();
						for (int j=0; j < nactions; j++) {
							SceneArcAction action = (SceneArcAction) sactions.get(j);
							labels.add(createLabel(action));
						}
					}
					
					// When addEdge returns null, the vertices are added and the edge is tried
					// again if the two states are not connected. Otherwise this arc's labels are
					// merged onto the existing edge, so parallel arcs become one edge.
					Edge edge = graph.addEdge(source, target, labels);
					if (edge == null) { // edge existing or bad formed
						if (!graph.connected(source, target)) {
							// add states to graph
							graph.addVertex(source);
							graph.addVertex(target);
							graph.addEdge(source, target, labels);
						}
						else {
							//add labels to edge
							List edges = graph.getEdges();
							int nedges = edges.size();
							for (int j=0; j < nedges; j++) {
								edge = (Edge) edges.get(j);
								// Only the first matching edge receives the labels.
								if (source == edge.getSource().getName() && target == edge.getTarget().getName()) {
									edge.getLabels().addAll(labels);
									break;
								}
							}
						}
					}
				}
			}
			return graph;
		}
		
		/// <summary>
		/// Check if the state can be accessed through some path from the initial state
		/// 
		/// </summary>
		/// <param name="scene">: scene
		/// </param>
		/// <param name="graph">: transitive closure of the graph
		/// </param>
		/// <param name="state">: scene state
		/// </param>
		/// <returns>: error message, or null if accepted.
		/// 
		/// </returns>
		public virtual SceneVM accessibleState(SceneType scene, Graph graph, SceneState state)
		{
			// The initial state is exempt because the closure only records paths, and it need not
			// have a path to itself. Unnamed states are also skipped. If the scene has no initial
			// state, the lookup uses a null name.
			if (state == null || state.getName() == null || state.isInitialState() || graph.connected(getInitialStateName(scene), state.getName())) {
				return null;
			}
			SceneVM msg = new SceneVM(scene.getName(), 2, 426);
			msg.setComponent(state.getName());
			msg.setComponentRef(state);
			msg.setState(state.getName());
			return msg;
		}
		
		/// <summary>
		/// Check if all variables defined (including the implicit variables (env, exReference ..) are always
		/// accessed when going through some path to the final states.
		/// 
		/// </summary>
		/// <param name="scene">: scene type
		/// </param>
		/// <param name="graph">: graph created from the scene
		/// </param>
		/// <param name="messages">: list of messages. 
		/// Error messages added by this method
		/// 
		/// </param>
		public virtual void  checkVariablesAccessFinalState(SceneType scene, Graph graph, List messages)
		{
			if (graph != null) {
				// The 427 and 428 checks run only when the scene has a named initial state and the
				// graph returned for it is not null; otherwise they are skipped without a message.
				string initialStateName = getInitialStateName(scene);
				if (initialStateName != null) {
					// Each edge of the full graph is compared below with the graph returned here
					// for the initial state name. An edge missing from it is reported once, with
					// its whole label list. An edge present in both is checked label by label.
					Graph motherGraph = graph.forLabel(initialStateName);
					if (motherGraph != null) { // mother graph has a head
						Graph motherTransitive = motherGraph.transitiveClosure();
						if (motherTransitive != null) {
							// check edges of mother graph
							Iterator it = graph.getEdges().iterator();
							while (it.hasNext()) {
								Edge edge = (Edge) it.next();
								if (!motherGraph.getEdges().contains(edge)) {
									// error!
									string stateName = edge.getSource().getName();
									SceneVM msg = new SceneVM(scene.getName(), 2, 427);
									msg.setComponent(stateName);
									msg.setComponentRef(edge.getSource());
									msg.setState(stateName);
									msg.setLabel(edge.getLabels().ToString());
									messages.add(msg);
								}
								else {
									Iterator medges = motherGraph.getEdges().iterator();
									while (medges.hasNext()) {
										Edge medge = (Edge) medges.next();
										// Only the edge that joins the same source and target
										// states is compared, so labels on other edges never
										// satisfy this check.
										if (edge.getSource().equals(medge.getSource())
												&& edge.getTarget().equals(medge.getTarget())) { //only compare same state
											// for all labels
											Iterator edgeLabels = edge.getLabels().iterator();
											while (edgeLabels.hasNext()) {
												SceneEdgeLabel edgeLabel = (SceneEdgeLabel) edgeLabels.next();
												// The labels are SceneEdgeLabel values built by
												// createLabel, so what counts as a match is decided
												// by that type's own equality.
												if (!medge.getLabels().contains(edgeLabel)) {
													// error: variable not accessed in the mother graph
													string stateName = edge.getSource().getName();
													SceneVM msg = new SceneVM(scene.getName(), 2, 427);
													msg.setComponent(stateName);
													msg.setComponentRef(edge.getSource());
													msg.setState(stateName);
													msg.setLabel(edgeLabel.toString());
													messages.add(msg);
												}
											}
										}
									}
								}
							}
							
							//check all final states are accessible in mother graph
							Set finalStateNames = getFinalStateNames(scene);
							// With no final state, every state gets a 428 message. This comes on
							// top of the 403 already added by checkStates.
							if (finalStateNames.isEmpty()) {
								// there is no final states
								List states = scene.getStates();
								if (states != null && !states.isEmpty()) {
									int nstates = states.size();
									for (int i=0; i < nstates; i++) {
										SceneState state = (SceneState) states.get(i);
										// error!
										SceneVM msg = new SceneVM(scene.getName(), 2, 428);
										msg.setComponent(state.getName());
										msg.setComponentRef(state);
										msg.setState(state.getName());
										messages.add(msg);
									}
								}
							}
							else {
								// check final states accessibility
								List states = scene.getStates();
								int nstates = states.size();
								for (int i=0; i < nstates; i++) {
									SceneState state = (SceneState) states.get(i);
									// Each non-final state must reach every final state in the
									// closure. A state that misses two final states gets two 428
									// messages.
									if (state.isFinalState() == false) {
										Iterator finalStates = finalStateNames.iterator();
										while (finalStates.hasNext()) {
											string finalStateName = (string) finalStates.next();
											if (motherTransitive.connected(state.getName(), finalStateName) == false) {
												string stateName = state.getName();
												// error!
												SceneVM msg = new SceneVM(scene.getName(), 2, 428);
												msg.setComponent(stateName);
												msg.setComponentRef(state);
												msg.setState(stateName);
												messages.add(msg);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The first initial state in list order is used, or null if there is none.
		/// </summary>
		protected internal virtual string getInitialStateName(SceneType scene) {
			List states = scene.getStates();
			if (states != null && ! states.isEmpty()) {
				int nstates = states.size();
				for (int i = 0; i < nstates; i++) {
					SceneState state = (SceneState) states.get(i);
					if (state.isInitialState()) {
						return state.getName();
					}
				}
			}
			return null;
		}
		
		protected internal virtual Set getFinalStateNames(SceneType scene) {
			TreeSet  finalStates = new TreeSet();
			List states = scene.getStates();
			if (states != null && ! states.isEmpty()) {
				int nstates = states.size();
				for (int i=0; i < nstates; i++) {
					SceneState state = (SceneState) states.get(i);
					if (state.isFinalState() && state.getName() != null) {
						// Unnamed final states are left out; checkStates reports them.
						finalStates.add(state.getName());
					}
				}
			}
			return finalStates;
		}
		
		protected internal virtual SceneEdgeLabel createLabel(SceneArcAction action) {
			string mean = null;
			if (action != null)
				mean = action.getName();
			TreeSet  labels = new TreeSet();
			if (action is SceneMessageAction) {
				IllocutionPattern message = ((SceneMessageAction) action).getMessagePattern();
				if (message != null) {
					if (message.getSender() != null) {
						// Variable names are prefixed the same way detectVariables sees them in
						// text, "?" for variables and "!" for bound ones. This lets labels from
						// messages and from timeout expressions compare alike.
						extractVariables(message.getSender().getAgentName(), labels);
						extractVariables(message.getSender().getAgentRole(), labels);
					}
					if (message.getReceiver() != null) {
						extractVariables(message.getReceiver().getAgentName(), labels);
						extractVariables(message.getReceiver().getAgentRole(), labels);
					}
					extractVariables(message.getContent(), labels);
					extractVariables(message.getTimeVariable(), labels);
				}
			}
			else if (action is SceneTimeOutAction) {
				SceneTimeOutAction timeAction = (SceneTimeOutAction) action;
				labels.addAll(detectVariables(timeAction.getTimeOutExpression()));
			}
			
			SceneEdgeLabel label = new SceneEdgeLabel(mean, labels);
			// The action is dereferenced here without a null check, unlike the one above.
			label.setLabel(action.getName());
			return label;
		}
		
		protected internal virtual void  extractVariables(TypePattern pattern, Set variables) {
			if (pattern is VariablePattern) {
				variables.add("?" + ((VariablePattern) pattern).getVariableName());
			}
			else if (pattern is BoundPattern) {
				variables.add("!" + ((BoundPattern) pattern).getVariableName());
			}
			else if (pattern is ListPattern) {
				List patterns = ((ListPattern) pattern).getElementPatterns();
				if (patterns != null && !patterns.isEmpty()) {
					// Nested list, function, and data patterns are walked recursively. Patterns of
					// other kinds add nothing.
					lock (patterns) {
						int n = patterns.size();
						for (int i=0; i < n; i++) {
							extractVariables((TypePattern) patterns.get(i), variables);
						}
					}
				}
			}
			else if (pattern is FunctionTypePattern) {
				List patterns = ((FunctionTypePattern) pattern).getArgumentPatterns();
				if (patterns != null && !patterns.isEmpty()) {
					lock (patterns) {
						int n = patterns.size();
						for (int i=0; i < n; i++) {
							extractVariables((TypePattern) patterns.get(i), variables);
						}
					}
				}
			}
			else if (pattern is DataTypePattern) {
				DataTypePattern dpattern = (DataTypePattern) pattern;
				string[] keys = dpattern.getElementKeys();
				if (keys != null && keys.Length > 0) {
					int n = keys.Length;
					for (int i=0; i < n; i++) {
						extractVariables(dpattern.getElementPattern(keys[i]), variables);
					}
				}
			}
			
		}
		
		/// <summary>
		/// A null expression yields an empty set.
		/// </summary>
		protected internal virtual Set  detectVariables(string @string) {
			TreeSet  vars = new TreeSet();
			if (@string == null) {
				return vars;
			}
			// The string is split on any single character in the class: brackets, parentheses,
			// comma, whitespace, dot, equals or the bar. Example: "f(?x, !y)" splits into "f",
			// "?x", "", "!y", which gives {?x, !y}. Empty pieces are dropped because they start
			// with neither prefix.
			string sep = "[\\[|\\]|\\(|\\)|,|\\s|\\.|\\= ]"; // separators between functions and variables
			string[] elements = java.lang.String.instancehelper_split(@string, sep); // final functions and variables
			int nelements = elements.Length;
			for (int i=0; i < nelements; i++) {
				string element = elements[i];
				// check variables
				if (element.StartsWith("?", System.StringComparison.Ordinal) || element.StartsWith("!", System.StringComparison.Ordinal)) {
					vars.add(element);
				}
			}
			return vars;
		}
		
		/// <summary>
		/// Extract roles
		/// </summary>
		/// <param name="state">: scene state
		/// </param>
		/// <param name="actionType">: action type (enter, exit, in_out)
		/// </param>
		/// <param name="roles">: container of role names.
		/// </param>
		protected internal virtual void  extractRolesOfAction(SceneState state, byte actionType, Set roles, List messages)
		{
			List actions = state.getIOActions();
			if (actions != null && !actions.isEmpty()) {
				int nactions = actions.size();
				for (int i=0; i < nactions; i++) {
					SceneIOAction action = (SceneIOAction) actions.get(i);
					
					if ((sbyte) action.getActionType() == (sbyte) actionType) {
						AgentVariable avariable = action.getAgentVariable();
						if (avariable != null) {
							Role role = avariable.getRole();
							if (role != null) {
								string roleName = role.getName();
								if (roleName != null) {
									roles.add(roleName);
								}
							}
							// check role definition
							if (!isDFRole(role)) {
								// 202 is kept only for action types other than 1, 2 or 3.
								int message = 202;
								switch ((sbyte) actionType) {
								case 1:
									message = 406;
									break;
								case 2:
									message = 407;
									break;
								case 3:
									message = 425;
									break;
								}
								SceneVM msg = new SceneVM(myElement.getName(), 2, message);
								if (role != null) {
									msg.setRole(role.getName());
								}
								msg.setState(state.getName());
								if (myElement.getDialogicalFramework() != null) {
									msg.setDF(myElement.getDialogicalFramework().getName());
								}
								messages.add(msg);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Roles are matched by reference or Equals against the framework's role objects, not by
		/// name. Without a dialogical framework, every role fails.
		/// </summary>
		protected internal virtual bool  isDFRole(Role role) {
			DialogicalFramework df = myElement.getDialogicalFramework();
			if (df == null || role == null) {
				return false;
			}
			List roles = df.getRoles();
			if (roles == null) {
				return false;
			}
			int n = roles.size();
			for (int i=0; i < n; i++) {
				Role roleDF = (Role) roles.get(i);
				if (role == roleDF || role.Equals(roleDF)) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Check if the role can enter in some initial state.
		/// </summary>
		/// <param name="role">: role to check
		/// </param>
		/// <returns>: true if the role can enter in some initial state, false, in other case.
		/// 
		/// </returns>
		protected internal virtual bool  enterInInitialState(Role role)
		{
			List states = myElement.getStates();
			int nstates = states.size();
			for (int i=0; i < nstates; i++) {
				SceneState state = (SceneState) states.get(i);
				if (state.isInitialState()) {
					List actions = state.getIOActions();
					if (actions != null && !actions.isEmpty()) {
						int nactions = actions.size();
						for (int j=0; j < nactions; j++) {
							SceneIOAction action = (SceneIOAction) actions.get(j);
							if ((sbyte) action.getActionType() == 1) {
								AgentVariable avariable = action.getAgentVariable();
								if (avariable != null) {
									Role roleE = avariable.getRole();
									// The argument is assumed non-null here. checkRoleConstraints
									// only calls this for a non-null role.
									if (role == roleE || role.Equals(roleE)) {
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		//	constructors
		
		public SceneV():base(){
			myElement = null;
		}

		/// <summary>
		/// This constructor passes no institution, so eInstitution is left to the base constructor.
		/// checkDF then reports 103 for any framework when no institution is available.
		/// </summary>
		public SceneV(SceneType element):base(element) {
			myElement = element;
		}
	}
}
