/*
 * Builds the Java source text for one case of a generated task: a template from a resource bundle,
 * with placeholders filled from the project's constant class, the constraint list, the scene and a
 * command for the held action. The command is chosen by the runtime type of the action (launch a
 * task or scene, move through scenes or ways, go to a transition, shut down), and the location
 * value picks the entered or exited variant. getModelledAction maps the same action onto the
 * reactive model types instead of text. The owning TaskGenerator must be set with setTask before
 * generateCase or the scene and transition commands run, because they reach the project through
 * it. equals and hashCode combine location, scene, constraints and the action.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using ikvm.@internal;
using java.lang;
using java.util;
using IKVM.Attributes;
using IKVM.Runtime;
using JConsole = System.Console;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml;


namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// Pairs a task action with the location and scene where it fires, plus optional constraints,
	/// and renders it either as template text or as a reactive model object.
	/// </summary>
	public class TaskActionGenerator : DefaultGenerator
	{
		public const string LOCATION = "@location@";

		public const string SCENE = "@scene@";

		public const string THROUGH = "@through@";

		public const string TRANSITION = "@transition@";

		public const string SCENES_DECLARATION = "@scenesDeclaration@";

		public const string SCENE_ARRAY = "@sceneArray@";

		public const string WAY_DECLARATION = "@wayDeclaration@";

		public const string WAY_VAR = "@wayVar@";

		public const string DESTINATION = "@destination@";

		public const string ROLE = "@role@";

		public const string SCENE_NAME = "@sceneName@";

		public const string WAYS_DECLARATION = "@waysDeclaration@";

		public const string WAY_ARRAY = "@wayArray@";

		public const string ACTION = "@action@";

		public const string TARGET_SCENE = "@targetScene@";

		public const string CONSTRAINTS = "@constraints@";

		/// <summary>
		/// Bundle loaded for this class; every case template, command template and declaration
		/// pattern is read from its keys.
		/// </summary>
		protected internal DoubleResourceBundle properties;

		/// <summary>
		/// Compared with TaskActionGeneratorXML.EXITED_SCENE and ENTERED_SCENE to choose between
		/// templates; any other value makes the launch and shutdown builders return null.
		/// </summary>
		protected internal string location;

		protected internal string scene;

		protected internal TaskAction action;

		/// <summary>
		/// Owning task; generateCase, the go-scenes and transition builders and onlyTargetSceneWay
		/// read the project through it, so it must be set first.
		/// </summary>
		protected internal TaskGenerator myTask;

		protected internal java.util.List constraints;

		[LineNumberTable(new byte[]
		{
			160, 223, 109, 113, 113, 145, 236, 69, 109, 150, 
			234, 69, 109, 150, 234, 70, 141, 130, 109, 233, 
			70
		})]
		public virtual es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TaskAction getModelledAction()
		{
			// Type checks run in this order; a GoTransitionAction only prints a console message
			// and yields null, and an action of any other unlisted type also yields null.
			if (action is GoScenesAction)
			{
				var through = ((GoScenesAction)action).getThrough();
				int accessScenes = (((GoScenesAction)action).getAccessScenes() ? 1 : 0);
				WayAttributePattern[] wayPatterns = ((GoScenesAction)action).getWayPatterns();
				return new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.GoScenesAction(this, through, accessScenes != 0, wayPatterns);
			}
			if (action is LaunchScenePerfAction)
			{
				var taskClass = ((LaunchScenePerfAction)action).getGenerator().getClassName();
				return new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.LaunchSceneAction(this, taskClass);
			}
			if (action is LaunchTaskAction)
			{
				var taskClass = ((LaunchTaskAction)action).getGenerator().getClassName();
				return new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.LaunchTaskAction(this, taskClass);
			}
			if (action is GoTransitionAction)
			{
				JConsole.WriteLine("TaskActionGenerator.getModelledAction(): not defined for go to transition actions");
				return null;
			}
			if (action is ShutDownTaskAction)
			{
				return new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ShutDownTaskAction(this);
			}
			return null;
		}

		public virtual TaskAction getAction()
		{
			return action;
		}

		[LineNumberTable(new byte[]
		{
			160, 114, 136, 117, 103, 103, 103, 103, 145
		})]
		public TaskActionGenerator()
		{
			// Constraints start as an empty list wrapped by Collections.synchronizedList, so the
			// copy constructor's addAll and every read go through the wrapper's lock.
			properties = new DoubleResourceBundle(ClassLiteral<TaskActionGenerator>.Value);
			location = null;
			scene = null;
			action = null;
			myTask = null;
			constraints = java.util.Collections.synchronizedList(new ArrayList(0));
		}

		public virtual string getLocation()
		{
			return location;
		}

		public virtual string getScene()
		{
			return scene;
		}

		public virtual TaskGenerator getTask()
		{
			return myTask;
		}

		public virtual java.util.List getConstraints()
		{
			return constraints;
		}

		[LineNumberTable(new byte[]
		{
			161, 241, 131, 223, 2, 191, 2, 129
		})]
		protected internal virtual string replace(string pattern, string key, string value)
		{
			// The key is used as a regular expression and the value as a Java replacement string,
			// so a backslash or $ in the value is interpreted. A null value erases the
			// placeholder, for example replace("go(@through@)", "@through@", null) gives "go()".
			// Whenever the replacement throws, null is returned instead of the text.
			try
			{
				if (value != null)
				{
					return java.lang.String.instancehelper_replaceAll(pattern, key, value);
				}
			}
			catch (System.Exception)
			{
				return null;
			}
			try
			{
				return java.lang.String.instancehelper_replaceAll(pattern, key, "");
			}
			catch (System.Exception)
			{
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			162, 12, 141, 153, 141, 108, 143, 141, 148, 141, 
			148, 141, 212
		})]
		public virtual string generateActionCommand()
		{
			// Each branch hands off to an overload of generateCommandOf; for the launch actions
			// the overload is picked by the static type that getGenerator returns. An unlisted
			// action gives "", which generateCase inserts as an empty action, whereas a null from
			// a builder makes generateCase return null.
			if (action is LaunchTaskAction)
			{
				return generateCommandOf(((LaunchTaskAction)action).getGenerator());
			}
			if (action is LaunchScenePerfAction)
			{
				LaunchScenePerfAction launchSceneAction = (LaunchScenePerfAction)action;
				return generateCommandOf(launchSceneAction.getGenerator());
			}
			if (action is GoScenesAction)
			{
				return generateCommandOf((GoScenesAction)action);
			}
			if (action is GoTransitionAction)
			{
				return generateCommandOf((GoTransitionAction)action);
			}
			if (action is ShutDownTaskAction)
			{
				return generateCommandOf((ShutDownTaskAction)action);
			}
			return "";
		}

		[LineNumberTable(new byte[]
		{
			161, 191, 210, 194
		})]
		protected internal virtual bool equals(object myProperty, object otherProperty)
		{
			// Null-safe comparison: both null counts as equal, exactly one null as unequal,
			// otherwise Java equals of the first against the second.
			if ((myProperty != null && !java.lang.Object.instancehelper_equals(myProperty, otherProperty)) || (myProperty == null && otherProperty != null))
			{
				return false;
			}
			return true;
		}

		[LineNumberTable(new byte[]
		{
			161, 215, 99, 138
		})]
		protected internal virtual int hashCode(int partial, object myProperty)
		{
			// Folds one value into a running hash: adds its hash if present, then multiplies by
			// 31. Example: partial 1 and a value hashing to 5 give (1 + 5) * 31 = 186; a null
			// value gives 1 * 31 = 31.
			if (myProperty != null)
			{
				partial += java.lang.Object.instancehelper_hashCode(myProperty);
			}
			return partial * 31;
		}

		[LineNumberTable(new byte[]
		{
			162, 50, 131, 162, 103, 131, 162, 114, 113, 149, 
			114, 113, 181
		})]
		protected internal virtual string generateCommandOf(TaskGenerator task)
		{
			// A missing task or class name yields null. The constant comes first in each
			// comparison, so a null location simply matches neither branch and also yields null.
			if (task == null)
			{
				return null;
			}
			string taskClass = task.getClassName();
			if (taskClass == null)
			{
				return null;
			}
			if (java.lang.String.instancehelper_equals(TaskActionGeneratorXML.EXITED_SCENE, location))
			{
				// Exited and entered locations use different templates, but both receive the task
				// class name for @className@.
				string command = properties.getValue("LAUNCH_TASK_EXITED_COMMAND");
				return replace(command, "@className@", task.getClassName());
			}
			if (java.lang.String.instancehelper_equals(TaskActionGeneratorXML.ENTERED_SCENE, location))
			{
				string command = properties.getValue("LAUNCH_TASK_ENTERED_COMMAND");
				return replace(command, "@className@", task.getClassName());
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			162, 87, 139, 162, 103, 131, 162, 114, 113, 144
		})]
		protected internal virtual string generateCommandOf(SceneGenerator sceneGenerator)
		{
			// Launching a scene is only rendered for the entered location and needs both the scene
			// and the generator; every other case yields null.
			if (scene == null || sceneGenerator == null)
			{
				return null;
			}
			string taskClass = sceneGenerator.getClassName();
			if (taskClass == null)
			{
				return null;
			}
			if (java.lang.String.instancehelper_equals(TaskActionGeneratorXML.ENTERED_SCENE, location))
			{
				string command = properties.getValue("LAUNCH_SCENE_COMMAND");
				return replace(command, "@className@", taskClass);
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			162, 135, 98, 99, 150, 103, 103, 103, 131, 182, 
			150, 101, 100, 170, 203, 137, 101, 99, 105, 102, 
			21, 200, 164, 203, 201, 114, 100, 212
		})]
		protected internal virtual string generateCommandOf(GoScenesAction action)
		{
			string command;
			if (action == null)
			{
				// With no action, or no way patterns, the all-scenes template is used; the access
				// flag switches to the access variant.
				command = properties.getValue("GO_ALL_SCENES_COMMAND");
			}
			else
			{
				int accessScenes = (action.getAccessScenes() ? 1 : 0);
				var wayPatterns = action.getWayPatterns();
				if (wayPatterns == null || wayPatterns.Length == 0)
				{
					if (accessScenes == 0)
					{
						command = properties.getValue("GO_ALL_SCENES_COMMAND");
					}
					else
					{
						command = properties.getValue("GO_ALL_ACCESS_SCENES_COMMAND");
					}
				}
				else if (wayPatterns.Length == 1)
				{
					WayAttributePattern wayPattern = wayPatterns[0];
					// A single pattern becomes a plain go-scene command when its scene is
					// reachable by exactly one arc for the role, otherwise a full way declaration.
					if (onlyTargetSceneWay(action, wayPattern))
					{
						command = createGoSceneCommand(wayPattern, accessScenes != 0);
					}
					else
					{
						command = createGoWayCommand(wayPattern, accessScenes != 0);
					}
				}
				else
				{
					// all stays 1 only while every pattern passes; once it drops to 0 the && skips
					// the check for the remaining patterns. Example: with three patterns where the
					// second fails, the third is never examined and createGoWaysCommand is used.
					int all = 1;
					int i = 0;
					for (;;)
					{
						if (i >= wayPatterns.Length)
						{
							break;
						}
						WayAttributePattern wayPattern = wayPatterns[i];
						all = ((all != 0 && onlyTargetSceneWay(action, wayPattern)) ? 1 : 0);
						i++;
					}
					if (all != 0)
					{
						command = createGoScenesCommand(wayPatterns, accessScenes != 0);
					}
					else
					{
						command = createGoWaysCommand(wayPatterns, accessScenes != 0);
					}
				}
			}
			// Substitutes the project's constant class name when one exists, then @through@ from
			// the action's through value converted by toConstantId.
			ConstantClassGenerator constants = myTask.getProject().getConstantClass();
			if (constants != null)
			{
				command = replace(command, "@constantClassName@", constants.getClassName());
			}
			return replace(command, "@through@", ConstantClassGenerator.toConstantId(action.getThrough()));
		}

		[LineNumberTable(new byte[]
		{
			162, 202, 98, 139, 130, 145, 113, 99, 243, 69, 
			248, 69
		})]
		protected internal virtual string generateCommandOf(GoTransitionAction action)
		{
			// Returns null unless both the action and its transition generator are present; the
			// result carries the constant class, the transition constant id and the generator
			// class name.
			if (action == null || action.getTransitionGenerator() == null)
			{
				return null;
			}
			string command = properties.getValue("GO_TRANSITION_COMMAND");
			ConstantClassGenerator constants = myTask.getProject().getConstantClass();
			if (constants != null)
			{
				command = replace(command, "@constantClassName@", constants.getClassName());
			}
			command = replace(command, "@transition@", ConstantClassGenerator.toConstantId(action.getTransition()));
			return replace(command, "@className@", action.getTransitionGenerator().getClassName());
		}

		[LineNumberTable(new byte[]
		{
			162, 238, 146, 147, 146, 211
		})]
		protected internal virtual string generateCommandOf(ShutDownTaskAction action)
		{
			// Picks the shutdown template solely by location; locations other than exited or
			// entered give null.
			if (java.lang.String.instancehelper_equals(TaskActionGeneratorXML.EXITED_SCENE, location))
			{
				return properties.getValue("SHUT_DOWN_WHEN_EXITED_COMMAND");
			}
			if (java.lang.String.instancehelper_equals(TaskActionGeneratorXML.ENTERED_SCENE, location))
			{
				return properties.getValue("SHUT_DOWN_WHEN_ENTERED_COMMAND");
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			163, 14, 150, 115, 177, 103, 98, 139, 143, 110, 
			146, 99, 109, 105, 105, 137, 144, 139, 164, 162, 
			227, 52, 232, 82, 100, 131, 162, 226, 29, 235, 
			107, 194
		})]
		protected internal virtual bool onlyTargetSceneWay(GoScenesAction action, WayAttributePattern wayPattern)
		{
			// Decides whether a way pattern can be expressed by its scene name alone. Among the
			// arcs leaving the action's through node in the main performative structure, it looks
			// at those whose target protocol has the pattern's scene name and asks whether the
			// action's out role appears in their agent conjunctions. It returns false if one such
			// arc lists the role in two conjunctions, or if two such arcs both carry the role;
			// otherwise true, including when no arcs leave the node.
			PerformativeStructure ps = myTask.getProject().getEInstitution().getMainPerformativeStructure();
			java.util.List arcs = ps.getArcsBySource(ps.getNode(action.getThrough()));
			if (arcs != null && !arcs.isEmpty())
			{
				int n = arcs.size();
				int numTargetSceneArcs = 0;
				for (int i = 0; i < n; i++)
				{
					// Every arc from the through node is cast to TransitionToProtocolArc.
					TransitionToProtocolArc arc = (TransitionToProtocolArc)arcs.@get(i);
					string arcTarget = arc.getTargetProtocol().getName();
					if (java.lang.String.instancehelper_equals(wayPattern.getSceneName(), arcTarget))
					{
						int numRoles = 0;
						string role = action.getOutRole().getName();
						var agentConjunctions = arc.getAgentConjunctions();
						int m = agentConjunctions.size();
						for (int j = 0; j < m; j++)
						{
							AgentConjunction agentConjunction = (AgentConjunction)agentConjunctions.@get(j);
							// A non-null agent variable for the role name means this conjunction
							// admits the out role.
							if (agentConjunction.getAgentVariable(role) != null)
							{
								if (numRoles != 0)
								{
									return false;
								}
								else
								{
									numRoles = 1;
								}
							}
						}
						if (numRoles != 0)
						{
							// Example: two arcs to scene S that both admit role r give false here;
							// one arc admitting r plus another arc to S without r gives true.
							if (numTargetSceneArcs != 0)
							{
								return false;
							}
							else
							{
								numTargetSceneArcs = 1;
							}
						}
					}
				}
				return true;
			}
			else
			{
				return true;
			}
		}

		[LineNumberTable(new byte[]
		{
			158, 156, 67, 98, 99, 147, 145, 248, 69
		})]
		protected internal virtual string createGoSceneCommand(WayAttributePattern wayPattern, bool accessScenes)
		{
			// The access flag only selects the template; @targetScene@ receives the constant id of
			// the pattern's scene name.
			int accessScenes_ = accessScenes ? 1 : 0;
			string command;
			if (accessScenes_ != 0)
			{
				command = properties.getValue("GO_ACCESS_SCENE_COMMAND");
			}
			else
			{
				command = properties.getValue("GO_SCENE_COMMAND");
			}
			command = replace(command, "@targetScene@", ConstantClassGenerator.toConstantId(wayPattern.getSceneName()));
			return command;
		}

		[LineNumberTable(new byte[]
		{
			158, 141, 131, 98, 99, 147, 177, 113, 178, 145, 
			104, 114, 136, 212, 174, 114, 104, 114, 137, 246, 
			70, 175, 248, 69, 174, 210
		})]
		protected internal virtual string createGoWayCommand(WayAttributePattern wayPattern, bool accessScenes)
		{
			// Renders one way declaration bound to the variable name "way" and embeds it in the
			// command via @wayDeclaration@ and @wayVar@.
			int accessScenes_ = accessScenes ? 1 : 0;
			string command;
			if (accessScenes_ != 0)
			{
				command = properties.getValue("GO_ACCESS_WAY_COMMAND");
			}
			else
			{
				command = properties.getValue("GO_WAY_COMMAND");
			}
			string pattern = properties.getValue("WAY_DECLARATION_PATTERN");
			pattern = replace(pattern, "@wayVar@", "way");
			string patt = properties.getValue("WAY_DESTINATION_PATTERN");
			string tgt = wayPattern.getDestination();
			// A null or empty destination is written as the literal text null rather than through
			// the destination pattern.
			if (tgt == null || java.lang.String.instancehelper_equals(tgt, ""))
			{
				patt = "null";
			}
			else
			{
				// Destinations are upper-cased, while roles and scene names go through
				// toConstantId.
				patt = replace(patt, "@destination@", java.lang.String.instancehelper_toUpperCase(tgt));
			}
			pattern = replace(pattern, "@destination@", patt);
			patt = properties.getValue("WAY_ROLE_PATTERN");
			tgt = wayPattern.getRole();
			if (tgt == null || java.lang.String.instancehelper_equals(tgt, ""))
			{
				patt = "null";
			}
			else
			{
				patt = replace(patt, "@role@", ConstantClassGenerator.toConstantId(tgt));
			}
			pattern = replace(pattern, "@role@", patt);
			pattern = replace(pattern, "@sceneName@", ConstantClassGenerator.toConstantId(wayPattern.getSceneName()));
			command = replace(command, "@wayDeclaration@", pattern);
			command = replace(command, "@wayVar@", "way");
			return command;
		}

		[LineNumberTable(new byte[]
		{
			158, 150, 131, 98, 99, 147, 177, 102, 103, 47, 
			166, 146, 142, 177, 175
		})]
		protected internal virtual string createGoScenesCommand(WayAttributePattern[] wayPatterns, bool accessScenes)
		{
			// Used when every pattern resolves by scene name alone, so only the scene names are
			// emitted.
			int accessScenes_ = accessScenes ? 1 : 0;
			string command;
			if (accessScenes_ != 0)
			{
				command = properties.getValue("GO_ACCESS_SCENES_COMMAND");
			}
			else
			{
				command = properties.getValue("GO_SCENES_COMMAND");
			}
			ArrayList sceneNames = new ArrayList();
			for (int i = 0; i < wayPatterns.Length; i++)
			{
				sceneNames.@add(wayPatterns[i].getSceneName());
			}
			string pattern = properties.getValue("SCENES_DECLARATION_PATTERN");
			// The TreeSet sorts the names and drops duplicates before the array text is built.
			// Example: patterns for B, A, B yield the set {A, B}.
			string value = ConstantClassGenerator.generateArray(new java.util.TreeSet(sceneNames), 8);
			pattern = replace(pattern, "@sceneArray@", value);
			command = replace(command, "@scenesDeclaration@", pattern);
			return command;
		}

		[LineNumberTable(new byte[]
		{
			158, 125, 163, 98, 99, 147, 177, 102, 102, 140, 
			102, 114, 191, 13, 146, 105, 114, 137, 246, 70, 
			177, 114, 105, 114, 137, 246, 70, 177, 251, 69, 
			127, 3, 127, 5, 104, 251, 20, 235, 113, 114, 
			176, 176, 175
		})]
		protected internal virtual string createGoWaysCommand(WayAttributePattern[] wayPatterns, bool accessScenes)
		{
			// Renders each pattern the way createGoWayCommand does, but with numbered variables
			// way1..wayN, then wraps all the declarations and the array of variable names in
			// WAYS_DECLARATION_PATTERN.
			int accessScenes_ = accessScenes ? 1 : 0;
			string command;
			if (accessScenes_ != 0)
			{
				command = properties.getValue("GO_ACCESS_WAYS_COMMAND");
			}
			else
			{
				command = properties.getValue("GO_WAYS_COMMAND");
			}
			string declarations = "";
			string waysArray = "";
			for (int i = 0; i < wayPatterns.Length; i++)
			{
				WayAttributePattern wayPattern = wayPatterns[i];
				string pattern = properties.getValue("WAY_DECLARATION_PATTERN");
				pattern = replace(pattern, "@wayVar@", "way" + (i + 1));
				string patt = properties.getValue("WAY_DESTINATION_PATTERN");
				string tgt = wayPattern.getDestination();
				if (tgt == null || java.lang.String.instancehelper_equals(tgt, ""))
				{
					patt = "null";
				}
				else
				{
					patt = replace(patt, "@destination@", java.lang.String.instancehelper_toUpperCase(tgt));
				}
				pattern = replace(pattern, "@destination@", patt);
				patt = properties.getValue("WAY_ROLE_PATTERN");
				tgt = wayPattern.getRole();
				if (tgt == null || java.lang.String.instancehelper_equals(tgt, ""))
				{
					patt = "null";
				}
				else
				{
					patt = replace(patt, "@role@", ConstantClassGenerator.toConstantId(tgt));
				}
				pattern = replace(pattern, "@role@", patt);
				pattern = replace(pattern, "@sceneName@", ConstantClassGenerator.toConstantId(wayPattern.getSceneName()));
				// Each declaration ends with a newline, and names are joined with commas and no
				// trailing comma; three patterns give way1,way2,way3.
				declarations += pattern + "\n";
				waysArray += "way" + (i + 1);
				if (i < wayPatterns.Length - 1)
				{
					waysArray += ",";
				}
			}
			string waysPattern = properties.getValue("WAYS_DECLARATION_PATTERN");
			waysPattern = replace(waysPattern, "@waysDeclaration@", declarations);
			waysPattern = replace(waysPattern, "@wayArray@", waysArray);
			command = replace(command, "@waysDeclaration@", waysPattern);
			return command;
		}

		[LineNumberTable(new byte[]
		{
			160, 138, 104, 103, 103, 103, 135
		})]
		public TaskActionGenerator(string location, string scene, TaskAction action)
			: this()
		{


			// The task stays null here, so setTask has to be called before any generation that
			// reads the project.
			this.location = location;
			this.scene = scene;
			this.action = action;
			myTask = null;
		}

		[LineNumberTable(new byte[]
		{
			160, 156, 104, 99, 108, 108, 108, 108, 103, 107, 
			205
		})]
		public TaskActionGenerator(TaskActionGenerator generator)
			: this()
		{

            // A null source leaves the defaults. Location, scene, action and task are taken as the
            // references the getters return, while constraints are added into this instance's own
            // list.
            if (generator != null)
			{
				location = generator.getLocation();
				scene = generator.getScene();
				action = generator.getAction();
				myTask = generator.getTask();
				java.util.List cons = generator.getConstraints();
				if (cons != null && !cons.isEmpty())
				{
					constraints.addAll(cons);
				}
			}
		}

		public virtual void setLocation(string location)
		{
			this.location = location;
		}

		public virtual void setScene(string scene)
		{
			this.scene = scene;
		}

		public virtual void setAction(TaskAction action)
		{
			this.action = action;
		}

		public virtual void setTask(TaskGenerator task)
		{
			myTask = task;
		}

		[LineNumberTable(new byte[]
		{
			161, 40, 113, 113, 99, 243, 69, 117, 250, 69, 
			210, 248, 69, 103, 131, 208
		})]
		public virtual string generateCase()
		{
			// Fills the case template step by step: constant class name if present, constraints
			// (list text such as "[a, b]", or empty when there are none), the scene constant id,
			// then the action command.
			string result = properties.getResourceValue("CASE_PATTERN");
			ConstantClassGenerator constants = myTask.getProject().getConstantClass();
			if (constants != null)
			{
				result = replace(result, "@constantClassName@", constants.getClassName());
			}
			if (constraints != null && !constraints.isEmpty())
			{
				result = replace(result, "@constraints@", java.lang.Object.instancehelper_toString(constraints));
			}
			else
			{
				result = replace(result, "@constraints@", "");
			}
			result = replace(result, "@constantName@", ConstantClassGenerator.toConstantId(scene));
			string command = generateActionCommand();
			// A null command discards the whole case and returns null; an empty command still
			// produces a case with nothing in @action@.
			if (command != null)
			{
				return replace(result, "@action@", command);
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			161, 88, 203, 162, 167, 255, 29, 69, 130, 136, 
			141, 141, 103, 147, 108, 244, 69, 226, 69
		})]
		public override bool equals(object @object)
		{
			// Location, scene and constraints must match under the null-safe helper before the
			// action is compared; when this action is null the result depends only on whether the
			// other's action is null too.
			if (@object == null || !(@object is TaskActionGenerator))
			{
				return false;
			}
			TaskActionGenerator sAGenerator = (TaskActionGenerator)@object;
			if (!equals(location, sAGenerator.getLocation()) || !equals(scene, sAGenerator.getScene()) || !equals(constraints, sAGenerator.getConstraints()))
			{
				return false;
			}
			if (action == null)
			{
				if (sAGenerator.getAction() != null)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			if (action is ClassGenerator)
			{
				TaskAction sAClass = sAGenerator.getAction();
				// Class-generator actions match when the other action is an instance of this
				// action's runtime class and has the same name and package; other actions use Java
				// equals.
				if (java.lang.Object.instancehelper_getClass(action).isInstance(sAClass))
				{
					ClassGenerator slgClass = (ClassGenerator)action;
					return slgClass.equalsNameAndPackage((ClassGenerator)sAGenerator.getAction());
				}
				else
				{
					return false;
				}
			}
			return java.lang.Object.instancehelper_equals(action, sAGenerator.getAction());
		}

		[LineNumberTable(new byte[]
		{
			161, 136, 167, 110, 110, 110, 141, 108, 110, 142, 
			98, 206
		})]
		public override int hashCode()
		{
			// Starts from the base hash and folds in location, scene and constraints; a
			// class-generator action adds its class name and package, and any other action adds
			// the scene again.
			int result = base.hashCode();
			result = hashCode(result, location);
			result = hashCode(result, scene);
			result = hashCode(result, constraints);
			if (action is ClassGenerator)
			{
				ClassGenerator myClass = (ClassGenerator)action;
				result = hashCode(result, myClass.getClassName());
				result = hashCode(result, myClass.getClassPackage());
			}
			else
			{
				result = hashCode(result, scene);
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			161, 163, 112, 108, 255, 118, 71
		})]
		public override string toString()
		{
			// Class-generator actions are printed as package.name; any other action is printed
			// through its own string form.
			if (action is ClassGenerator)
			{
				ClassGenerator slgClass = (ClassGenerator)action;
				return new StringBuilder().append("TaskActionGenerator(").append(base.toString()).append(", location:").append(location)
					.append(", scene:")
					.append(scene)
					.append(", constraints:")
					.append(constraints)
					.append(", action: {")
					.append(slgClass.getClassPackage())
					.append(".")
					.append(slgClass.getClassName())
					.append(")")
					.toString();
			}
			else
			{
				return new StringBuilder().append("TaskActionGenerator(").append(base.toString()).append(", location:").append(location)
					.append(", scene:")
					.append(scene)
					.append(", constraints:")
					.append(constraints)
					.append(", action: ")
					.append(action)
					.append(")")
					.toString();
			}
		}


		/// <summary>
		/// Returns true without producing anything; the case text is built on demand by
		/// generateCase.
		/// </summary>
		protected internal override bool generate()
		{
			return true;
		}


		protected internal override bool canGenerate()
		{
			return true;
		}
	}
}
