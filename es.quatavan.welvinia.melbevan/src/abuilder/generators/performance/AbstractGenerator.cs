/*
 * Supports Velocity-based performance generators with file and localization helpers. copyRecursive
 * walks a directory tree through mkdir and cp, and getPackageDir turns a dotted package name into
 * nested directories. getLocalization chains resource bundles from the runtime class up to this
 * one. generatePackage reads the BaseDir property and the localized SRC_DIR name, creates that
 * source directory, then hands it to the generatePackage overload that takes a directory.
 */
using ikvm.@internal;
using IKVM.Runtime;
using java.io;
using java.lang;
using es.quatavan.welvinia.renvilor.generator;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	using AbstractVelocityGenerator = es.quatavan.welvinia.renvilor.generator.AbstractVelocityGenerator;

	public abstract partial class AbstractGenerator : AbstractVelocityGenerator
	{
		public const string JAVA_UTIL = "javaUtil";
		public const string ELECTRONIC_INSTITUTION_UTIL = "eiUtil";
		public const string PERFORMANCE_UTIL = "performanceUtil";
		public const string PROPERTIES = "properties";
		public const string FILE = "file";
		public const string PACKAGE_NAME = "packageName";
		public const string PACKAGE_DESCRIPTION = "packageDescription";

		/// <summary>
		/// Returns true only if both arguments are directories and every mkdir and cp succeeds. A
		/// failure does not stop the loop, so the remaining entries are still copied. Any exception
		/// yields false.
		/// </summary>
		protected internal virtual bool copyRecursive(File source, File target, DoubleResourceBundle l10n)
		{
			try
			{
				if (source.isDirectory() && target.isDirectory())
				{
					bool ok = true;
					File[] files = source.listFiles();
					foreach (File file in files)
					{
						File fileTarget = new File(target, file.getName());
						if (file.isDirectory())
						{
							if (mkdir(fileTarget, l10n))
							{
								ok &= copyRecursive(file, fileTarget, l10n);
							}
							else
							{
								ok = false;
							}
						}
						else
						{
							ok &= cp(file, fileTarget, l10n);
						}
					}
					return ok;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Splits on each dot, so name "a.b.c" under src gives src/a/b/c, and a name without dots
		/// gives src/name; nothing is created on disk.
		/// </summary>
		protected internal virtual File getPackageDir(File srcDir, string name)
		{
			int i = name.IndexOf('.');
			while (i > -1)
			{
				srcDir = new File(srcDir, name.Substring(0, i));
				name = name.Substring(i + 1);
				i = name.IndexOf('.');
			}
			return new File(srcDir, name);
		}

		protected internal override DoubleResourceBundle getLocalization()
		{
			Class clazz = ikvm.runtime.Util.getClassFromObject(this);
			DoubleResourceBundle drb = new DoubleResourceBundle(clazz);
			DoubleResourceBundle parent = drb;
			// Each superclass bundle becomes the grand parent of the previous one, so a key
			// missing for the concrete generator is looked up in its ancestors, ending with this
			// class.
			while (clazz != ClassLiteral<AbstractGenerator>.Value)
			{
				clazz = clazz.getSuperclass();
				DoubleResourceBundle grandParent = new DoubleResourceBundle(clazz);
				parent.setGrandParent(grandParent);
				parent = grandParent;
			}
			return drb;
		}

		protected internal virtual File generatePackage(string name, string description, DoubleResourceBundle l10n)
		{
			PerformanceProjectGeneratorProperties properties = getProperties();
			File directory = properties.getFile("BaseDir");
			File srcDir = new File(directory, l10n.getValue("SRC_DIR"));
			if (!mkdir(srcDir, l10n))
			{
				return null;
			}
			return generatePackage(srcDir, name, description, l10n);
		}
	}
}
