/*
 * Builds the body of a generated constants class from the main performative structure of the
 * project's EInstitution. Four collectors gather scene names, transition names, role names and
 * content-function names into sorted sets. When a level of the model is missing, a collector warns
 * and returns an empty set. generateClassBody then fills the CONSTANTCLASS_PATTERN template:
 * scenes and transitions each become a string array plus one int index constant per name, and
 * roles and functions each become one String constant per name. Every set is a TreeSet iterated in
 * sorted order, so each index constant equals its name's position in the matching array.
 */
using System.Threading;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public class ConstantClassGenerator : ClassGenerator
	{
		/// <summary>
		/// Placeholders looked up in the CONSTANTCLASS_PATTERN template, each replaced in
		/// generateClassBody.
		/// </summary>
		public const string ARRAY_COMMENT = "@arrayComment@";
		public const string SCENE_ARRAY = "@sceneArray@";
		public const string SCENE_INDEXS = "@sceneIndexs@";
		public const string TRANSITION_ARRAY = "@transitionArray@";
		public const string TRANSITION_INDEXS = "@transitionIndexs@";
		public const string ROLES = "@roles@";
		public const string CONTENT_FUNCTIONS = "@contentFunctions@";

		public ConstantClassGenerator()
		{
			// Attaches a DoubleResourceBundle built from ClassGenerator to this generator's
			// properties; every constructor repeats this step.
			properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		/// <summary>
		/// Keeps only ProtocolNode names; the TreeSet drops duplicate names and keeps them sorted.
		/// </summary>
		protected internal virtual Set getScenes()
		{
			PerformativeStructure structure = myProject.getEInstitution().getMainPerformativeStructure();
			if (structure == null)
			{
				warning("NO_PERFORMATIVE_STRUCTURE");
				return new TreeSet();
			}
			List nodes = structure.getNodes();
			if (nodes == null || nodes.isEmpty())
			{
				warning("NO_SCENES");
				return new TreeSet();
			}
			TreeSet scenes = new TreeSet();
			int index = 0;
			while (index < nodes.size())
			{
				if (nodes.get(index) is ProtocolNode)
				{
					((Set) scenes).add(((Named) nodes.get(index)).getName());
				}
				index++;
			}
			return scenes;
		}

		/// <summary>
		/// Same walk as getScenes but keeps TransitionNode names; an empty node list warns
		/// NO_TRANSITIONS here.
		/// </summary>
		protected internal virtual Set getTransitions()
		{
			PerformativeStructure structure = myProject.getEInstitution().getMainPerformativeStructure();
			if (structure == null)
			{
				warning("NO_PERFORMATIVE_STRUCTURE");
				return new TreeSet();
			}
			List nodes = structure.getNodes();
			if (nodes == null || nodes.isEmpty())
			{
				warning("NO_TRANSITIONS");
				return new TreeSet();
			}
			TreeSet transitions = new TreeSet();
			int index = 0;
			while (index < nodes.size())
			{
				if (nodes.get(index) is TransitionNode)
				{
					((Set) transitions).add(((Named) nodes.get(index)).getName());
				}
				index++;
			}
			return transitions;
		}

		/// <summary>
		/// After warning NO_ROLES this still returns the fresh empty set; every role entry is cast
		/// to Named.
		/// </summary>
		protected internal virtual Set getRoles()
		{
			PerformativeStructure structure = myProject.getEInstitution().getMainPerformativeStructure();
			if (structure == null)
			{
				warning("NO_PERFORMATIVE_STRUCTURE");
				return new TreeSet();
			}
			DialogicalFramework framework = structure.getDialogicalFramework();
			if (framework == null)
			{
				warning("NO_DIALOGICAL_FRAMEWORK");
				return new TreeSet();
			}
			TreeSet roles = new TreeSet();
			List roleList = framework.getRoles();
			if (roleList == null || roleList.isEmpty())
			{
				warning("NO_ROLES");
			}
			else
			{
				for (int index = 0, count = roleList.size();
					 index < count; index++)
				{
					Named role = (Named) roleList.get(index);
					((Set) roles).add(role.getName());
				}
			}
			return roles;
		}

		protected internal virtual Set getContentFunctions()
		{
			PerformativeStructure structure = myProject.getEInstitution().getMainPerformativeStructure();
			if (structure == null)
			{
				warning("NO_PERFORMATIVE_STRUCTURE");
				return new TreeSet();
			}
			DialogicalFramework framework = structure.getDialogicalFramework();
			if (framework == null)
			{
				warning("NO_DIALOGICAL_FRAMEWORK");
				return new TreeSet();
			}
			Ontology ontology = framework.getOntology();
			if (ontology == null)
			{
				warning("NO_ONTOLOGY");
				return new TreeSet();
			}
			TreeSet functions = new TreeSet();
			List types = framework.getOntology().getTypes();
			if (types == null || types.isEmpty())
			{
				warning("NO_FUNCTIONS");
				return functions;
			}
			List lockedTypes = types;
			// Holds the types list's monitor for the whole indexed scan; the finally block
			// releases it even if the loop throws.
			Monitor.Enter(lockedTypes);
			try
			{
				for (int index = 0, count = types.size();
					 index < count; index++)
				{
					object type = types.get(index);
					if (type is FunctionType)
					{
						FunctionType functionType = (FunctionType) type;
						((Set) functions).add(functionType.getName());
					}
				}
			}
			finally
			{
				Monitor.Exit(lockedTypes);
			}
			// Covers the case where types exist but none is a FunctionType.
			if (((Set) functions).isEmpty())
			{
				warning("NO_FUNCTIONS");
			}
			return functions;
		}

		/// <summary>
		/// Writes the names as quoted, comma-separated literals, indenting each line by columns
		/// spaces and wrapping before an entry would push the line past 80. With columns 4, a
		/// 74-character name gives 4 + 74 + 2 = 80 and fits, while a 75-character name wraps. An
		/// empty set yields only the indentation.
		/// </summary>
		public static string generateArray(Set constants, int columns)
		{
			StringBuffer buffer = new StringBuffer();
			for (int indent = 0; indent < columns; indent++)
			{
				buffer.append(" ");
			}
			int lineLength = columns;
			int position = 0;
			Iterator iterator = constants.iterator();
			while (iterator.hasNext())
			{
				string constant = (string) iterator.next();
				if (lineLength + constant.Length + 2 > 80)
				{
					buffer.append('\n');
					for (int indent = 0; indent < columns; indent++)
					{
						buffer.append(" ");
					}
					lineLength = columns;
				}
				buffer.append('\"' + constant + '\"');
				lineLength += constant.Length + 2;
				// position counts entries already written, so every entry but the last gets a
				// comma.
				if (position++ < constants.size() - 1)
				{
					buffer.append(',');
					lineLength++;
				}
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Numbers names from 0 in sorted order, so for {"Admission", "Market"} ADMISSION is 0 and
		/// MARKET is 1, matching the array positions.
		/// </summary>
		protected internal virtual string generateIndexs(Set constants)
		{
			StringBuffer buffer = new StringBuffer();
			int index = 0;
			Iterator iterator = constants.iterator();
			while (iterator.hasNext())
			{
				string constant = (string) iterator.next();
				string comment = properties.getValue("INDEX_COMMENT");
				comment = replace(comment, CONSTANT_NAME, constant);
				buffer.append(generateConstant(comment, "int", toConstantId(constant), Integer.toString(index++)));
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Each String constant's value is the quoted name itself, and its identifier comes from
		/// toConstantId.
		/// </summary>
		protected internal virtual string generateConstants(Set constants)
		{
			StringBuffer buffer = new StringBuffer();
			Iterator iterator = constants.iterator();
			while (iterator.hasNext())
			{
				string constant = (string) iterator.next();
				string comment = properties.getValue("CONSTANT_NAME_COMMENT");
				comment = replace(comment, CONSTANT_NAME, constant);
				buffer.append(generateConstant(comment, "String", toConstantId(constant), '\"' + constant + '\"'));
			}
			return buffer.ToString();
		}

		/// <summary>
		/// Upper-cases a camel-case name, inserting an underscore wherever a lower-case letter is
		/// followed by a non-lower-case character other than an underscore. For example, sceneName
		/// gives SCENE_NAME, my_Role gives MY_ROLE, and abc1 gives ABC_1.
		/// </summary>
		public static string toConstantId(string name)
		{
			StringBuffer buffer = new StringBuffer();
			int afterLowerCase = 0;
			int length = name.Length;
			int index = 0;
			while (index < length)
			{
				int current = name[index];
				if (Character.isLowerCase((char) current))
				{
					afterLowerCase = 1;
					current = Character.toUpperCase((char) current);
				}
				else
				{
					if (afterLowerCase != 0)
					{
						afterLowerCase = 0;
						if (current != '_' && '_' != name[index - 1])
						{
							buffer.append('_');
						}
					}
				}
				buffer.append((char) current);
				index++;
			}
			return buffer.ToString();
		}

		public ConstantClassGenerator(ProjectGenerator project, string className, string classPackage) : base(project, className, classPackage)
		{
			properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		public ConstantClassGenerator(ConstantClassGenerator generator) : base(generator)
		{
			properties.setGrandParent(new DoubleResourceBundle(ikvm.@internal.ClassLiteral<ClassGenerator>.Value));
		}

		public override string toString()
		{
			return "ConstantClassGenerator(" + base.toString() + "project" + java.lang.String.valueOf(myProject) + ")";
		}

		/// <summary>
		/// When a project is present it must have an EInstitution, since every collector
		/// dereferences it; otherwise this reports NO_SPECIFICATION and refuses.
		/// </summary>
		protected internal override bool canGenerate()
		{
			bool allowed = base.canGenerate();
			if ((myProject != null) && (myProject.getEInstitution() == null))
			{
				error("NO_SPECIFICATION");
				allowed = false;
			}
			return allowed;
		}

		/// <summary>
		/// All four sets are collected before any substitution, so their warnings come first; 4 is
		/// the array indent in spaces.
		/// </summary>
		protected internal override bool generateClassBody(StringBuffer buffer)
		{
			Set scenes = getScenes();
			Set transitions = getTransitions();
			Set roles = getRoles();
			Set functions = getContentFunctions();
			string pattern = properties.getResourceValue("CONSTANTCLASS_PATTERN");
			pattern = replace(pattern, CLASS_NAME, className);
			string arrayComment = properties.getValue("ARRAY_COMMENT");
			pattern = replace(pattern, ARRAY_COMMENT, arrayComment);
			pattern = replace(pattern, SCENE_ARRAY, generateArray(getScenes(), 4));
			pattern = replace(pattern, SCENE_INDEXS, generateIndexs(scenes));
			pattern = replace(pattern, TRANSITION_ARRAY, generateArray(transitions, 4));
			pattern = replace(pattern, TRANSITION_INDEXS, generateIndexs(transitions));
			pattern = replace(pattern, ROLES, generateConstants(roles));
			pattern = replace(pattern, CONTENT_FUNCTIONS, generateConstants(functions));
			buffer.append(pattern);
			return true;
		}
	}
}
