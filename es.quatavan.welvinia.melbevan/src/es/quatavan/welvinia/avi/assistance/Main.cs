/*
 * Selects one of three tools by name and hands control to MainLauncher.main with arguments
 * specific to that tool. The name comes from the first command-line argument, or from a Swing
 * choice dialog when no argument is given. Each launch method finds the install's etc directory
 * through getETCDirectory and passes absolute paths to configuration files inside it. An unknown
 * name prints usage to standard error and exits with status 1; cancelling the dialog exits with
 * status 0.
 */
using System;
using System.Text;
using System.IO;
namespace es.quatavan.welvinia.avi.assistance
{
	public class Main : java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			160, 65, 102, 108, 108, 104, 104, 104, 105, 105,
			230, 59, 225, 72, 134
		})]
		private static void launchAMELI()
		{
			// If no Assistance.jar entry is found this is null, and java.io.File then resolves the
			// file names against the working directory.
			java.io.File eTCDirectory = Main.getETCDirectory();
			java.io.File file = new java.io.File(eTCDirectory, "log4j.properties");
			java.io.File file2 = new java.io.File(eTCDirectory, "AMELIConfiguration.xml");
			// Arguments in order: the tool name, -log4j followed by the logging file, the AMELI
			// configuration path, then the -event flag.
			string[] args = new string[]
			{
				"ameli",
				"-log4j",
				file.getAbsolutePath(),
				file2.getAbsolutePath(),
				"-event"
			};
			es.quatavan.welvinia.melbevan.MainLauncher.main(args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			160, 85, 117, 104, 104, 7, 193, 134
		})]
		private static void launchIslander()
		{
			java.io.File file = new java.io.File(Main.getETCDirectory(), "EInstitution.xml");
			string[] args = new string[]
			{
				"islander",
				file.getAbsolutePath()
			};
			es.quatavan.welvinia.melbevan.MainLauncher.main(args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			160, 99, 117, 104, 104, 7, 193, 134
		})]
		private static void launchABuilder()
		{
			java.io.File file = new java.io.File(Main.getETCDirectory(), "ABuilder.xml");
			string[] args = new string[]
			{
				"abuilder",
				file.getAbsolutePath()
			};
			es.quatavan.welvinia.melbevan.MainLauncher.main(args);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			103, 106, 106, 225, 61, 230, 69, 127, 0, 130,
			103, 137, 113, 238, 58, 232, 75
		})]
		private static java.io.File getETCDirectory()
		{
			// Splits the class path on the platform separator (':' or ';') without returning the
			// delimiters; the first matching entry wins.
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(java.lang.System.getProperty("java.class.path"), java.lang.System.getProperty("path.separator"), false);
			string jarName = new java.lang.StringBuilder().append(java.io.File.separator).append("Assistance.jar").toString();
			while (stringTokenizer.hasMoreTokens())
			{
				string entry = stringTokenizer.nextToken();
				// Requiring the separator before the name means an entry such as MyAssistance.jar
				// does not match.
				if (java.lang.String.instancehelper_endsWith(entry, jarName))
				{
					// The jar is expected one level below the install root, e.g.
					// /opt/tool/lib/Assistance.jar gives /opt/tool, so the result is
					// /opt/tool/etc.
					java.io.File installDirectory = new java.io.File(entry).getParentFile().getParentFile();
					return new java.io.File(installDirectory, "etc");
				}
			}
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(63)]
		public Main()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[]
		{
			47, 98, 136, 230, 69, 97, 101, 101, 97, 97,
			126, 229, 57, 230, 74, 136, 201, 198, 141, 135,
			141, 135, 141, 199, 127, 10, 101, 37, 165, 166
		})]
		public static void main(params string[] argv)
		{
			string text = null;
			// Only argv[0] is read; extra arguments are ignored.
			if (argv != null && argv.Length > 0)
			{
				text = argv[0];
			}
			else
			{
				// Offers the three tool names with islander preselected; closing or cancelling
				// returns null.
				object choice = javax.swing.JOptionPane.showInputDialog(null, "Choose the MELBEVAN tool to launch", "Select tool", javax.swing.JOptionPane.PLAIN_MESSAGE, null, new object[]
				{
					"islander",
					"abuilder",
					"ameli"
				}, "islander");
				// A null result fails this check, so cancelling exits with status 0.
				if (choice is string)
				{
					text = (string)choice;
				}
				else
				{
					java.lang.System.exit(0);
				}
			}
			// Comparisons are case-sensitive, so "AMELI" falls through to the usage message.
			if (java.lang.String.instancehelper_equals("ameli", text))
			{
				Main.launchAMELI();
			}
			else
			{
				if (java.lang.String.instancehelper_equals("islander", text))
				{
					Main.launchIslander();
				}
				else
				{
					if (java.lang.String.instancehelper_equals("abuilder", text))
					{
						Main.launchABuilder();
					}
					else
					{
						java.lang.System.err.println(new java.lang.StringBuilder().append("It does not known how to launch '").append(text).append("'").toString());
						java.lang.System.err.println("\n You could call with: ameli,islander or abuilder.");
						java.lang.System.exit(1);
					}
				}
			}
		}

		/// <summary>
		/// main and the dialog use the same names as literals, so changing a constant alone does
		/// not change what main accepts.
		/// </summary>
		public const string AMELI = "ameli";

		public const string ISLANDER = "islander";

		public const string ABUILDER = "abuilder";
	}
}
