/*
 * Base for generators that fill Velocity templates from one shared context. The constructor
 * creates and initializes a Velocity runtime and then builds the context, both through overridable
 * factory methods, so a subclass can replace either. The template methods form a chain. A path or
 * File opens a UTF-8 file writer; the Writer form loads the template from the class path, merges
 * it with the context and writes it; the string form collects the output in memory. Failures are
 * logged and reported as false, an empty string, or the unmerged template text.
 */
using org.apache.log4j;

namespace es.quatavan.welvinia.renvilor.generator
{
	using System.Runtime.CompilerServices;
	using System;
	using es.quatavan.welvinia.renvilor.properties;
	using IKVM.Attributes;
	using java.io;

	[Implements(new string[] {"es.quatavan.welvinia.renvilor.generator.VelocityGenerator"})]
	public abstract class AbstractVelocityGenerator : java.lang.Object, VelocityGenerator, Generator
	{
		// Context key under which templates reach the VelocityGeneratorUtil helper.
		public const string UTIL = "util";

		// Context key under which templates reach this generator itself.
		public const string GENERATOR = "generator";

		protected internal object runtimeInstance;

		protected internal object context;

		[HideFromReflection]
		public abstract bool generate();

		protected internal abstract DoubleResourceBundle getLocalization();

		[LineNumberTable(new byte[] {159})]
		protected internal virtual object buildRuntimeInstance()
		{
			return new org.apache.velocity.runtime.RuntimeInstance();
		}

		// Creates the context that every template is merged with. Templates can call helper
		// methods through util and this object's public methods through generator.
		[LineNumberTable(new byte[] {195})]
		protected internal virtual object buildContext()
		{
			org.apache.velocity.VelocityContext velocityContext = new org.apache.velocity.VelocityContext();
			velocityContext.put(UTIL, new VelocityGeneratorUtil());
			velocityContext.put(GENERATOR, this);
			return velocityContext;
		}

		// Writes the merged template into the file, replacing its content. The writer is closed
		// even when merging fails, and an error opening or closing the file is logged and returns
		// false.
		[LineNumberTable(new byte[]
			{
				160, 143, 255, 2, 71, 129
			})]
		public virtual bool generateTemplate(string templateName, File file)
		{
			try
			{
				java.io.Writer writer = new java.io.OutputStreamWriter(new java.io.FileOutputStream(file), "UTF-8");
				try
				{
					return generateTemplate(templateName, writer);
				}
				finally
				{
					writer.close();
				}
			}
			catch (java.io.IOException e)
			{
				Logger.getLogger(java.lang.Object.instancehelper_getClass(this)).error("Could not write the template '" + templateName + "' to '" + file + "'", e);
				return false;
			}
		}

		// Returns true only when the template was found, merged and written. The writer is flushed
		// but left open, because the caller owns it.
		[LineNumberTable(new byte[]
			{
				160, 218, 255, 2, 74, 129
			})]
		public virtual bool generateTemplate(string templateName, Writer writer)
		{
			// The template is a resource of the class path, named as the bundles name it.
			try
			{
				java.net.URL url = java.lang.Object.instancehelper_getClass(this).getClassLoader().getResource(templateName);
				if (url == null)
				{
					Logger.getLogger(java.lang.Object.instancehelper_getClass(this)).error("The template '" + templateName + "' does not exist");
					return false;
				}
				java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(url.openStream(), "UTF-8"));
				java.lang.StringBuilder template = new java.lang.StringBuilder();
				try
				{
					// Reading line by line rebuilds the text with '\n' endings, so "a\r\nb"
					// becomes "a\nb\n" before the merge.
					for (string line = reader.readLine(); line != null; line = reader.readLine())
					{
						template.append(line).append('\n');
					}
				}
				finally
				{
					reader.close();
				}
				writer.write(TemplateMerger.merge(template.toString(), (org.apache.velocity.context.Context)context));
				writer.flush();
				return true;
			}
			catch (Exception t)
			{
				Logger.getLogger(java.lang.Object.instancehelper_getClass(this)).error("Could not merge the template '" + templateName + "'", t);
				return false;
			}
		}

		// The factory methods run in order: runtime first, context second. A failing init is
		// logged but does not stop construction, so the context is still built.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				64, 136, 172, 157, 129, 108, 141, 255, 2, 70,
				140
			})]
		protected internal AbstractVelocityGenerator()
		{
			runtimeInstance = buildRuntimeInstance();
			try
			{
				((org.apache.velocity.runtime.RuntimeInstance)runtimeInstance).init();
			}
			catch (Exception t)
			{
				Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error(new java.lang.StringBuilder().append("Could not initialize the generator because ").append(t).toString(), t);
				}
			}
			context = buildContext();
		}

		// The argument is not used; the call goes straight to generate().
		[LineNumberTable(213)]
		public virtual bool generate(object logChute)
		{
			return generate();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(239)]
		public virtual bool generateTemplate(string templateName, string path)
		{
			return generateTemplate(templateName, new java.io.File(path));
		}

		// Returns an empty string both on failure and when the template merges to nothing, so
		// callers cannot tell the two apart.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				160, 178, 102, 138, 223, 0, 186, 129
			})]
		public virtual string generateTemplate(string templateName)
		{
			try
			{
				java.io.StringWriter stringWriter = new java.io.StringWriter();
				if (generateTemplate(templateName, stringWriter))
				{
					return stringWriter.toString();
				}
				return "";
			}
			catch (Exception)
			{
				return "";
			}
		}

		// Merges inline template text; on failure the error is logged and the input is returned
		// unchanged.
		[LineNumberTable(new byte[]
			{
				161, 3, 246, 71, 129
			})]
		public virtual string generateStringTemplate(string template)
		{
			try
			{
				return TemplateMerger.merge(template, (org.apache.velocity.context.Context)context);
			}
			catch (Exception t)
			{
				Logger.getLogger(java.lang.Object.instancehelper_getClass(this)).error("Could not merge the template '" + template + "'", t);
				return template;
			}
		}
	}
}
