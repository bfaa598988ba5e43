/*
 * Generates the source text of a scene class for one agent role by filling the placeholders of a
 * SCENE_PATTERN resource template. canGenerate checks that the role, scene name, constant class
 * and electronic institution exist and that the scene binds an agent to the role.
 * generateClassBody then fills in the imports, the class, scene and role names, a switch over
 * receivable messages, and the custom property code. The switch is built by walking the
 * institution's scene arcs for message actions addressed to this role or to "all", collecting
 * their function names, and emitting one if or else-if branch per name.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public class SceneGenerator : global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator, global::es.quatavan.welvinia.melbevan.common.model.Propertyable
	{
		
		/// <summary>
		/// Placeholder in the scene template; generateClassBody replaces it with the scene name.
		/// </summary>
		public const global::System.String SCENE_NAME = "@SceneName@";
		
		/// <summary>
		/// Placeholder in the scene template; generateClassBody replaces it with the role.
		/// </summary>
		public const global::System.String AGENT_ROLE = "@AgentRole@";
		
		/// <summary>
		/// Placeholder in the scene template; generateClassBody replaces it with the if/else-if
		/// chain built by generateReceiverMessage.
		/// </summary>
		public const global::System.String SWITCH_MESSAGES = "@SwitchMessages@";
		
		/// <summary>
		/// Placeholder in SWITCH_PATTERN; appendSwitchOf replaces it with the if or else-if keyword
		/// text for the branch being written.
		/// </summary>
		public const global::System.String SWITCH_COMMAND = "@Command@";
		
		/// <summary>
		/// The copy constructor copies this through the SceneActionsFlowChart constructor, while
		/// equals and hashCode ignore it.
		/// </summary>
		protected internal global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart flowChart;
		
		/// <summary>
		/// Feeds PropertyGenerator for both imports and property code, and is searched by
		/// getProperty. The same list is returned by getCustomProperties and getProperties.
		/// </summary>
		protected internal global::java.util.List customProperties;
		
		protected internal global::System.String name;
		
		protected internal global::System.String role;
		
		public virtual global::java.util.List getCustomProperties()

		{
			return this.customProperties;
		}
		
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart getFlowChart()

		{
			return this.flowChart;
		}
		
		public virtual global::System.String getName()

		{
			return this.name;
		}
		
		public SceneGenerator()

		{
			this.name = default(global::System.String);
			this.role = default(global::System.String);
			this.flowChart = new global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart();
			this.customProperties = new global::java.util.ArrayList(0);
			// Each constructor ends by setting this bundle, built from ClassGenerator's class, as
			// the grandparent of properties. The keys read later, such as SCENE_PATTERN,
			// SWITCH_PATTERN and IF_COMMAND, are looked up through properties.
			this.properties.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator>.Value));
		}
		
		/// <summary>
		/// Returns null when there is no project or institution, or when the institution has no
		/// scene with this name.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.common.model.SceneType getSceneType()

		{
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator project = this.myProject;
			if (project != default(global::System.Object))
			{
				global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution = project.getEInstitution();
				if (institution != default(global::System.Object))
				{
					return institution.getSceneType(this.name);
				}
			}
			return default(global::es.quatavan.welvinia.melbevan.common.model.SceneType);
		}
		
		public virtual global::System.String getRole()

		{
			return this.role;
		}
		
		/// <summary>
		/// Mixes the base hash with name, role and customProperties, the same fields equals
		/// compares, so equal generators hash alike; flowChart is left out of both.
		/// </summary>
		public override int hashCode()

		{
			int hash = base.hashCode();
			hash = this.hashCode(hash, this.name);
			hash = this.hashCode(hash, this.role);
			hash = this.hashCode(hash, this.customProperties);
			return hash;
		}
		
		/// <summary>
		/// True only when the pattern's receiver role is an InstancePattern whose instance equals
		/// this role or the literal "all". Any other role pattern gives false.
		/// </summary>
		protected internal virtual bool canReceiveMessage(global::es.quatavan.welvinia.melbevan.common.model.IllocutionPattern pattern)

		{
			if (pattern == default(global::System.Object))
			{
				return false;
			}
			try
			{
				try
				{
					global::es.quatavan.welvinia.melbevan.common.model.TypePattern agentRole = pattern.getReceiver().getAgentRole();
					if (agentRole is global::es.quatavan.welvinia.melbevan.common.model.InstancePattern)
					{
						global::System.Object instance = ((global::es.quatavan.welvinia.melbevan.common.model.InstancePattern) agentRole).getInstance();
						// this.role is the receiver of Equals, so the instance may be of any type,
						// and the comparison is exact and case-sensitive.
						return this.role.Equals(instance) || "all".Equals(instance);
					}
					return false;
				}
				catch (global::System.Exception exception)
				{
					// MapException yields null unless the caught exception is a
					// ClassCastException. Any other exception is rethrown to the outer handler,
					// which accepts only NullPointerException.
					global::java.lang.ClassCastException castException = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.ClassCastException>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (castException == default(global::System.Object))
					{
						throw;
					}
					castException.printStackTrace();
					return false;
				}
			}
			catch (global::System.Exception exception)
			{
				// A missing receiver, for example, ends here: the stack trace is printed and the
				// pattern is treated as not receivable rather than failing generation.
				global::java.lang.NullPointerException nullException = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.NullPointerException>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (nullException == default(global::System.Object))
				{
					throw;
				}
				nullException.printStackTrace();
				return false;
			}
		}
		
		/// <summary>
		/// Walks arcs, then the actions of each arc, and keeps the function name of every message
		/// action whose content is a FunctionTypePattern this role can receive. The HashSet drops
		/// names repeated across arcs.
		/// </summary>
		protected internal virtual global::java.util.Set getReceiverMessagesFunctionNames()

		{
			try
			{
				global::java.util.HashSet functionNames = new global::java.util.HashSet();
				// No project, institution or matching scene type raises a NullPointerException
				// here or just below, which the catch turns into a null result after printing the
				// scene name to standard error.
				global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution = this.myProject.getEInstitution();
				global::es.quatavan.welvinia.melbevan.common.model.SceneType sceneType = institution.getSceneType(this.name);
				global::java.util.List arcs = sceneType.getArcs();
				if ((arcs != default(global::System.Object)) && (!arcs.isEmpty()))
				{
					int arcCount = arcs.size();
					for (int arcIndex = 0; arcIndex < arcCount; arcIndex++)
					{
						global::es.quatavan.welvinia.melbevan.common.model.SceneArc arc = (global::es.quatavan.welvinia.melbevan.common.model.SceneArc) arcs.get(arcIndex);
						global::java.util.List actions = arc.getArcActions();
						if ((actions != default(global::System.Object)) && (!actions.isEmpty()))
						{
							int actionCount = actions.size();
							for (int actionIndex = 0; actionIndex < actionCount; actionIndex++)
							{
								global::es.quatavan.welvinia.melbevan.common.model.SceneArcAction action = (global::es.quatavan.welvinia.melbevan.common.model.SceneArcAction) actions.get(actionIndex);
								if (action is global::es.quatavan.welvinia.melbevan.common.model.SceneMessageAction)
								{
									global::es.quatavan.welvinia.melbevan.common.model.IllocutionPattern messagePattern = ((global::es.quatavan.welvinia.melbevan.common.model.SceneMessageAction) action).getMessagePattern();
									global::es.quatavan.welvinia.melbevan.common.model.TypePattern content = messagePattern.getContent();
									if ((content is global::es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern) && (this.canReceiveMessage(messagePattern)))
									{
										functionNames.add(((global::es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern) content).getFunctionName());
									}
								}
							}
						}
					}
				}
				return functionNames;
			}
			catch (global::System.Exception exception)
			{
				global::java.lang.NullPointerException nullException = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.NullPointerException>(exception, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (nullException == default(global::System.Object))
				{
					throw;
				}
				global::java.lang.System.err.println(this.name);
				nullException.printStackTrace();
				// generateReceiverMessage treats this null as failure, which in turn stops
				// generateClassBody.
				return default(global::java.util.Set);
			}
		}
		
		protected internal virtual void appendSwitchOf(global::System.String function, global::java.lang.StringBuffer buffer, global::System.String command)

		{
			// SWITCH_PATTERN is read fresh for every branch, so each call starts from an unfilled
			// template.
			global::System.String pattern = this.properties.getResourceValue("SWITCH_PATTERN");
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator constantClass = this.myProject.getConstantClass();
			if (constantClass != default(global::System.Object))
			{
				// Branches refer to the project's constant class when one exists; otherwise they
				// use this class's own name.
				pattern = replace(pattern, CONSTANT_CLASS_NAME, constantClass.getClassName());
			}
			else 
			{
				pattern = replace(pattern, CONSTANT_CLASS_NAME, this.className);
			}
			// replaceAll treats both the placeholder and the replacement as regular expression
			// syntax. A constant id or command containing '$' or '\' would be interpreted rather
			// than copied literally.
			pattern = global::java.lang.String.instancehelper_replaceAll(pattern, CONSTANT_NAME, global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ConstantClassGenerator.toConstantId(function));
			buffer.append(global::java.lang.String.instancehelper_replaceAll(pattern, SWITCH_COMMAND, command));
		}
		
		/// <summary>
		/// Returns null if either import step fails, an empty string when nothing is needed, and
		/// otherwise one line per import. The TreeSet sorts and de-duplicates them, so {"import
		/// b;", "import a;"} becomes "import a;\nimport b;\n".
		/// </summary>
		protected internal virtual global::System.String generateImports()

		{
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.PropertyGenerator propertyGenerator = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.PropertyGenerator(this.customProperties);
			global::java.util.TreeSet imports = new global::java.util.TreeSet();
			// The || short-circuits, so the property imports are not collected when the constant
			// class import fails.
			if ((!this.generateImport(this.myProject.getConstantClass(), imports)) || (!propertyGenerator.generatePropertiesImport(imports)))
			{
				return default(global::System.String);
			}
			if (imports.isEmpty())
			{
				return @"";
			}
			global::java.lang.StringBuffer importBuffer = new global::java.lang.StringBuffer();
			global::System.Object[] importArray = imports.toArray();
			for (int index = 0; index < importArray.Length; index++)
			{
				importBuffer.append((global::System.String) importArray[index]);
				importBuffer.append("\n");
			}
			return importBuffer.toString();
		}
		
		/// <summary>
		/// Appends to switchCode and reports success. A false result comes only from a null set of
		/// function names.
		/// </summary>
		protected internal virtual bool generateReceiverMessage(global::java.lang.StringBuffer switchCode)

		{
			global::java.util.Set functionNames = this.getReceiverMessagesFunctionNames();
			if (functionNames == default(global::System.Object))
			{
				return false;
			}
			// No receivable messages leaves switchCode empty but still counts as success.
			if (functionNames.isEmpty())
			{
				return true;
			}
			// HashSet iteration order is unspecified, so the order of the branches can differ
			// between runs. The branches are only distinct if toConstantId keeps distinct names
			// distinct.
			global::java.util.Iterator iterator = functionNames.iterator();
			global::System.String function = (global::System.String) iterator.next();
			// Only the first name gets IF_COMMAND. For names f, g and h the output is the f branch
			// with IF_COMMAND, the g and h branches with ELSE_IF_COMMAND, and then END_IF_COMMAND
			// once.
			this.appendSwitchOf(function, switchCode, this.properties.getValue("IF_COMMAND"));
			global::System.String elseIfCommand = this.properties.getValue("ELSE_IF_COMMAND");
			while (iterator.hasNext())
			{
				function = (global::System.String) iterator.next();
				this.appendSwitchOf(function, switchCode, elseIfCommand);
			}
			switchCode.append(this.properties.getValue("END_IF_COMMAND"));
			return true;
		}
		
		/// <summary>
		/// Takes the lists and flow chart by reference. Unlike the copy constructor, it does not
		/// copy them.
		/// </summary>
		public SceneGenerator(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator project, global::System.String className, global::System.String classPackage, global::System.String name, global::System.String role, global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart flowChart, global::java.util.List customProperties) : base(project, className, classPackage)

		{
			this.name = name;
			this.role = role;
			this.flowChart = flowChart;
			this.customProperties = customProperties;
			this.properties.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator>.Value));
		}
		
		/// <summary>
		/// A null generator leaves name, role, flowChart and customProperties unset. Otherwise the
		/// flow chart is copied through its constructor, while the property list returned by
		/// getCustomProperties is stored as is, so both generators share it.
		/// </summary>
		public SceneGenerator(global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator generator) : base(generator)

		{
			if (generator != default(global::System.Object))
			{
				this.name = generator.getName();
				this.role = generator.getRole();
				this.flowChart = new global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart(generator.getFlowChart());
				this.customProperties = generator.getCustomProperties();
			}
			this.properties.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ClassGenerator>.Value));
		}
		
		public virtual void setName(global::System.String name)

		{
			this.name = name;
		}
		
		public virtual void setRole(global::System.String role)

		{
			this.role = role;
		}
		
		public virtual void setFlowChart(global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.SceneActionsFlowChart flowChart)

		{
			this.flowChart = flowChart;
		}
		
		public virtual void setCustomProperties(global::java.util.List customProperties)

		{
			this.customProperties = customProperties;
		}
		
		/// <summary>
		/// Requires the base equality and the same name and role; the property lists are then
		/// compared with List.equals, which depends on order.
		/// </summary>
		public override bool equals(global::System.Object @object)

		{
			if ((!base.equals(@object)) || (!(@object is global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator)))
			{
				return false;
			}
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator other = ((global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.SceneGenerator) @object);
			// Both calls go to the two-argument equals overload for the String arguments, not to
			// the List overload declared below.
			if ((!this.equals(this.name, other.getName())) || (!this.equals(this.role, other.getRole())))
			{
				return false;
			}
			if (this.customProperties == default(global::System.Object))
			{
				return other.getCustomProperties() == default(global::System.Object);
			}
			else 
			{
				return this.customProperties.equals(other.getCustomProperties());
			}
		}
		
		/// <summary>
		/// Treats the lists as equal when both are null, or when their sizes match and removing
		/// every element of myProperty from a copy of otherProperty leaves nothing. With
		/// duplicates, [a, a, b] and [a, b, b] have equal sizes and the copy empties, so they count
		/// as equal.
		/// </summary>
		protected internal virtual bool equals(global::java.util.List myProperty, global::java.util.List otherProperty)

		{
			if (myProperty == default(global::System.Object))
			{
				return otherProperty == default(global::System.Object);
			}
			if (otherProperty == default(global::System.Object))
			{
				return false;
			}
			if (myProperty.size() != otherProperty.size())
			{
				return false;
			}
			global::java.util.ArrayList remaining = new global::java.util.ArrayList(otherProperty);
			remaining.removeAll(myProperty);
			return remaining.isEmpty();
		}
		
		/// <summary>
		/// Returns the class name, or an empty string when none is set.
		/// </summary>
		public override global::System.String toString()

		{
			if (this.className == default(global::System.Object))
			{
				return @"";
			}
			return this.className;
		}
		
		/// <summary>
		/// Writes to buffer only at the very end, so a failed import or switch step returns false
		/// with buffer unchanged. Imports are resolved before any placeholder is filled.
		/// </summary>
		protected internal override bool generateClassBody(global::java.lang.StringBuffer buffer)

		{
			global::System.String pattern = this.properties.getResourceValue("SCENE_PATTERN");
			global::System.String importsCode = this.generateImports();
			if (importsCode == default(global::System.Object))
			{
				return false;
			}
			pattern = replace(pattern, IMPORTS, importsCode);
			pattern = replace(pattern, CLASS_NAME, this.className);
			pattern = replace(pattern, SCENE_NAME, this.name);
			pattern = replace(pattern, AGENT_ROLE, this.role);
			global::java.lang.StringBuffer switchCode = new global::java.lang.StringBuffer();
			if (!this.generateReceiverMessage(switchCode))
			{
				return false;
			}
			pattern = replace(pattern, SWITCH_MESSAGES, switchCode.toString());
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.PropertyGenerator propertyGenerator = new global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.PropertyGenerator(this.customProperties);
			global::System.String declarations = propertyGenerator.generatePropertyDeclarations();
			global::System.String initializations = propertyGenerator.generatePropertyInitializations();
			global::System.String setsAndGets = propertyGenerator.generatePropertySetsAndGets();
			// These three placeholders are matched as written here, not through the class
			// constants.
			pattern = replace(pattern, "@declarations@", declarations);
			pattern = replace(pattern, "@initializations@", initializations);
			pattern = replace(pattern, "@SetsAndGets@", setsAndGets);
			buffer.append(pattern);
			return true;
		}
		
		/// <summary>
		/// Reports every missing prerequisite through error() instead of stopping at the first one,
		/// so the user sees all problems at once. The result is false if any check fails, including
		/// the base checks.
		/// </summary>
		protected internal override bool canGenerate()

		{
			bool result = base.canGenerate();
			if (this.role == default(global::System.Object))
			{
				this.error("NO_ROLE");
				result = false;
			}
			if (this.name == default(global::System.Object))
			{
				this.error("NO_SCENE_NAME");
				result = false;
			}
			global::es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator project = this.myProject;
			// Without a project, the constant class, specification, scene and role-binding checks
			// are all skipped, so only the base, role and name checks decide the result.
			if (project != default(global::System.Object))
			{
				if (project.getConstantClass() == default(global::System.Object))
				{
					this.error("NO_CONSTANT");
					result = false;
				}
				if (project.getEInstitution() == default(global::System.Object))
				{
					this.error("NO_SPECIFICATION");
					result = false;
				}
				else 
				{
					global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution institution = project.getEInstitution();
					global::es.quatavan.welvinia.melbevan.common.model.SceneType sceneType = institution.getSceneType(this.name);
					if (sceneType == default(global::System.Object))
					{
						this.error("NO_DEFINED_SCENE");
						result = false;
					}
					else 
					{
						global::java.util.List states = sceneType.getStates();
						// States and their IO action lists are assumed non-null here; only an
						// empty list is handled, by skipping the loop.
						int stateCount = states.size();
						for (int stateIndex = 0; stateIndex < stateCount; stateIndex++)
						{
							global::es.quatavan.welvinia.melbevan.common.model.SceneState state = (global::es.quatavan.welvinia.melbevan.common.model.SceneState) states.get(stateIndex);
							global::java.util.List ioActions = state.getIOActions();
							int actionCount = ioActions.size();
							for (int actionIndex = 0; actionIndex < actionCount; actionIndex++)
							{
								global::es.quatavan.welvinia.melbevan.common.model.SceneIOAction action = (global::es.quatavan.welvinia.melbevan.common.model.SceneIOAction) ioActions.get(actionIndex);
								// Only IO actions whose type is 1 are considered when checking the
								// role.
								if (action.getActionType() == 1)
								{
									global::es.quatavan.welvinia.melbevan.common.model.AgentVariable agentVariable = action.getAgentVariable();
									// The first state action that binds an agent variable to this
									// role returns at once. It keeps whatever the earlier checks
									// produced, so missing role, name or constant class still
									// yields false.
									if ((agentVariable != default(global::System.Object)) && (agentVariable.getRole() != default(global::System.Object)) && (this.role != default(global::System.Object)) && this.role.Equals(agentVariable.getRole().getName()))
									{
										return result;
									}
								}
							}
						}
						// Reached only when no state of the scene has a matching type 1 action. A
						// scene with no states also ends here.
						this.error("NO_DEFINED_ROLE");
						result = false;
					}
				}
			}
			return result;
		}
		
		public virtual global::java.util.List getProperties()

		{
			return this.customProperties;
		}
		
		/// <summary>
		/// Returns the first property whose name equals the argument, or null when none matches. A
		/// null name matches a property whose name is also null.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.common.model.Property getProperty(global::System.String name)

		{
			// Holds the list's own monitor during the scan, so the count read here stays valid
			// only against writers that lock the same list.
			lock (this.customProperties)
			{
				int count = this.customProperties.size();
				for (int index = 0; index < count; index++)
				{
					global::es.quatavan.welvinia.melbevan.common.model.Property property = (global::es.quatavan.welvinia.melbevan.common.model.Property) this.customProperties.get(index);
					global::System.String propertyName = property.getName();
					if ((name == (global::System.Object) propertyName) || ((name != default(global::System.Object)) && name.Equals(propertyName)))
					{
						return property;
					}
				}
			}
			return default(global::es.quatavan.welvinia.melbevan.common.model.Property);
		}
	}
}
