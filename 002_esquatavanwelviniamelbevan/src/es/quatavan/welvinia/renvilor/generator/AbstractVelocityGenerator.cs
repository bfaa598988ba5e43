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
		public const string UTIL = "util";

		public const string GENERATOR = "generator";

		protected internal object runtimeInstance;

		protected internal object context;

		[HideFromReflection]
		public abstract bool generate();

		protected internal abstract DoubleResourceBundle getLocalization();

		[LineNumberTable(new byte[] {159})]
		protected internal virtual object buildRuntimeInstance()
		{
			throw new java.lang.NoClassDefFoundError("org.apache.velocity.runtime.RuntimeInstance");
		}

		[LineNumberTable(new byte[] {195})]
		protected internal virtual object buildContext()
		{
			throw new java.lang.NoClassDefFoundError("org.apache.velocity.VelocityContext");
		}

		[LineNumberTable(new byte[]
			{
				160, 143, 255, 2, 71, 129
			})]
		public virtual bool generateTemplate(string templateName, File file)
		{
			throw new java.lang.NoClassDefFoundError("org.apache.velocity.runtime.RuntimeInstance");
		}

		[LineNumberTable(new byte[]
			{
				160, 218, 255, 2, 74, 129
			})]
		public virtual bool generateTemplate(string templateName, Writer writer)
		{
			throw new java.lang.NoClassDefFoundError("org.apache.velocity.runtime.RuntimeInstance");
		}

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
				throw new java.lang.NoClassDefFoundError("org.apache.velocity.runtime.RuntimeInstance");
			}
			catch (Exception t)
			{
				Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass((object)this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.error((object)new java.lang.StringBuilder().append("Could not initialize the generator because ").append((object)t).toString(), t);
				}
			}
			context = buildContext();
		}

		[LineNumberTable(213)]
		public virtual bool generate(object logChute)
		{
			throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.renvilor.generator.WrappedLogChute");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(239)]
		public virtual bool generateTemplate(string templateName, string path)
		{
			return generateTemplate(templateName, new java.io.File(path));
		}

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
				if (generateTemplate(templateName, (java.io.Writer)stringWriter))
				{
					return stringWriter.toString();
				}
				return "";
			}
			catch (Exception)
			{
				throw new java.lang.NoClassDefFoundError("org.apache.velocity.runtime.RuntimeInstance");
			}
		}

		[LineNumberTable(new byte[]
			{
				161, 3, 246, 71, 129
			})]
		public virtual string generateStringTemplate(string template)
		{
			throw new java.lang.NoClassDefFoundError("org.apache.velocity.runtime.RuntimeInstance");
		}
	}
}
