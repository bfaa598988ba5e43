/*
 * Holds TaskActionGenerator entries and custom properties, and writes a task's source from them in
 * generateClassBody. That method reads the TASK_PATTERN template and builds the import block, then
 * the entered-scene and exited-scene cases, then the property code, and replaces each placeholder
 * in turn. The project's constant class is required: canGenerate reports NO_CONSTANT when a
 * project has none, and generateImports imports it. A null or false result at any step stops
 * generation with false.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// Builds the source of a task (a DefaultTask subclass) by filling the TASK_PATTERN template:
	/// each task action becomes one case, run when the agent enters or exits its scene.
	/// </summary>
	public class TaskGenerator : ClassGenerator, Propertyable
	{
		/// <summary>
		/// Placeholders in TASK_PATTERN that receive the cases of each location.
		/// </summary>
		public const string ENTERED_SCENE_CASES = "@EnteredSceneCases@";

		public const string EXITED_SCENE_CASES = "@ExitedSceneCases@";

		protected internal List taskActions;

		protected internal List customProperties;

		public TaskGenerator()
		{
			// The action list is synchronized, while getProperty locks the property list itself
			// during its scan.
			this.taskActions = Collections.synchronizedList(new ArrayList(0));
			this.customProperties = new ArrayList(0);
			this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		public TaskGenerator(ProjectGenerator project, string className, string classPackage) : base(project, className, classPackage)
		{
			this.taskActions = Collections.synchronizedList(new ArrayList(0));
			this.customProperties = new ArrayList(0);
			this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		/// <summary>
		/// Copies the main attributes; the task actions and properties lists are shared with the
		/// source, as the other generators' copy constructors do.
		/// </summary>
		public TaskGenerator(TaskGenerator generator) : base(generator)
		{
			// A null source gets fresh empty lists. Otherwise both lists are the source's own
			// objects, so an action added through either generator appears in both.
			this.taskActions = generator != null ? generator.getTaskActions() : Collections.synchronizedList(new ArrayList(0));
			this.customProperties = generator != null ? generator.getCustomProperties() : new ArrayList(0);
			this.properties.setGrandParent(new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		/// <summary>
		/// The task actions (TaskActionGenerator), in the order they are checked.
		/// </summary>
		public virtual List getTaskActions()
		{
			return taskActions;
		}

		public virtual void setTaskActions(List taskActions)
		{
			this.taskActions = taskActions;
		}

		/// <summary>
		/// Appends a task action and makes this task its owner.
		/// </summary>
		public virtual bool addTaskActionGenerator(TaskActionGenerator generator)
		{
			// A null generator is refused with false. The task is set as the owner before the
			// action is appended, and the result of add is returned.
			if (generator == null)
			{
				return false;
			}
			generator.setTask(this);
			return taskActions.add(generator);
		}

		public virtual List getCustomProperties()
		{
			return customProperties;
		}

		public virtual void setCustomProperties(List customProperties)
		{
			this.customProperties = customProperties;
		}

		public virtual List getProperties()
		{
			return customProperties;
		}

		/// <summary>
		/// A linear scan that returns the first property with an equal name. A null name matches a
		/// property whose name is also null.
		/// </summary>
		public virtual Property getProperty(string name)
		{
			lock (customProperties)
			{
				int count = customProperties.size();
				for (int i = 0; i < count; i++)
				{
					Property property = (Property)customProperties.get(i);
					string propertyName = property.getName();
					if (name == (object)propertyName || (name != null && name.Equals(propertyName)))
					{
						return property;
					}
				}
			}
			return null;
		}

		public override bool equals(object @object)
		{
			// Needs the inherited equality plus equal action and property lists, compared through
			// the inherited helpers.
			if (!base.equals(@object) || !(@object is TaskGenerator))
			{
				return false;
			}
			TaskGenerator other = (TaskGenerator)@object;
			return this.equals(taskActions, other.getTaskActions()) && this.equals(customProperties, other.getCustomProperties());
		}

		public override int hashCode()
		{
			int hash = base.hashCode();
			hash = this.hashCode(hash, taskActions);
			hash = this.hashCode(hash, customProperties);
			return hash;
		}

		public override string toString()
		{
			// Empty rather than null when no class name is set.
			return className == null ? "" : className;
		}

		protected internal virtual string generateImports()
		{
			PropertyGenerator propertyGenerator = new PropertyGenerator(this.customProperties);
			// The TreeSet keeps the imports sorted and free of duplicates, and each is written on
			// its own line.
			TreeSet imports = new TreeSet();
			// Fails at once if the constant class or the property types cannot be imported.
			if (!this.generateImport(this.myProject.getConstantClass(), imports) || !propertyGenerator.generatePropertiesImport(imports))
			{
				return null;
			}
			int count = taskActions.size();
			for (int i = 0; i < count; i++)
			{
				TaskAction action = ((TaskActionGenerator)taskActions.get(i)).getAction();
				ClassGenerator launched = null;
				// Only these three action kinds name another generator (a task, a scene or a
				// transition) that must be imported; other kinds add nothing.
				if (action is LaunchTaskAction)
				{
					launched = ((LaunchTaskAction)action).getGenerator();
				}
				else if (action is LaunchScenePerfAction)
				{
					launched = ((LaunchScenePerfAction)action).getGenerator();
				}
				else if (action is GoTransitionAction)
				{
					launched = ((GoTransitionAction)action).getTransitionGenerator();
				}
				if (launched != null && !this.generateImport(launched, imports))
				{
					return null;
				}
			}
			StringBuffer buffer = new StringBuffer();
			object[] array = imports.toArray();
			for (int i = 0; i < array.Length; i++)
			{
				buffer.append((string)array[i]);
				buffer.append("\n");
			}
			return buffer.toString();
		}

		/// <summary>
		/// The cases of the actions at one location (entered or exited scene); false when an
		/// action cannot be written.
		/// </summary>
		protected internal virtual bool generateCases(string location, StringBuffer buffer)
		{
			int count = taskActions.size();
			for (int i = 0; i < count; i++)
			{
				TaskActionGenerator generator = (TaskActionGenerator)taskActions.get(i);
				// Actions at the other location are skipped here and written in the other call.
				if (!location.Equals(generator.getLocation()))
				{
					continue;
				}
				// The owner is set again because actions can reach the list without
				// addTaskActionGenerator, through setTaskActions or a list shared by a copy.
				generator.setTask(this);
				string code = generator.generateCase();
				if (code == null)
				{
					// Stops at the first action that yields no code. Cases already appended stay
					// in the buffer, but the caller discards it on false.
					this.error("NO_ACTION_CODE", generator.toString());
					return false;
				}
				buffer.append(code);
			}
			return true;
		}

		protected internal override bool generateClassBody(StringBuffer buffer)
		{
			string pattern = this.properties.getResourceValue("TASK_PATTERN");
			// Imports and both case blocks are built before any replacement, so a failure leaves
			// the output buffer untouched.
			string imports = this.generateImports();
			if (imports == null)
			{
				return false;
			}
			StringBuffer entered = new StringBuffer();
			StringBuffer exited = new StringBuffer();
			if (!this.generateCases(es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.TaskActionGeneratorXML.ENTERED_SCENE, entered) || !this.generateCases(es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.TaskActionGeneratorXML.EXITED_SCENE, exited))
			{
				return false;
			}
			pattern = replace(pattern, IMPORTS, imports);
			pattern = replace(pattern, CLASS_NAME, this.className);
			ConstantClassGenerator constantClass = this.myProject.getConstantClass();
			// Falls back to the task's own class name when the project has no constant class.
			pattern = replace(pattern, CONSTANT_CLASS_NAME, constantClass != null ? constantClass.getClassName() : this.className);
			pattern = replace(pattern, ENTERED_SCENE_CASES, entered.toString());
			pattern = replace(pattern, EXITED_SCENE_CASES, exited.toString());
			// A new generator over the same property list supplies the declarations,
			// initializations and accessors.
			PropertyGenerator propertyGenerator = new PropertyGenerator(this.customProperties);
			pattern = replace(pattern, "@declarations@", propertyGenerator.generatePropertyDeclarations());
			pattern = replace(pattern, "@initializations@", propertyGenerator.generatePropertyInitializations());
			pattern = replace(pattern, "@SetsAndGets@", propertyGenerator.generatePropertySetsAndGets());
			buffer.append(pattern);
			return true;
		}

		protected internal override bool canGenerate()
		{
			bool result = base.canGenerate();
			// Checked only when a project is attached. The base result is kept, so earlier errors
			// still count.
			if (this.myProject != null && this.myProject.getConstantClass() == null)
			{
				this.error("NO_CONSTANT");
				result = false;
			}
			return result;
		}
	}
}
