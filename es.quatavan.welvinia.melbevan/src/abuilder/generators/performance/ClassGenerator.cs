using java.io;
using java.lang;
using java.net;
using java.text;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using Exception = System.Exception;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{

	/// <summary>
	/// This class generates and save the code of Java class from patrons.
	/// </summary>
	public abstract class ClassGenerator : DefaultGenerator
	{

		/// <summary>
		/// Pattern text to replace with class package.
		/// </summary>
		//@Constant
		public const string PACKAGE = "@package@";
		
		/// <summary>
		/// Pattern text to replace with class imports.
		/// </summary>
		//@Constant
		public const string IMPORTS = "@imports@";
		
		/// <summary>
		/// Pattern text to replace with class name.
		/// </summary>
		//@Constant
		public const string CLASS_NAME = "@className@";
		
		/// <summary>
		/// Pattern text to replace with costant class name.
		/// </summary>
		//@Constant
		public const string CONSTANT_CLASS_NAME = "@constantClassName@";
		
		/// <summary>
		/// Pattern text to replace with class package.
		/// </summary>
		//@Constant
		public const string CLASS_PACKAGE = "@classPackage@";
		
		/// <summary>
		/// Pattern text to replace with today date.
		/// </summary>
		//@Constant
		public const string TODAY = "@Today@";
		
		/// <summary>
		/// Pattern text to replace with the license header.
		/// </summary>
		//@Constant
		public const string LICENSE = "@License@";
		
		/// <summary>
		/// Pattern text to replace with a comment of a constant.
		/// </summary>
		//@Constant
		public const string CONSTANT_COMMENT = "@constantComment@";
		
		/// <summary>
		/// Pattern text to replace with a type of a constant.
		/// </summary>
		//@Constant
		public const string CONSTANT_TYPE = "@constantType@";
		
		/// <summary>
		/// Pattern text to replace with a name of a constant.
		/// </summary>
		//@Constant
		public const string CONSTANT_NAME = "@constantName@";
		
		/// <summary>
		/// Pattern text to replace with a value of a constant.
		/// </summary>
		//@Constant
		public const string CONSTANT_VALUE = "@constantValue@";
		
		/// <summary>
		/// The project who contains the class. 
		/// </summary>
		//@Property
		protected internal ProjectGenerator myProject;
		
		/// <summary>
		/// The name of the class.
		/// </summary>
		//@Property
		protected internal string className;
		
		/// <summary>
		/// The package of the class. 
		/// </summary>
		//@Property
		protected internal string classPackage;
		
		/// <summary>
		/// Generates the common parts of a source class file (header).
		/// </summary>
		/// <param name="buffer"> a buffer where writes the header </param>
		/// <returns> true if the buffer is created correctly, false if not </returns>
		protected internal virtual bool generateClassHeader(StringBuffer buffer)
		{
			// Loads the pattern
			string generation = properties.getResourceValue("HEADER_PATTERN");
			
			// Replaces class name
			generation = replace(generation, CLASS_NAME, className);
			
			// Replaces special fields
			string packageCode = "";
			if (classPackage != null)
			{
				// With no package, the placeholder becomes an empty string, so the file gets no
				// package line.
				packageCode = properties.getValue("PACKAGE_CODE");
				packageCode = replace(packageCode, CLASS_PACKAGE, classPackage);
			}
			generation = replace(generation, PACKAGE, packageCode);
			DateFormat dataFormat = DateFormat.getDateInstance(DateFormat.SHORT, Locale.getDefault());
			string today = dataFormat.format(new Date(java.lang.System.currentTimeMillis()));
			// Uses replaceAll directly, not replace(), so the date text goes in as a regex
			// replacement; a '$' or '\' in it would be read as a group reference or escape.
			generation = String.instancehelper_replaceAll(generation, TODAY, today);
			generation = replace(generation, LICENSE, getLicenseHeader());
			
			// Adds the results to the buffer
			buffer.append(generation);
			return true;
		}
		
		/// <summary>
		/// Gets the content of license file of the project.
		/// </summary>
		/// 
		/// <returns> the content of license file of the project. </returns>
		protected internal virtual string getLicenseHeader()
		{
			// A missing project or license path falls back to the default header with a warning,
			// so generation goes on.
			if (myProject == null || myProject.getLicenseHeaderPath() == null)
			{
				warning("NO_HEADER");
				return properties.getValue("DEFAULT_LICENSE_HEADER");
			}
			StringBuffer content = new StringBuffer();
			URL url = Files.getFileURL(myProject.getLicenseHeaderPath());
			Exception exception = Files.read(url, content);
			// On a read failure the default header is used; anything partly read into content is
			// dropped.
			if (exception != null)
			{
				warning("NO_READ_HEADER", exception);
				return properties.getValue("DEFAULT_LICENSE_HEADER");
			}
			return content.toString();
		}
		
		/// <summary>
		/// Generates the specific parts of a source class file (body).
		/// </summary>
		/// <param name="buffer"> a buffer where writes the body </param>
		/// <returns> true if the buffer is created correctly, false if not </returns>
		protected internal abstract bool generateClassBody(StringBuffer buffer);
		
		/// <summary>
		/// Saves the source class file.
		/// </summary>
		/// <param name="buffer"> a buffer with the content of the class </param>
		/// <returns> true if the file is saved correctly, false if not </returns>
		protected internal virtual bool save(StringBuffer buffer)
		{
			// Checks the project instance
			if (myProject == null)
			{
				error("NO_PROJECT");
				return false;
			}
			
			// Checks the class name
			if (className == null)
			{
				error("NO_CLASS_NAME");
				return false;
			}
			
			// Gets the project directory with the class package
			File directory = myProject.getPackageDirectory(classPackage);
			if (directory == null)
			{
				error("NO_PATH");
				return false;
			}
			
			// Saves the file
			File file = new File(directory, className + properties.getValue("FILE_EXTENSION"));
			// If the existence check is refused by a SecurityException, the file is treated as new
			// and no overwrite warning is given.
			bool exist = false;
			try
			{
				exist = file.exists();
			}
			catch (SecurityException)
			{
				// The existence can not be checked: it is taken as new
			}
			// The write overwrites an existing file; the FILE_EXIST warning is only given after a
			// successful write.
			Exception exception = Files.write(file, buffer);
			if (exception != null)
			{
				error("CAN_NOT_WRITE", file.getAbsolutePath(), exception);
			}
			else
			{
				if (exist)
				{
					warning("FILE_EXIST", file.getAbsolutePath());
				}
			}
			return exception == null;
		}
		
		/// <returns> the name of the class </returns>
		public virtual string getClassName()
		{
			return className;
		}
		
		public virtual ProjectGenerator getProject()
		{
			return myProject;
		}
		
		public virtual void setProject(ProjectGenerator myProject)
		{
			this.myProject = myProject;
		}
		
		public virtual void setClassName(string className)
		{
			this.className = className;
		}
		
		/// <summary>
		/// Builds "package.Name"; with no name, only the package (or an empty string); with
		/// neither, an empty string.
		/// </summary>
		public virtual string getJavaClassName()
		{
			StringBuffer cn = new StringBuffer();
			if (className != null)
			{
				if (classPackage != null)
				{
					cn.append(classPackage);
					cn.append(".");
				}
				cn.append(className);
			}
			else
			{
				if (classPackage != null)
				{
					cn.append(classPackage);
				}
			}
			return cn.toString();
		}
		
		public virtual string getClassPackage()
		{
			return classPackage;
		}
		
		public virtual void setClassPackage(string classPackage)
		{
			this.classPackage = classPackage;
		}
		
		/// <summary>
		/// Constructs a blank generator with the main attributes.
		/// </summary>
		protected internal ClassGenerator()
		{
				myProject = null;
				className = null;
				classPackage = null;
		}
		
		/// <summary>
		/// Constructs a generator with the main attributes from another generator.
		/// </summary>
		/// <param name="generator"> a class generator </param>
		public ClassGenerator(ClassGenerator generator) : this()
		{
			if (generator != null)
			{
				myProject = generator.getProject();
				className = generator.getClassName();
				classPackage = generator.getClassPackage();
			}
		}
		
		/// <summary>
		/// Constructs a generator with the main attributes.
		/// </summary>
		/// <param name="myProject"> the project who contains the generator </param>
		/// <param name="className"> the class name </param>
		/// <param name="classPackage"> the class package </param>
		public ClassGenerator(ProjectGenerator myProject, string className, string classPackage) : this()
		{
				this.myProject = myProject;
				this.className = className;
				this.classPackage = classPackage;
		}

		//@Query
		public virtual string generateClassName()
		{
			if (classPackage == null)
			{
				return className;
			}
			// With a package but no name this gives "package.null", unlike getJavaClassName.
			return (new StringBuilder()).append(classPackage).append(".").append(className).toString();
		}

		//@Query
		//@Override
		public override bool equals(object @object)
		{
			// The cast below relies on base.equals having returned false for objects of another
			// type.
			if (!base.equals(@object))
			{
				return false;
			}
			// The project is not part of equality, so two generators for the same class in
			// different projects are equal.
			return equalsNameAndPackage((ClassGenerator)@object);
		}

		//@Query
		public virtual bool equalsNameAndPackage(ClassGenerator generator)
		{
			return generator != null && equals(className, generator.getClassName()) && equals(classPackage, generator.getClassPackage());
		}

		//@Query
		protected internal virtual bool equals(object myProperty, object otherProperty)
		{
			// Null-aware comparison: two nulls are equal, and a null never equals a non-null.
			if (myProperty != null && !Object.instancehelper_equals(myProperty, otherProperty) || myProperty == null && otherProperty != null)
			{
				return false;
			}
			return true;
		}

		//@Query
		//@Override
		public override int hashCode()
		{
			// Only the name and package are hashed, matching equals, which ignores the project.
			int partial = 1;
			partial = hashCode(partial, className);
			partial = hashCode(partial, classPackage);
			return partial;
		}

		//@Query
		protected internal virtual int hashCode(int partial, object myProperty)
		{
			if (myProperty != null)
			{
				// A null property adds nothing but still multiplies by 31, so its position still
				// changes the result; for example a lone non-null hash h in the first slot gives
				// (1 + h) * 31 * 31.
				partial += Object.instancehelper_hashCode(myProperty);
			}
			// Overflow wraps silently in unchecked int arithmetic, which is fine for a hash.
			return partial * 31;
		}

		//@Query
		//@Override
		public override string toString()
		{
			if (myProject != null)
			{
				return (new StringBuilder()).append("ClassGenerator(myProject:").append(myProject.getName()).append(", className: ").append(className).append(", classPackage: ").append(classPackage).append(")").toString();
			}
			return (new StringBuilder()).append("ClassGenerator( className: ").append(className).append(", classPackage: ").append(classPackage).append(")").toString();
		}

		//@Query
		public virtual ClassGenerator search(List generators)
		{
			if (generators == null)
			{
				return null;
			}
			if (generators.isEmpty())
			{
				return null;
			}
			int i = 0;
			for (; i < generators.size(); i++)
			{
				object generator = generators.get(i);
				if (generator is ClassGenerator && equalsNameAndPackage((ClassGenerator)generator))
				{
					return (ClassGenerator)generator;
				}
			}
			return null;
		}

		//@Query
		public virtual bool generateImport(ClassGenerator generator, Set buffer)
		{
			// Checks the generator
			if (generator == null)
			{
				error("NO_GENERATOR_FOR_IMPORT");
				return false;
			}
			
			// The import is the same class: the import can be empty.
			if (equals(classPackage, generator.getClassPackage()))
			{
				return true;
			}
			
			// Checks the generator name
			if (generator.getClassName() == null)
			{
				error("NO_NAME_FOR_IMPORT", generator.toString());
				return false;
			}
			
			// Writes the package import code
			string packageCode;
			if (generator.getClassPackage() != null)
			{
				packageCode = properties.getValue("IMPORT_CODE");
				// The package goes in as a regex replacement, so a '$' in it would be read as a
				// group reference; its dots are literal here.
				packageCode = String.instancehelper_replaceAll(packageCode, CLASS_PACKAGE, generator.getClassPackage());
			}
			else
			{
				packageCode = properties.getValue("IMPORT_CLASS_CODE");
			}
			
			// Writes a class import
			string @import = String.instancehelper_replaceAll(packageCode, CLASS_NAME, generator.getClassName());
			// The buffer is a Set, so two generators for the same class add a single import line.
			buffer.add(@import);
			return true;
		}
		
		/// <summary>
		/// Generates a constant from a pattern.
		/// </summary>
		/// <param name="comment"> a comment of the constant </param>
		/// <param name="type"> a type of the constant </param>
		/// <param name="name"> a name of the constant </param>
		/// <param name="value"> a value of the constant </param>
		/// <returns> a string with the generation </returns>
		protected internal virtual string generateConstant(string comment, string type, string name, string value)
		{
			// A pattern of constant
			string pattern = properties.getResourceValue("CONSTANT_PATTERN");
			
			// Sets the value into the pattern
			pattern = replace(pattern, CONSTANT_COMMENT, comment);
			pattern = replace(pattern, CONSTANT_TYPE, type);
			pattern = replace(pattern, CONSTANT_NAME, name);
			return replace(pattern, CONSTANT_VALUE, value);
		}
		
		/// <summary>
		/// Replaces an expresion for a value.
		/// </summary>
		/// <param name="pattern"> a pattern of an expresion </param>
		/// <param name="key"> a key of the value </param>
		/// <param name="value"> a value </param>
		/// <returns> the replacement of the value into the pattern </returns>
		protected internal virtual string replace(string pattern, string key, string value)
		{
			try
			{
				if (value != null)
				{
					return String.instancehelper_replaceAll(pattern, key, java.util.regex.Matcher.quoteReplacement(value));
				}
				else
				{
					// A null value removes the key, so a missing package or comment leaves no
					// placeholder text behind.
					return String.instancehelper_replaceAll(pattern, key, "");
				}
			}
			catch (Exception)
			{
				// Any failure gives null rather than throwing; that null flows on into the next
				// replacement or into the buffer.
				return null;
			}
		}

		//@Query
		protected internal override bool canGenerate()
		{
			// Every check is run before returning, so all problems are reported in one pass, not
			// just the first.
			bool generate = true;
			
			// Checks the class name
			if (className == null)
			{
				error("NO_CLASS_NAME");
				generate = false;
			}
			
			// Checks the project
			if (myProject == null)
			{
				error("NO_PROJECT");
				generate = false;
			}
			
			// Checks the class package
			// It is necessary that exits the class package warning,
			// because some generators uses the empty package.
			if (classPackage == null)
			{
				warning("NO_CLASS_PACKAGE");
			}
			return generate;
		}
		
		/// <summary>
		/// Generates the costant parts of a source class file (body).
		/// </summary>
		/// <returns> true if the source is created correctly, false if not </returns>
		protected internal override bool generate()
		{
			// Creates the java class
			StringBuffer content = new StringBuffer();
			bool correct = generateClassHeader(content);
			// The body is generated even when the header failed, and correct stays false if either
			// part fails.
			correct = generateClassBody(content) && correct;
			
			// Saves the class
			return save(content) && correct;
		}
		
		//@Query
		public virtual ElectronicInstitution getEInstitution()
		{
			if (myProject != null)
			{
				return myProject.getEInstitution();
			}
			return null;
		}
	}

	/// <summary>
	/// This is a generator listener that writes message in the console.
	/// </summary>
	public class ConsoleGeneratorListener : Object, GeneratorListener
	{
		
		public ConsoleGeneratorListener()
		{
		}

		//@Override
		public virtual void inform(Generator generator, string msg)
		{
			java.lang.System.@out.println((new StringBuilder()).append("[ INFORM ] ").append(msg).append(" From:").append(generator).toString());
		}

		//@Override
		public virtual void warning(Generator generator, string msg)
		{
			java.lang.System.@out.println((new StringBuilder()).append("[ WARNING ] ").append(msg).append(" From:").append(generator).toString());
		}

		//@Override
		public virtual void warning(Generator generator, string msg, Exception throwable)
		{
			java.lang.System.@out.println((new StringBuilder()).append("[ WARNING ] ").append(msg).append(" From:").append(generator).toString());
			// The stack trace goes to the error stream while the message goes to standard output,
			// so the two may interleave out of order.
			Throwable.instancehelper_printStackTrace(throwable);
		}

		//@Override
		public virtual void error(Generator generator, string msg)
		{
			java.lang.System.@out.println((new StringBuilder()).append("[ ERROR ] ").append(msg).append(" From:").append(generator).toString());
		}

		//@Override
		public virtual void error(Generator generator, string msg, Exception throwable)
		{
			java.lang.System.@out.println((new StringBuilder()).append("[ ERROR ] ").append(msg).append(" From:").append(generator).toString());
			Throwable.instancehelper_printStackTrace(throwable);
		}
	}
}
