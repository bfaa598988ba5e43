/*
 * Turns an 'ejsSimulator' element into an EJSSimulatorInterface. The jar path is resolved in three
 * steps: as written, then relative to the given directory, then against the JVM class path through
 * searchPathInClassPath. It returns null for a null element, a wrong element name, or a missing
 * simulationJarPath child.
 */
using System;
using java.io;
using java.util;
using org.jdom;
using es.quatavan.welvinia.melbevan.oms.simulator.ejs;

namespace es.quatavan.welvinia.melbevan.oms.xml
{
	public class XMLEJSSimulatorFormatter : Object
	{
		public const string ELEMENT_NAME = "ejsSimulator";
		public const string SIMULATION_JAR_PATH = "simulationJarPath";

		/// <summary>
		/// Walks the class path entries in order and returns the first match. A match is an entry
		/// whose file name equals the jar's name, or a readable file inside the entry's parent
		/// folder found by the jar's name or by the full jarPath. For example, jarPath 'sims/a.jar'
		/// with the entry 'lib/x.jar' tries 'lib/a.jar' and then 'lib/sims/a.jar'. With no match,
		/// jarPath is returned unchanged.
		/// </summary>
		protected internal static string searchPathInClassPath(string jarPath)
		{
			File f = new File(jarPath);

			StringTokenizer st = new StringTokenizer(java.lang.System.getProperty("java.class.path"), java.lang.System.getProperty("path.separator"));
			while (st.hasMoreTokens())
			{
				string s = st.nextToken();
				File f2 = new File(s);

				if (java.lang.String.instancehelper_equals(f2.getName(), f.getName()))
				{
					return s;
				}

				// Si no encuentra la carpeta, piensa que no especifica la carpeta,
				// e intenta encontrar la librería en la carpeta.
				try
				{
					f = new File(f2.getParent(), f.getName());
					if (f.canRead())
					{
						return f.toString();
					}

					f = new File(f2.getParent(), jarPath);
					if (f.canRead())
					{
						return f.toString();
					}
				}
				catch (System.Exception)
				{
				}
			}

			return jarPath;
		}

		public static EJSSimulatorInterface toEJSSimulatorInterface(Element element, File directory)
		{
			if (element == null)
			{
				return null;
			}

			string name = element.getName();
			if (!java.lang.String.instancehelper_equals(name, ELEMENT_NAME))
			{
				return null;
			}

			Element simulationJarPathElement = element.getChild(SIMULATION_JAR_PATH);
			if (simulationJarPathElement == null)
			{
				return null;
			}

			string jarPath = simulationJarPathElement.getTextTrim();
			try
			{
				File f = new File(jarPath);
				if (!f.canRead())
				{
					f = new File(directory, jarPath);
					if (f.canRead())
					{
						jarPath = f.toString();
					}
					else
					{
						jarPath = searchPathInClassPath(jarPath);
					}
				}
			}
			catch (System.Exception)
			{
			}

			return new EJSSimulatorInterface(jarPath);
		}
	}
}
