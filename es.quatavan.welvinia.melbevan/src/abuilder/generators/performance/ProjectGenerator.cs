/*
 * Generates a complete project tree for an electronic institution: build scripts, configuration
 * files, documents and source code, all written into the folders given by a
 * ProjectDirectoryStructure. Text templates are read through the inherited properties and have
 * their @-tokens replaced, and every file write reports through error, warning or inform. The
 * generate entry point runs three phases in order: the build system, then the documents, then the
 * source code. Each phase keeps going after a step fails and only reports overall success. The
 * institution model is loaded lazily from eInstitutionPath and cached until that path is set
 * again.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.io;
using java.lang;
using java.net;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// Holds the project settings and the child generators for agents, scenes, transitions and
	/// tasks. canGenerate checks that the settings are complete before generate runs.
	/// </summary>
	public class ProjectGenerator : DefaultGenerator
	{
		/// <summary>
		/// Token in resource templates that is replaced by the project name. It is used as a
		/// replaceAll pattern, and '@' has no special meaning in a regex.
		/// </summary>
		public const string PROJECT_NAME = "@ProjectName@";

		/// <summary>
		/// Token in the main configuration template that is replaced by the joined agent
		/// configuration snippets built in generateConfiguration.
		/// </summary>
		public const string AGENTS = "@Agents@";

		/// <summary>
		/// Token in both configuration templates that is replaced by the absolute path of
		/// doc/&lt;name&gt;.xml, the file that copyEInstitution writes.
		/// </summary>
		public const string SPECIFICATION = "@specification@";

		/// <summary>
		/// Project name. It is used in template substitution and as the base of the copied
		/// specification file name. canGenerate requires it.
		/// </summary>
		protected internal string name;

		/// <summary>
		/// Source location of the institution specification. Changing it through
		/// setEInstitutionPath drops the cached model.
		/// </summary>
		protected internal string eInstitutionPath;

		/// <summary>
		/// Target folder layout. Every generate method fails with NO_DIRECTORIES when it is null.
		/// </summary>
		protected internal ProjectDirectoryStructure directories;

		/// <summary>
		/// Optional file whose text is used as the license header in templates. Without it a
		/// default header from the properties is used.
		/// </summary>
		protected internal string licenseHeaderPath;

		protected internal string licensePath;

		/// <summary>
		/// When set, source generation also creates one DataTypeGenerator per ontology data type,
		/// and this value is passed to each of them.
		/// </summary>
		protected internal string ontologyObjects;

		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/EIAgentGenerator;>;")]
		protected internal List agents;

		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/SceneGenerator;>;")]
		protected internal List scenes;

		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/TransitionGenerator;>;")]
		protected internal List transitions;

		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/TaskGenerator;>;")]
		protected internal List tasks;

		/// <summary>
		/// Cached model loaded from eInstitutionPath by getEInstitution. It is reset to null
		/// whenever the path changes.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution eInstitution;

		/// <summary>
		/// Generator for the shared constants class. It is required once any of the four generator
		/// lists is non-empty.
		/// </summary>
		protected internal ConstantClassGenerator constantClass;

		[LineNumberTable(new byte[]
		{
			121,
			104,
			103,
			103,
			103,
			103,
			103,
			103,
			145,
			145,
			145,
			113,
			103,
			135
		})]
		public ProjectGenerator()
		{
			// Fields start empty; each setting is supplied later through the setters or the name
			// constructor.
			name = null;
			eInstitutionPath = null;
			directories = null;
			licenseHeaderPath = null;
			licensePath = null;
			ontologyObjects = null;
			// Each list is wrapped as a synchronized list with initial capacity zero. The setters
			// can later replace these lists with lists the caller supplies.
			agents = Collections.synchronizedList(new ArrayList(0));
			scenes = Collections.synchronizedList(new ArrayList(0));
			transitions = Collections.synchronizedList(new ArrayList(0));
			tasks = Collections.synchronizedList(new ArrayList(0));
			eInstitution = null;
			constantClass = null;
		}

		[LineNumberTable(new byte[] {161, 85, 144, 204})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getEInstitution()
		{
			// Loads only on first use with a known path. If loading returns null, the next call
			// tries again.
			if (eInstitution == null && eInstitutionPath != null)
			{
				eInstitution = loadEInstitution();
			}

			return eInstitution;
		}

		public virtual void setEInstitutionPath(string eInstitutionPath)
		{
			this.eInstitutionPath = eInstitutionPath;
			// Drops the cached model so the next getEInstitution call reloads it from the new
			// path.
			eInstitution = null;
		}

		[LineNumberTable(new byte[]
		{
			161,
			139,
			139,
			162,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// Compares all ten settings. constantClass and the cached model are not part of
			// equality.
			if (@object == null || !(@object is ProjectGenerator))
			{
				return false;
			}

			var projectGenerator = (ProjectGenerator) @object;
			// The four generator lists are typed List, so they use the List overload of equals,
			// which ignores order. The other fields use the object overload.
			return
				((!equals(name, projectGenerator.getName()) || !equals(directories,
					  projectGenerator.getDirectories()) || !equals(eInstitutionPath,
					  projectGenerator.getEInstitutionPath()) || !equals(licenseHeaderPath,
					  projectGenerator.getLicenseHeaderPath()) || !equals(licensePath,
					  projectGenerator.getLicensePath()) || !
					equals(ontologyObjects, projectGenerator.getOntologyObjects()) || !
					equals(agents, projectGenerator.getAgents()) || !
					equals(scenes, projectGenerator.getScenes()) || !
					equals(transitions, projectGenerator.getTransitions()) || !
					equals(tasks, projectGenerator.getTasks()) ?
					 0 :
					 1) != 0);
		}

		[LineNumberTable(new byte[]
		{
			161,
			171,
			162,
			110,
			110,
			110,
			110,
			110,
			110,
			110,
			110,
			110,
			174
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Starts at 1, and for each field adds its hash when it is non-null and then
			// multiplies by 31. For a null name the first step gives 1*31 = 31.
			var i = 1;
			i = hashCode(i, name);
			i = hashCode(i, directories);
			i = hashCode(i, eInstitutionPath);
			i = hashCode(i, licenseHeaderPath);
			i = hashCode(i, licensePath);
			i = hashCode(i, ontologyObjects);
			// Lists use their own hashCode here, which depends on element order.
			i = hashCode(i, agents);
			i = hashCode(i, scenes);
			i = hashCode(i, transitions);
			i = hashCode(i, tasks);
			return i;
		}

		[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/EIAgentGenerator;>;")]
		public virtual List getAgents()
		{
			return agents;
		}

		[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/SceneGenerator;>;")]
		public virtual List getScenes()
		{
			return scenes;
		}

		[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/TaskGenerator;>;")]
		public virtual List getTasks()
		{
			return tasks;
		}

		public virtual ProjectDirectoryStructure getDirectories()
		{
			return directories;
		}

		public virtual string getLicenseHeaderPath()
		{
			return licenseHeaderPath;
		}

		public virtual string getLicensePath()
		{
			return licensePath;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual ConstantClassGenerator getConstantClass()
		{
			return constantClass;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		[LineNumberTable(new byte[] {161, 71, 103, 104, 172})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setConstantClass(ConstantClassGenerator generator)
		{
			// Stores the generator and, when it is not null, links it back to this project so it
			// can read the project's settings.
			constantClass = generator;
			if (constantClass != null)
			{
				constantClass.setProject(this);
			}
		}

		public virtual void setOntologyObjects(string ontologyObjects)
		{
			this.ontologyObjects = ontologyObjects;
		}

		public virtual void setDirectories(ProjectDirectoryStructure directories)
		{
			this.directories = directories;
		}

		public virtual void setLicensePath(string licensePath)
		{
			this.licensePath = licensePath;
		}

		public virtual void setLicenseHeaderPath(string licenseHeaderPath)
		{
			this.licenseHeaderPath = licenseHeaderPath;
		}

		[LineNumberTable(new byte[]
		{
			162,
			131,
			98,
			136,
			107,
			162,
			136,
			107,
			162,
			136,
			107,
			132,
			109,
			107,
			162,
			191,
			29,
			107,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override bool canGenerate()
		{
			// Runs every check instead of stopping at the first problem, so all missing settings
			// are reported in one pass; i drops to 0 on any failure.
			var i = 1;
			if (name == null)
			{
				error("NO_NAME");
				i = 0;
			}

			if (eInstitutionPath == null)
			{
				error("NO_EINSTITUTION");
				i = 0;
			}

			if (directories == null)
			{
				error("NO_DIRECTORIES");
				i = 0;
			}
			else if (!directories.mkdirs())
			{
				error("NO_MAKE_DIRECTORIES");
				i = 0;
			}

			// The constants class is needed only when there is code to generate, meaning at least
			// one of the four lists is non-empty.
			if (!agents.isEmpty() || !scenes.isEmpty() || !tasks.isEmpty() || !transitions.isEmpty())
			{
				if (constantClass == null)
				{
					error("NO_CONSTANT_CLASS");
					i = 0;
				}
			}

			return i != 0;
		}

		[LineNumberTable(new byte[] {161, 107, 136, 107, 162, 109, 131, 194})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual File getPackageDirectory(string packageId)
		{
			// Returns an existing package folder when the layout already knows one. Otherwise it
			// creates the folder together with its description file through createPackage.
			if (directories == null)
			{
				error("NO_DIRECTORIES");
				return null;
			}

			var file = directories.getPackagePath(packageId);
			if (file != null)
			{
				return file;
			}

			return createPackage(packageId);
		}

		[LineNumberTable(new byte[] {161, 214, 136, 194, 134})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution loadEInstitution()
		{
			// Parses the specification with the Islander XML formatter and returns whatever that
			// formatter gives back.
			if (eInstitutionPath == null)
			{
				return null;
			}

			var xMLIslanderEInstitutionFormatter =
				new es.quatavan.welvinia.melbevan.islander.formatters.XMLIslanderEInstitutionFormatter();
			return xMLIslanderEInstitutionFormatter.load(eInstitutionPath);
		}

		[LineNumberTable(new byte[]
		{
			162,
			92,
			109,
			134,
			113,
			146,
			156,
			109,
			131,
			127,
			16,
			194,
			226,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual File createPackage(string packageId)
		{
			// directories is not checked here; getPackageDirectory checks it before calling this
			// method.
			var file = directories.createPackageDirectory(packageId);
			if (file != null)
			{
				var text = properties.getResourceValue("PACKAGE_PATTERN");
				// quoteReplacement keeps '$' and '\' in the header literal inside replaceAll.
				text = java.lang.String.instancehelper_replaceAll(text, "@License@", java.util.regex.Matcher.quoteReplacement(getLicenseHeader()));
				var file2 = new File(file, properties.getValue("PACKAGE_FILE"));
				var failure = Files.write(file2, new StringBuffer(text));
				// Files.write returns an error text, or null on success. On failure the method
				// warns and returns null even though the folder was already created.
				if (failure != null)
				{
					warning("NO_DESCRIPTION", new StringBuilder().append(" ").append(packageId).append(".").toString());
					return null;
				}

				return file;
			}

			return null;
		}

		[LineNumberTable(new byte[] {161, 241, 178, 194})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool equals(object myProperty, object otherProperty)
		{
			// Two nulls are equal, a null and a non-null value are not, and otherwise the result
			// is myProperty.equals(otherProperty).
			if ((myProperty != null && !java.lang.Object.instancehelper_equals(myProperty, otherProperty)) || (myProperty == null && otherProperty != null))
			{
				return false;
			}

			return true;
		}

		public virtual string getEInstitutionPath()
		{
			return eInstitutionPath;
		}

		public virtual string getOntologyObjects()
		{
			return ontologyObjects;
		}

		[LineNumberTable(new byte[]
		{
			162,
			11,
			131,
			136,
			131,
			130,
			142,
			194,
			103,
			104
		})]
		[Signature("(Ljava/util/List<*>;Ljava/util/List<*>;)Z")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool equals(List myProperty, List otherProperty)
		{
			// Null matches only null. For two lists, the sizes must be equal and every element of
			// the other list must appear in this one. Order is ignored, so [a, b] and [b, a] are
			// equal.
			if (myProperty == null)
			{
				return otherProperty == null;
			}

			if (otherProperty == null)
			{
				return false;
			}

			if (myProperty.size() != otherProperty.size())
			{
				return false;
			}

			// Works on a copy so that removeAll leaves the other list unchanged.
			var arrayList = new ArrayList(otherProperty);
			arrayList.removeAll(myProperty);
			return arrayList.isEmpty();
		}

		[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/TransitionGenerator;>;")]
		public virtual List getTransitions()
		{
			return transitions;
		}

		[LineNumberTable(new byte[] {162, 45, 99, 138})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual int hashCode(int partial, object myProperty)
		{
			// A null field adds nothing but still goes through the multiply by 31, so its position
			// still affects the result.
			if (myProperty != null)
			{
				partial += java.lang.Object.instancehelper_hashCode(myProperty);
			}

			return partial * 31;
		}

		[LineNumberTable(new byte[]
		{
			162,
			60,
			104,
			107,
			179,
			102,
			108,
			104,
			131,
			108,
			211
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual string getLicenseHeader()
		{
			// Falls back to DEFAULT_LICENSE_HEADER when no header file is set or the file cannot
			// be read. Files.read returns an error text, or null on success.
			if (licenseHeaderPath == null)
			{
				warning("NO_HEADER");
				return properties.getValue("DEFAULT_LICENSE_HEADER");
			}

			var stringBuffer = new StringBuffer();
			var fileURL = Files.getFileURL(licenseHeaderPath);
			var text = Files.read(fileURL, stringBuffer);
			if (text != null)
			{
				warning("NO_READ_HEADER", text);
				return properties.getValue("DEFAULT_LICENSE_HEADER");
			}

			// The header file is read again on every call, and writeContent and
			// generateConfiguration call this for each template.
			return stringBuffer.toString();
		}

		[LineNumberTable(new byte[]
		{
			162,
			201,
			136,
			107,
			194,
			188,
			255,
			6,
			70,
			255,
			6,
			69,
			144,
			223,
			6,
			223,
			6,
			99,
			139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool generateBuildSystem()
		{
			// Fails without writing anything when the folder layout is missing.
			if (directories == null)
			{
				error("NO_DIRECTORIES");
				return false;
			}

			// Each file is written even if an earlier one failed; ok stays 1 only while every
			// step succeeds.
			var ok = writeContent(directories.getBin(), "BUILD_SH_NAME", "BUILD_SH") ? 1 : 0;
			ok = (!writeContent(directories.getBin(), "BUILD_BAT_NAME", "BUILD_BAT") || ok == 0) ? 0 : 1;
			ok = (!writeContent(directories.getEtc(), "ANT_BUILD_NAME", "ANT_BUILD") || ok == 0) ? 0 : 1;
			ok = (!generateConfiguration() || ok == 0) ? 0 : 1;
			ok = (!writeContent(directories.getEtc(), "JADE_NAME", "JADE") || ok == 0) ? 0 : 1;
			ok = (!writeContent(directories.getEtc(), "LOG4J_NAME", "LOG4J") || ok == 0) ? 0 : 1;
			if (ok != 0)
			{
				inform("GENERATED_BUILD_SYSTEM");
			}

			return ok != 0;
		}

		[LineNumberTable(new byte[]
		{
			163,
			129,
			136,
			107,
			194,
			103,
			112,
			176,
			255,
			6,
			70,
			144,
			99,
			139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool generateDocuments()
		{
			// Steps run in order: copy the specification, the license and the header, write
			// README, then write the project XML. Every step runs, and the result is true only if
			// all of them succeed.
			if (directories == null)
			{
				error("NO_DIRECTORIES");
				return false;
			}

			// copyEInstitution must run before the configuration files are used, since their
			// @specification@ path points at doc/<name>.xml.
			var ok = copyEInstitution() ? 1 : 0;
			ok = (!copyLicense() || ok == 0) ? 0 : 1;
			ok = (!copyLicenseHeader() || ok == 0) ? 0 : 1;
			ok = (!writeContent(directories.getRoot(), "README_NAME", "README") || ok == 0) ? 0 : 1;
			ok = (!generateProjectXML() || ok == 0) ? 0 : 1;
			if (ok != 0)
			{
				inform("GENERATED_DOCUMENTS");
			}

			return ok != 0;
		}

		[LineNumberTable(new byte[]
		{
			164,
			85,
			136,
			107,
			130,
			159,
			24,
			136,
			107,
			130,
			107,
			145,
			107,
			108,
			108,
			104,
			108,
			104,
			104,
			144,
			142,
			98,
			165,
			115,
			120,
			120,
			120,
			120,
			100,
			139,
			163,
			136,
			212,
			107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool generateSourceCode()
		{
			// Requires directories even when there is nothing to generate.
			if (directories == null)
			{
				error("NO_DIRECTORIES");
				return false;
			}

			// With any child generators present, the constants class is mandatory, and it is
			// generated before the child generators that rely on it.
			if (!agents.isEmpty() || !scenes.isEmpty() || !tasks.isEmpty() || !transitions.isEmpty())
			{
				if (constantClass == null)
				{
					error("NO_CONSTANT_CLASS");
					return false;
				}

				// Data type generation runs before the constants class. Its results are not
				// counted in the returned success flag.
				if (ontologyObjects != null)
				{
					// getEInstitution may reload the model here, because generateProjectXML resets
					// the cache when it restores the path.
					var iterator = getEInstitution().getOntologies().iterator();
					while (iterator.hasNext())
					{
						var ontology = (es.quatavan.welvinia.melbevan.common.model.Ontology) iterator.next();
						var iterator2 = ontology.getTypes().iterator();
						while (iterator2.hasNext())
						{
							var type = (es.quatavan.welvinia.melbevan.common.model.Type) iterator2.next();
							if (type is es.quatavan.welvinia.melbevan.common.model.DataType)
							{
								var type2 = (es.quatavan.welvinia.melbevan.common.model.DataType) type;
								var dataTypeGenerator = new DataTypeGenerator(this, type2, ontologyObjects);
								dataTypeGenerator.generate(listener);
							}
						}
					}
				}

				var ok = constantClass.generate(listener) ? 1 : 0;
				// Order is agents, tasks, scenes, transitions. Each group is generated even if an
				// earlier one failed.
				ok = (!generateSourceCode(agents) || ok == 0) ? 0 : 1;
				ok = (!generateSourceCode(tasks) || ok == 0) ? 0 : 1;
				ok = (!generateSourceCode(scenes) || ok == 0) ? 0 : 1;
				ok = (!generateSourceCode(transitions) || ok == 0) ? 0 : 1;
				if (ok != 0)
				{
					inform("GENERATED_SOURCE_CODE");
				}

				return ok != 0;
			}

			// With no child generators, only the constants class is generated when it is set.
			// Otherwise a warning is given, and having nothing to generate still counts as
			// success.
			if (constantClass != null)
			{
				return constantClass.generate(listener);
			}

			warning("NO_SOURCE_CODE");
			return true;
		}

		[LineNumberTable(new byte[]
		{
			163,
			0,
			109,
			112,
			109,
			114,
			120
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool writeContent(File dir, string keyName, string keyContent)
		{
			// In the license header, '-' is replaced with '_' and the text is quoted for
			// replaceAll. @ProjectName@ is then replaced with name, which is not quoted, so '$' in
			// a name would be read as a group reference.
			var resourceValue = properties.getResourceValue(keyContent);
			var newValue = java.util.regex.Matcher.quoteReplacement(java.lang.String.instancehelper_replace(getLicenseHeader(), '-', '_'));
			resourceValue = java.lang.String.instancehelper_replaceAll(resourceValue, "@License@", newValue);
			resourceValue = java.lang.String.instancehelper_replaceAll(resourceValue, PROJECT_NAME, name);
			// keyName selects the output file name from the properties and keyContent selects the
			// template, for example BUILD_SH_NAME and BUILD_SH.
			var file = new File(dir, properties.getValue(keyName));
			return write(file, resourceValue);
		}

		[LineNumberTable(new byte[]
		{
			163,
			54,
			113,
			112,
			109,
			146,
			145,
			109,
			178,
			102,
			123,
			142,
			109,
			140,
			116,
			105,
			183,
			114,
			181,
			223,
			26,
			248,
			49,
			235,
			84,
			144,
			173,
			127,
			23,
			179,
			243,
			69,
			223,
			8,
			107,
			191,
			8,
			170
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool generateConfiguration()
		{
			// Fills two templates, the main and the reactive configuration. Only the main one
			// receives the agent snippets.
			var resourceValue = properties.getResourceValue("CONFIGURATION");
			var newValue = java.util.regex.Matcher.quoteReplacement(java.lang.String.instancehelper_replace(getLicenseHeader(), '-', '_'));
			resourceValue = java.lang.String.instancehelper_replaceAll(resourceValue, "@License@", newValue);
			resourceValue = java.lang.String.instancehelper_replaceAll(resourceValue, PROJECT_NAME, name);
			var resourceValue2 = properties.getResourceValue("REACTIVE_CONFIGURATION");
			resourceValue2 = java.lang.String.instancehelper_replaceAll(resourceValue2, "@License@", newValue);
			resourceValue2 = java.lang.String.instancehelper_replaceAll(resourceValue2, PROJECT_NAME, name);
			var text = "";
			// The agent snippets are built by filling AGENT_CONFIGURATION_CODE once per agent that
			// has a class name.
			if (agents != null && !agents.isEmpty())
			{
				// Locks the list object for the whole loop, so the size read first and each get
				// call see the same list for any other code that locks on it too.
				lock (agents)
				{
					var size = agents.size();
					for (var i = 0; i < size; i++)
					{
						var eIAgentGenerator = (EIAgentGenerator) agents.get(i);
						// Agents without a class name are skipped with a warning. The index still
						// advances, so with [A without a name, B] only B is emitted, as AGENT_NAME
						// followed by "1".
						if (eIAgentGenerator.getClassName() == null)
						{
							warning("NO_CLASS_NAME", eIAgentGenerator.toString());
						}
						else
						{
							var code = properties.getValue("AGENT_CONFIGURATION_CODE");
							code = java.lang.String.instancehelper_replaceAll(code, "@className@", eIAgentGenerator.generateClassName());
							code = java.lang.String.instancehelper_replaceAll(code, "@constantName@",
								new StringBuilder().append(properties.getValue("AGENT_NAME")).append(Integer.toString(i))
									.toString());
							text = new StringBuilder().append(text).append(code).toString();
						}
					}
				}
			}

			resourceValue = java.lang.String.instancehelper_replaceAll(resourceValue, AGENTS, text);
			// Same doc/<name>.xml path that copyEInstitution writes, given as an absolute path.
			var file = new File(directories.getDoc(), new StringBuilder().append(name).append(".xml").toString());
			resourceValue = java.lang.String.instancehelper_replaceAll(resourceValue, SPECIFICATION, file.getAbsolutePath());
			resourceValue2 = java.lang.String.instancehelper_replaceAll(resourceValue2, SPECIFICATION, file.getAbsolutePath());
			file = new File(directories.getEtc(), properties.getValue("CONFIGURATION_NAME"));
			// The reactive configuration is written only after the main one succeeds, so a failed
			// first write leaves the second untouched.
			if (write(file, resourceValue))
			{
				file = new File(directories.getEtc(), properties.getValue("REACTIVE_CONFIGURATION_NAME"));
				return write(file, resourceValue2);
			}

			return false;
		}

		[LineNumberTable(new byte[]
		{
			163,
			22,
			162,
			248,
			69,
			2,
			193,
			136,
			99,
			148,
			99,
			177
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool write(File file, string content)
		{
			// Existence is checked before writing so an overwrite can be reported. If the check
			// throws, existed stays 0 and no overwrite warning is given.
			var existed = 0;
			try
			{
				existed = (file.exists() ? 1 : 0);
			}
			catch (System.Exception)
			{
			}

			// Files.write returns an error text, or null on success. The result is reported as
			// CAN_NOT_WRITE or FILE_EXIST, and only the null case returns true.
			var text = Files.write(file, content);
			if (text != null)
			{
				error("CAN_NOT_WRITE", file.getAbsolutePath(), text);
			}
			else if (existed != 0)
			{
				warning("FILE_EXIST", file.getAbsolutePath());
			}

			return text == null;
		}

		[LineNumberTable(new byte[]
		{
			163,
			166,
			136,
			107,
			194,
			127,
			22,
			162,
			248,
			69,
			2,
			193,
			108,
			104,
			131,
			108,
			194,
			99,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool copyEInstitution()
		{
			// Copies the specification to doc/<name>.xml, the path that the configuration files
			// refer to. directories is checked by generateDocuments before this is called.
			if (eInstitutionPath == null)
			{
				error("NO_EINSTITUTION");
				return false;
			}

			var file = new File(directories.getDoc(), new StringBuilder().append(name).append(".xml").toString());
			var existed = 0;
			try
			{
				existed = (file.exists() ? 1 : 0);
			}
			catch (System.Exception)
			{
			}

			var fileURL = Files.getFileURL(eInstitutionPath);
			// Files.cp returns an error text, or null on success. The overwrite warning comes only
			// after a successful copy.
			var text = Files.cp(fileURL, file);
			if (text != null)
			{
				error("NO_CP_EINSTITTUION", text);
				return false;
			}

			if (existed != 0)
			{
				warning("FILE_EXIST", file.getAbsolutePath());
			}

			return true;
		}

		[LineNumberTable(new byte[]
		{
			163,
			210,
			191,
			7,
			162,
			248,
			69,
			2,
			193,
			136,
			108,
			104,
			131,
			108,
			194,
			99,
			145,
			226,
			69,
			107,
			114
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool copyLicense()
		{
			var file = new File(directories.getRoot(), properties.getValue("LICENSE_NAME"));
			var existed = 0;
			try
			{
				existed = (file.exists() ? 1 : 0);
			}
			catch (System.Exception)
			{
			}

			// With a license file set, it is copied into the root folder. Otherwise
			// NO_LICENSE_CONTENT is written there through write, after a warning.
			if (licensePath != null)
			{
				var fileURL = Files.getFileURL(licensePath);
				var text = Files.cp(fileURL, file);
				if (text != null)
				{
					error("NO_CP_LICENSE", text);
					return false;
				}

				if (existed != 0)
				{
					warning("FILE_EXIST", file.getAbsolutePath());
				}

				return true;
			}

			warning("NO_LICENSE");
			return write(file, properties.getValue("NO_LICENSE_CONTENT"));
		}

		[LineNumberTable(new byte[]
		{
			164,
			2,
			223,
			7,
			136,
			108,
			104,
			131,
			108,
			194,
			113,
			226,
			69,
			107,
			113
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool copyLicenseHeader()
		{
			var file = new File(directories.getEtc(), properties.getValue("HEADER_NAME"));
			// With a header path set, the header file is copied into the etc folder. Otherwise
			// NO_LICENSE_CONTENT is written there after a NO_HEADER warning.
			if (licenseHeaderPath != null)
			{
				var fileURL = Files.getFileURL(licenseHeaderPath);
				var text = Files.cp(fileURL, file);
				if (text != null)
				{
					error("NO_CP_HEADER", text);
					return false;
				}

				warning("FILE_EXIST", file.getAbsolutePath());
				return true;
			}

			warning("NO_HEADER");
			return write(file, properties.getValue("NO_LICENSE_CONTENT"));
		}

		[LineNumberTable(new byte[]
		{
			164,
			39,
			103,
			127,
			6,
			103,
			131,
			103,
			107,
			194,
			191,
			7,
			162,
			216,
			2,
			193,
			137,
			100,
			149,
			99,
			177,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool generateProjectXML()
		{
			// Saves the real path and points eInstitutionPath at "<name>.xml" while the project is
			// serialized, so the XML names the copied specification instead of the source
			// location.
			var eInstitutionPath = getEInstitutionPath();
			setEInstitutionPath(new StringBuilder().append(name).append(".xml").toString());
			var jDOMElement = es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml.ProjectGeneratorXML.toElement(this);
			// The saved path is restored on both the failure and the success path. Each restore
			// also resets the cached model.
			if (jDOMElement == null)
			{
				setEInstitutionPath(eInstitutionPath);
				error("NO_GENERATED_PROJECT_XML");
				return false;
			}

			var file = new File(directories.getEtc(), properties.getValue("GENERATED_SPECIFICATION_NAME"));
			var existed = 0;
			try
			{
				existed = (file.exists() ? 1 : 0);
			}
			catch (System.Exception)
			{
			}

			// The JDOM element is written to etc, using the same error and overwrite reporting as
			// write.
			var text = Files.write(file, jDOMElement);
			if (text != null)
			{
				error("CAN_NOT_WRITE", file.getAbsolutePath(), text);
			}
			else if (existed != 0)
			{
				warning("FILE_EXIST", file.getAbsolutePath());
			}

			setEInstitutionPath(eInstitutionPath);
			return text == null;
		}

		[LineNumberTable(new byte[]
		{
			164,
			150,
			98,
			103,
			102,
			109,
			22,
			230,
			70
		})]
		[Signature("(Ljava/util/List<+Les/quatavan/welvinia/melbevan/abuilder/generators/performance/Generator;>;)Z")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool generateSourceCode(List generators)
		{
			// Calls generate on every generator in list order without stopping, and returns true
			// only if all of them succeed. An empty list returns true.
			var ok = 1;
			var size = generators.size();
			for (var i = 0; i < size; i++)
			{
				// Each element is cast to Generator, whichever of the four lists is passed in.
				var generator = (Generator) generators.get(i);
				ok = (!generator.generate(listener) || ok == 0) ? 0 : 1;
			}

			return ok != 0;
		}

		[LineNumberTable(new byte[] {160, 86, 104, 135})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProjectGenerator(string name)
			: this()
		{
			// Chains to the default constructor so the synchronized lists are in place before the
			// name is set.
			this.name = name;
		}

		[Signature("(Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/EIAgentGenerator;>;)V")]
		public virtual void setAgents(List agents)
		{
			// Replaces the list reference without wrapping it. generateConfiguration locks on
			// whatever object is stored here.
			this.agents = agents;
		}

		[Signature("(Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/SceneGenerator;>;)V")]
		public virtual void setScenes(List scenes)
		{
			this.scenes = scenes;
		}

		[Signature("(Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/TransitionGenerator;>;)V")]
		public virtual void setTransitions(List transitions)
		{
			this.transitions = transitions;
		}

		[Signature("(Ljava/util/List<Les/quatavan/welvinia/melbevan/abuilder/generators/performance/TaskGenerator;>;)V")]
		public virtual void setTasks(List tasks)
		{
			this.tasks = tasks;
		}

		[LineNumberTable(567)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Lists every setting that equals compares. constantClass and the cached model are
			// left out.
			return new StringBuilder().append("ProjectGenerator(name:").append(name).append(", directories: ")
				.append(directories).append(", eInstitutionPath: ").append(eInstitutionPath)
				.append(", licenseHeaderPath:").append(licenseHeaderPath).append(", licensePath:").append(
					licensePath).append(", ontologyObjects:").append(ontologyObjects).append(", agents:")
				.append(agents).append(", scenes:").append(scenes).append(", transitions:")
				.append(transitions).append(", tasks:").append(tasks).append(")").toString();
		}

		[LineNumberTable(new byte[]
		{
			162,
			180,
			103,
			112,
			144,
			99,
			171
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override bool generate()
		{
			// All three phases always run, each with its own NO_DIRECTORIES check.
			// GENERATED_PROJECT is reported only when every phase succeeded.
			var ok = generateBuildSystem() ? 1 : 0;
			ok = (!generateDocuments() || ok == 0) ? 0 : 1;
			ok = (!generateSourceCode() || ok == 0) ? 0 : 1;
			if (ok != 0)
			{
				inform("GENERATED_PROJECT");
			}

			return ok != 0;
		}
	}
}
