/*
 * Provides the core of an agent-building desktop application. AgentBuilder is the hub: it builds
 * user preferences, project properties, undo and backup managers, the main frame and a wizard
 * factory, then loads the extensions listed in the preferences. Each extension is bound back to
 * the builder through setAgentBuilder, and it uses the builder for localized names.
 * AgentPopulationGenerator makes the agents for one run: it draws an agent count, and for each
 * agent it asks every property generator for a value. The results are collected into
 * AgentInstanceConfiguration maps. The two abstract bases supply shared state for log-reading
 * helpers and for named property generators.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.melbevan.abuilder.node;
using es.quatavan.welvinia.melbevan.common;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.renvilor.wizard;
using java.io;
using java.util;
using javax.swing;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.abuilder {
	/// <summary>
	/// Base for agent-type extensions. The builder reference stays null until
	/// AgentBuilder.addExtension attaches one, and until then the name and description fall back to
	/// the simple class name. Equality and hashing go by runtime class, so the builder accepts at
	/// most one extension per class.
	/// </summary>
	[IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.ABuilderExtension" })]
	public abstract class AbstractABuilderExtension : java.lang.Object, ABuilderExtension {
		// The setter is virtual, so a subclass override also runs here during construction.
		public AbstractABuilderExtension() {
			setAgentBuilder(null);
		}
		
		public abstract ABuilderAgentType buildAgentType();
		
		public abstract WizardStep getAgentTypeWizardStep(WizardStep start, ABuilderAgentType type, WizardStep end);
		
		public abstract ABuilderAgentTypeTreeNode buildABuilderAgentTypeTreeNode(ABuilderAgentType agentType);
		
		public abstract bool isValidABuilderAgentType(ABuilderAgentType agentType);
		
		public abstract XMLABuilderAgentTypeFormatter getXMLABuilderAgentTypeFormatter(ABuilderProject project);
		
		protected internal AgentBuilder agentBuilder;
		
		public virtual void setAgentBuilder(AgentBuilder agentBuilder) {
			this.agentBuilder = agentBuilder;
		}
		
		public virtual AgentBuilder getAgentBuilder() {
			return agentBuilder;
		}
		
		// Without a builder, the name is the text after the last '.' of the class name. For
		// example, "a.b.MyExt" gives lastIndexOf 3, so the substring starts at 4 and the result is
		// "MyExt". A name with no dot gives -1 + 1 = 0, which returns the whole name. With a
		// builder, the name is read from the localization bundle for this class under
		// AGENT_TYPE_ARCHITECTURE_NAME.
		public virtual string getAgentTypeArchitectureName() {
			if (agentBuilder== null) {
				string fullyQualifiedClassName = this.getClass().getName();
				return java.lang.String.instancehelper_substring(fullyQualifiedClassName, java.lang.String.instancehelper_lastIndexOf(fullyQualifiedClassName, '.') + 1);
			}
			return agentBuilder.getLocalizationFor(this.getClass()).getValue("AGENT_TYPE_ARCHITECTURE_NAME");
		}
		
		// Follows the same fallback as getAgentTypeArchitectureName, but reads the
		// AGENT_TYPE_ARCHITECTURE_DESCRIPTION key. Without a builder, the description is the
		// simple class name.
		public virtual string getAgentTypeArchitectureDescription() {
			if (agentBuilder== null) {
				string fullyQualifiedClassName = this.getClass().getName();
				return java.lang.String.instancehelper_substring(fullyQualifiedClassName, java.lang.String.instancehelper_lastIndexOf(fullyQualifiedClassName, '.') + 1);
			}
			return agentBuilder.getLocalizationFor(this.getClass()).getValue("AGENT_TYPE_ARCHITECTURE_DESCRIPTION");
		}
		
		// True for the same reference, or when the argument is an instance of this object's
		// runtime class or one of its subclasses.
		public override bool equals(object @object) {
			if (this == @object) {
				return true;
			}
			return this.getClass().isInstance(@object);
		}
		
		// Hashes only the class name, which matches equals for objects of the same class.
		public override int hashCode() {
			return java.lang.String.instancehelper_hashCode(this.getClass().getName());
		}
		
		public abstract JMenu buildAgentTypeMenu(AgentBuilder agentBuilder);
	}
}

namespace es.quatavan.welvinia.melbevan.abuilder {
	
	/// <summary>
	/// Line reader over a stream or reader that keeps a reference to the experiment launcher's
	/// logger. Subclasses reach the logger through the protected field or the getter.
	/// </summary>
	public abstract class AbstractExperimentProcessInformer : AbstractLineReader {
		protected internal ABuilderExperimentLauncherLogger logger;
		
		/// <summary>
		/// Both constructors hand the source to the base reader, then store the logger through the
		/// virtual setter.
		/// </summary>
		public AbstractExperimentProcessInformer(InputStream stream, ABuilderExperimentLauncherLogger logger) : base(stream) {
			this.setABuilderExperimentLauncherLogger(logger);
		}
		
		public AbstractExperimentProcessInformer(Reader reader, ABuilderExperimentLauncherLogger logger) : base(reader) {
			this.setABuilderExperimentLauncherLogger(logger);
		}
		
		public virtual void setABuilderExperimentLauncherLogger(ABuilderExperimentLauncherLogger logger) {
			this.logger = logger;
		}
		
		public virtual ABuilderExperimentLauncherLogger getABuilderExperimentLauncherLogger() {
			return logger;
		}
	}
}

namespace es.quatavan.welvinia.melbevan.abuilder {
	
	/// <summary>
	/// Base for named generators that produce property values. Subclasses supply the next value
	/// through next(); the name comes from DefaultNamed and may be null.
	/// </summary>
	[IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.PropertyValueGenerator" })]
	public abstract class AbstractPropertyValueGenerator : DefaultNamed, PropertyValueGenerator {
		protected internal AbstractPropertyValueGenerator(string name) : base(name) {
		}
		
		protected internal AbstractPropertyValueGenerator() : this(null) {
		}
		
		public abstract object next();
		
		// Only another PropertyValueGenerator can be equal. Past that type check, the comparison
		// is delegated to the base class equals.
		public override bool equals(object @object) {
			if (this == @object) {
				return true;
			}
			if (@object is PropertyValueGenerator) {
				PropertyValueGenerator other = (PropertyValueGenerator) @object;
				return base.equals(other);
			}
			return false;
		}
		
		// Bridges the .NET IComparable interface to the Java-style compareTo inherited from the
		// base class.
		int System.IComparable.CompareTo(object a) {
			return this.compareTo(a);
		}
	}
}

namespace es.quatavan.welvinia.melbevan.abuilder {
	
	/// <summary>
	/// Application hub that owns the managers, the main frame, the wizard factory and the extension
	/// list. The other components get the shared services through its getters.
	/// </summary>
	public class AgentBuilder : java.lang.Object {
		/// <summary>
		/// Created lazily by getCallerID and shared by every class-loading and reflection call in
		/// this class.
		/// </summary>
		private static ikvm.@internal.CallerID callerId;
		
		protected internal ABuilderUserPreferences preferences;
		
		protected internal ABuilderProperties properties;
		
		protected internal ABuilderUndoManager undoManager;
		
		protected internal ABuilderBackupManager backupManager;
		
		[IKVM.Attributes.Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/ABuilderExtension;>;")]
		protected internal List extensions;
		
		protected internal ABuilderFrame view;
		
		protected internal es.quatavan.welvinia.melbevan.abuilder.wizard.ABuilderWizardFactory wizardFactory;
		
		public virtual ABuilderProperties getProperties() {
			return properties;
		}
		
		public virtual ABuilderUserPreferences getUserPreferences() {
			return preferences;
		}
		
		/// <summary>
		/// Preferences are created first because loadExtensionsFromPreferences reads them. The view
		/// and the extension list also exist before extensions load, because addExtension notifies
		/// the view. The frame is packed and updated from the preferences before it is shown or
		/// left hidden.
		/// </summary>
		public AgentBuilder(bool isVisible, bool exitJVM) {
			this.preferences = new ABuilderUserPreferences();
			this.properties = new ABuilderProperties(this);
			this.undoManager = new ABuilderUndoManager(this);
			this.backupManager = new ABuilderBackupManager(this);
			this.view = new ABuilderFrame(this, exitJVM);
			this.wizardFactory = new es.quatavan.welvinia.melbevan.abuilder.wizard.ABuilderWizardFactory(this);
			// Wrapped in a synchronized list, so single calls such as add or get are synchronized.
			// The index loops in this class still read size() first and then get() as separate
			// calls.
			this.extensions = Collections.synchronizedList(new ArrayList());
			this.loadExtensionsFromPreferences();
			view.pack();
			view.updateWithUserPreferences();
			view.setVisible(isVisible);
		}
		
		/// <summary>
		/// A preference entry may be an extension instance, a Class, or a class name string. A
		/// string is loaded with this class's loader, and a Class assignable to ABuilderExtension
		/// is instantiated with its no-argument constructor. Any exception while loading or
		/// creating an entry is logged, and the entry is then reported as invalid. Entries are
		/// processed in list order, and a failing entry does not stop the loop.
		/// </summary>
		protected internal virtual void loadExtensionsFromPreferences() {
			List extensionClassNames = preferences.getList("aBuilder.extension.classes");
			int count = extensionClassNames.size();
			int index = 0;
			while (true) {
				if (index >= count) {
					break;
				}
				object entry = extensionClassNames.get(index);
				ABuilderExtension extension = null;
				if (entry is ABuilderExtension) {
					extension = (ABuilderExtension) entry;
				} else {
					try {
						Class clazz = null;
						if (entry is Class) {
							clazz = (Class) entry;
						} else if (entry is string) {
							clazz = this.getClass().getClassLoader(getCallerID()).loadClass((string) entry);
						}
						if (ikvm.@internal.ClassLiteral<ABuilderExtension>.Value.isAssignableFrom(clazz)) {
							extension = (ABuilderExtension) clazz.newInstance(getCallerID());
						}
					} catch (System.Exception err) {
						Logger.getLogger(this.getClass()).error("Could not create the instance of the extension '" + entry + "'.", err);
					}
				}
				// An entry that produced no extension and an entry that addExtension refused are
				// logged with different messages. A refusal comes, for example, from a second
				// entry of a class already added.
				if (extension == null) {
					Logger.getLogger(this.getClass()).error("The '" + entry + "' is not a valid agent builder extension.");
				} else if (!this.addExtension(extension)) {
					Logger.getLogger(this.getClass()).error("Could not add the extension '" + entry + "'.");
				}
				index++;
			}
		}
		
		/// <summary>
		/// Default start-up: a visible window that may exit the JVM.
		/// </summary>
		public AgentBuilder() : this(true, true) {
		}
		
		/// <summary>
		/// Rejects null and any extension equal to one already held; for AbstractABuilderExtension,
		/// that means one of the same class. Accepted extensions are bound to this builder before
		/// the view is told, so the view sees a usable builder reference.
		/// </summary>
		public virtual bool addExtension(ABuilderExtension extension) {
			if (extension == null || extensions.contains(extension)) {
				return false;
			}
			extension.setAgentBuilder(this);
			extensions.add(extension);
			if (view!= null) {
				view.extensionAdded(extension);
			}
			return true;
		}
		
		/// <summary>
		/// Log4j is configured only when the root logger has no appenders. In that case,
		/// log4j.properties is read from the class path, with a fallback to basic console
		/// configuration and a warning. A first argument is opened as a project file, and any
		/// further arguments are ignored.
		/// </summary>
		public static void main(string[] args) {
			if (!Logger.getRootLogger().getAllAppenders().hasMoreElements()) {
				try {
					ClassLoader loader = ikvm.@internal.ClassLiteral<AgentBuilder>.Value.getClassLoader(getCallerID());
					PropertyConfigurator.configure(loader.getResource("log4j.properties"));
				} catch (System.Exception e) {
					BasicConfigurator.configure();
					Logger.getLogger(ikvm.@internal.ClassLiteral<AgentBuilder>.Value).warn("Can not load the log4j configuration.", e);
				}
			}
			AgentBuilder agentBuilder = new AgentBuilder();
			if (args != null && args.Length > 0) {
				es.quatavan.welvinia.melbevan.abuilder.action.OpenABuilderProjectAction openProjectAction = (es.quatavan.welvinia.melbevan.abuilder.action.OpenABuilderProjectAction) agentBuilder.getABuilderAction(ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.OpenABuilderProjectAction>.Value);
				openProjectAction.openProject(new File(args[0]));
			}
		}
		
		public virtual ABuilderBackupManager getBackupManager() {
			return backupManager;
		}
		
		public virtual ABuilderFrame getView() {
			return view;
		}
		
		/// <summary>
		/// An index out of range returns null instead of throwing.
		/// </summary>
		public virtual ABuilderExtension getExtension(int index) {
			try {
				return (ABuilderExtension) extensions.get(index);
			} catch (IndexOutOfBoundsException) {
			}
			return null;
		}
		
		/// <summary>
		/// Returns the first extension, in the order extensions were added, that accepts the agent
		/// type, or null if no extension accepts it.
		/// </summary>
		public virtual ABuilderExtension getExtensionOf(ABuilderAgentType agent) {
			int count = extensions.size();
			int index = 0;
			while (true) {
				if (index >= count) {
					break;
				}
				ABuilderExtension extension = (ABuilderExtension) extensions.get(index);
				if (extension.isValidABuilderAgentType(agent)) {
					return extension;
				}
				index++;
			}
			return null;
		}
		
		public virtual int getExtensionsCount() {
			return extensions.size();
		}
		
		public virtual es.quatavan.welvinia.melbevan.abuilder.wizard.ABuilderWizardFactory getWizardFactory() {
			return wizardFactory;
		}
		
		public virtual ABuilderProject getCurrentProject() {
			return properties.getProject();
		}
		
		public virtual bool stopEditing() {
			return view.stopEditing();
		}
		
		/// <summary>
		/// Returns the int result of the wizard factory's dialog for the given starting step.
		/// </summary>
		public virtual int showWizardDialog(es.quatavan.welvinia.renvilor.wizard.WizardStep step) {
			return wizardFactory.showWizardWith(step);
		}
		
		/// <summary>
		/// Actions come from the user preferences, keyed by action class.
		/// </summary>
		[IKVM.Attributes.Signature("(Ljava/lang/Class<+Les/quatavan/welvinia/melbevan/abuilder/action/AbstractABuilderAction;>;)Les/quatavan/welvinia/melbevan/abuilder/action/AbstractABuilderAction;")]
		public virtual es.quatavan.welvinia.melbevan.abuilder.action.AbstractABuilderAction getABuilderAction(Class clazz) {
			return preferences.getABuilderAction(clazz);
		}
		
		public virtual ABuilderUndoManager getUndoManager() {
			return undoManager;
		}
		
		[IKVM.Attributes.Signature("(Ljava/lang/Class<*>;)Les/quatavan/welvinia/renvilor/properties/DoubleResourceBundle;")]
		public virtual es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle getLocalizationFor(Class clazz) {
			return preferences.getLocalizationFor(clazz);
		}
		
		/// <summary>
		/// Lazy initialization without locking.
		/// </summary>
		private static ikvm.@internal.CallerID getCallerID() {
			if (callerId == null) {
				callerId = new AgentBuilderCallerID();
			}
			return callerId;
		}
		
		private sealed class AgentBuilderCallerID : ikvm.@internal.CallerID {
			internal AgentBuilderCallerID() {
			}
		}
	}
}

namespace es.quatavan.welvinia.melbevan.abuilder {
	
	/// <summary>
	/// String-keyed map describing one agent to launch. It holds the agent's name, its monitoring
	/// flag and the generated property values.
	/// </summary>
	[System.Serializable]
	public class AgentInstanceConfiguration : es.quatavan.welvinia.renvilor.StringMapWrapper {
		
		public const string AGENT_NAME = "AgentName";
		
		public const string DEFAULT_AGENT_NAME = "Agent";
		
		public const string MONITORING = "Monitoring";
		
		public AgentInstanceConfiguration() {
		}
		
		/// <summary>
		/// A null name leaves the key unset, so getAgentName then returns "Agent".
		/// </summary>
		public AgentInstanceConfiguration(string name) {
			if (name != null) {
				this.put("AgentName", name);
			}
		}
		
		public virtual string getAgentName() {
			return this.getString("AgentName", "Agent");
		}
		
		public virtual bool hasToMonitoring() {
			return this.getBoolean("Monitoring");
		}

		protected AgentInstanceConfiguration(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
		}
		
		private const long serialVersionUID = 1L;
	}
}

namespace es.quatavan.welvinia.melbevan.abuilder {
	
	/// <summary>
	/// Produces one population per call. The population is a list of AgentInstanceConfiguration,
	/// one per agent, built from the agent type, a numeric generator for the agent count, and an
	/// ordered list of property generators.
	/// </summary>
	[IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.ValueGenerator" })]
	public class AgentPopulationGenerator : java.lang.Object, ValueGenerator {
		protected internal ABuilderAgentType agentType;
		
		protected internal NumericValueGenerator agentNumber;
		
		[IKVM.Attributes.Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/PropertyValueGenerator;>;")]
		protected internal List propertyValues;
		
		public virtual ABuilderAgentType getAgentType() {
			return agentType;
		}
		
		public AgentPopulationGenerator(ABuilderAgentType agentType) {
			propertyValues = new ArrayList();
			setAgentType(agentType);
		}
		
		[IKVM.Attributes.Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/AgentInstanceConfiguration;>;")]
		public virtual List nextAgentPopulation() {
			ArrayList population = new ArrayList();
			string agentName = null;
			if (agentType != null) {
				agentName = agentType.getName();
			}
			if (agentName == null) {
				agentName = "Agent";
			}
			// A generator whose agent number is not chosen yet (as the experiment wizard makes
			// them) launches no agents. A zero or negative count also yields an empty list.
			int agentCount = this.agentNumber == null ? 0 : this.agentNumber.nextInt();
			// For every agent, the generators are asked in list order, once each, and each value
			// is stored under that generator's name. A generator with a duplicate name overwrites
			// the earlier value.
			int propertyCount = propertyValues.size();
			int i = 0;
			while (i < agentCount) {
				AgentInstanceConfiguration instance = new AgentInstanceConfiguration(agentName + i);
				int j = 0;
				while (j < propertyCount) {
					PropertyValueGenerator generator = (PropertyValueGenerator) propertyValues.get(j);
					instance.put(generator.getName(), generator.next());
					j++;
				}
				population.add(instance);
				i++;
			}
			return population;
		}
		
		public virtual void setAgentType(ABuilderAgentType agentType) {
			this.agentType = agentType;
		}
		
		// True for the same type reference, or for two types whose names match, counting two null
		// names as a match. Two null types also count as equal.
		public virtual bool equalsAgentType(AgentPopulationGenerator generator) {
			if (generator == null) {
				return false;
			}
			if (this.agentType == null) {
				return generator.getAgentType() == null;
			}
			ABuilderAgentType agentType = generator.getAgentType();
			if (this.agentType == agentType) {
				return true;
			}
			if (agentType == null) {
				return false;
			}
			string name = this.agentType.getName();
			if (name == null) {
				return agentType.getName() == null;
			}
			return name.Equals(agentType.getName());
		}
		
		public virtual NumericValueGenerator getAgentNumber() {
			return agentNumber;
		}
		
		// Two null counters match; otherwise the result is the agent-number generator's own
		// equals.
		public virtual bool equalsAgentNumber(AgentPopulationGenerator generator) {
			if (generator == null) {
				return false;
			}
			if (agentNumber == null) {
				return generator.getAgentNumber() == null;
			}
			return java.lang.Object.instancehelper_equals(this.agentNumber, generator.getAgentNumber());
		}
		
		// Equal sizes are required, and then every generator of this list must occur in the other
		// list. The order of the lists does not matter.
		public virtual bool equalsPropertyValues(AgentPopulationGenerator generator) {
			if (generator == null) {
				return false;
			}
			if (propertyValues == null) {
				return generator.getPropertyValues() == null;
			}
			List values = generator.getPropertyValues();
			if (values == null || propertyValues.size() != values.size()) {
				return false;
			}
			ArrayList remaining = new ArrayList(propertyValues);
			remaining.removeAll(values);
			return remaining.isEmpty();
		}
		
		[IKVM.Attributes.Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/PropertyValueGenerator;>;")]
		public virtual List getPropertyValues() {
			return propertyValues;
		}
		
		public AgentPopulationGenerator() : this(null) {
		}
		
		public virtual void setAgentNumber(NumericValueGenerator agentNumber) {
			this.agentNumber = agentNumber;
		}
		
		// Null is rejected with false. Duplicates are accepted and appended.
		public virtual bool addPropertyValue(PropertyValueGenerator generator) {
			if (generator == null) {
				return false;
			}
			return propertyValues.add(generator);
		}
		
		// Fulfils ValueGenerator, so each call draws a fresh agent count and fresh property
		// values.
		public virtual object next() {
			return this.nextAgentPopulation();
		}
		
		public override bool equals(object @object) {
			if (this == @object) {
				return true;
			}
			if (@object is AgentPopulationGenerator) {
				AgentPopulationGenerator other = (AgentPopulationGenerator) @object;
				return this.equalsAgentType(other) && this.equalsAgentNumber(other) && this.equalsPropertyValues(other);
			}
			return false;
		}
		
		// Uses the same parts as equals. The property list is sorted first, so the hash ignores
		// order just as equalsPropertyValues does. With every part null the result is 1 × 31 × 31
		// × 31 = 29791; otherwise each part's hash is added before the next multiplication by 31.
		public override int hashCode() {
			int result = 1;
			result *= 31;
			if (agentType != null) {
				string name = agentType.getName();
				if (name != null) {
					result += java.lang.String.instancehelper_hashCode(name);
				}
			}
			result *= 31;
			if (agentNumber != null) {
				result += java.lang.Object.instancehelper_hashCode(agentNumber);
			}
			result *= 31;
			if (propertyValues != null) {
				List sortedValues = new ArrayList(propertyValues);
				Collections.sort(sortedValues);
				result += java.lang.Object.instancehelper_hashCode(sortedValues);
			}
			return result;
		}
	}
}
