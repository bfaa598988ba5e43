/*
 * Chooses one of three tools by name, taken from the first command-line argument or, when there is
 * none, from a Swing input dialog. It then hands control to MainLauncher.main with an argument
 * array built for that tool. Each launch method finds the etc directory through getETCDirectory,
 * which scans the class path for amWater.jar and takes the folder two levels above it. It then
 * turns configuration file names in that directory into absolute paths. An unknown name prints
 * usage to standard error and ends the process with status 1, and cancelling the dialog ends it
 * with status 0.
 */
using System;
using IKVM;
using System.Runtime.CompilerServices;
namespace es
{
	namespace quatavan
	{
		namespace welvinia
		{
			namespace avi
			{
				namespace amwater
				{
					using File = java.io.File;
					using JarFile = java.util.jar.JarFile;
					using StringTokenizer = java.util.StringTokenizer;
					using MainLauncher = es.quatavan.welvinia.melbevan.MainLauncher;
					using MethodImplAttribute = System.Runtime.CompilerServices.MethodImplAttribute;
					
					public class Main:System.Object
					{
						[MethodImpl(MethodImplOptions.NoInlining)]
						[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 65, 102, 108, 108, 104, 104, 104, 105, 105, 230, 59, 225, 72, 134 })]
						private static void  launchAMELI()
						{
							// A null result here still yields File objects, because with a null
							// parent the File constructor treats the child name as a path of its
							// own, relative to the working directory.
							java.io.File etcDir = getETCDirectory();
							
							java.io.File properties = new java.io.File(etcDir, "log4j.properties");
							java.io.File config = new java.io.File(etcDir, "AMELIConfiguration.xml");
							
							// The tool name leads the array, followed by the -log4j flag with the
							// logging properties path, then the configuration path and the -event
							// flag.
							System.String[] args = new System.String[]{ AMELI, "-log4j", properties.getAbsolutePath(), config.getAbsolutePath(), "-event" };
							
							es.quatavan.welvinia.melbevan.MainLauncher.main(args);
						}
						
						[MethodImpl(MethodImplOptions.NoInlining)]
						[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 85, 117, 104, 104, 7, 193, 134 })]
						private static void  launchIslander()
						{
							java.io.File etcDir = getETCDirectory();
							
							java.io.File config = new java.io.File(etcDir, "EInstitution.xml");
							
							// Only the tool name and one configuration path are passed, with no
							// logging options.
							System.String[] args = new System.String[]{ ISLANDER, config.getAbsolutePath() };
							
							es.quatavan.welvinia.melbevan.MainLauncher.main(args);
						}
						
						[MethodImpl(MethodImplOptions.NoInlining)]
						[IKVM.Attributes.LineNumberTable(new byte[]{ 160, 99, 117, 104, 104, 7, 193, 134 })]
						private static void  launchABuilder()
						{
							java.io.File etcDir = getETCDirectory();
							
							java.io.File config = new java.io.File(etcDir, "ABuilder.xml");
							
							// This is the same two-element form as launchIslander, differing only
							// in tool name and configuration file.
							System.String[] args = new System.String[]{ ABUILDER, config.getAbsolutePath() };
							
							es.quatavan.welvinia.melbevan.MainLauncher.main(args);
						}
						
						/// <summary>The directory etc/ must be with the same level than dist/, build/ and src/ </summary>
						[MethodImpl(MethodImplOptions.NoInlining)]
						[IKVM.Attributes.LineNumberTable(new byte[]{ 103, 106, 106, 225, 61, 230, 69, 127, 0, 130, 103, 137, 113, 238, 58, 232, 75 })]
						private static java.io.File getETCDirectory()
						{
							// Class path entries are split on the platform path separator (':' or
							// ';'), and false keeps the separators out of the tokens.
							java.util.StringTokenizer st = new java.util.StringTokenizer(java.lang.System.getProperty("java.class.path"), java.lang.System.getProperty("path.separator"), false);
							// Prefixing the file separator means an entry matches only when
							// amWater.jar is a whole file name at the end of a path, so a bare
							// entry such as amWater.jar with no folder does not match.
							System.String path = new java.lang.StringBuilder().append(java.io.File.separator + "amWater.jar").toString();
							
							// Find the location of jar amWater.jar
							while (st.hasMoreTokens())
							{
								System.String location = st.nextToken();
								// The comparison is ordinal and case-sensitive, and the first
								// matching entry wins.
								if (location.EndsWith(path, System.StringComparison.Ordinal))
								{
									// Worked example: /opt/app/dist/amWater.jar gives parent
									// /opt/app/dist and grandparent /opt/app, so the result is
									// /opt/app/etc. If the jar sits less than two levels deep,
									// getParentFile returns null and etc is built from the name
									// alone.
									java.io.File dir = new java.io.File(location).getParentFile().getParentFile();
									return new java.io.File(dir, "etc");
								}
							}
							// This is reached when no entry matches, and callers pass the null
							// straight into the File constructor.
							return null;
						}
						
						[MethodImpl(MethodImplOptions.NoInlining)]
						[IKVM.Attributes.LineNumberTable(63)]
						public Main()
						{
						}
						
						/// <summary>
						/// These three names are the values accepted as the first argument and
						/// offered in the dialog.
						/// </summary>
						public const System.String AMELI = "ameli";
						public const System.String ISLANDER = "islander";
						public const System.String ABUILDER = "abuilder";
						
						/// <summary> Looks for valid parameters tool name = {ameli,islander} that will be the
						/// tool to start
						/// 
						/// 
						/// </summary>
						/// <param name="argv">
						/// </param>
						[MethodImpl(MethodImplOptions.NoInlining)]
						[IKVM.Attributes.LineNumberTable(new byte[]{ 47, 98, 136, 230, 69, 97, 101, 101, 97, 97, 126, 229, 57, 230, 74, 136, 201, 198, 141, 135, 141, 135, 141, 199, 127, 10, 101, 37, 165, 166 })]
						public static void  main(params System.String[] argv)
						{
							// Only the first argument is read, and any further arguments are
							// ignored.
							System.String toolName = null;
							if (argv != null && argv.Length > 0)
							{
								toolName = argv[0];
							}
							else
							{
								// The call blocks until the user picks one of Islander, ABuilder
								// or AMELI (Islander preselected) or closes the dialog.
								System.Object res = javax.swing.JOptionPane.showInputDialog(/*Default frame*/ null, "Choose the MELBEVAN tool to launch", "Select tool", javax.swing.JOptionPane.PLAIN_MESSAGE, /*Default icon.*/ null, new System.Object[]{ISLANDER, ABUILDER, AMELI}, /*Default option selected.*/ ISLANDER);
								// A closed or cancelled dialog returns null, which fails this
								// test, so the process exits with status 0.
								if (res is System.String)
								{
									toolName = (System.String) res;
								}
								else
								{
									java.lang.System.exit(0);
								}
							}
							//Tool selected
							if (AMELI.Equals(toolName))
							{
								// Each comparison starts from the constant, so a null argv[0]
								// cannot throw and instead reaches the error branch. Matching is
								// exact and case-sensitive.
								launchAMELI();
							}
							else if (ISLANDER.Equals(toolName))
							{
								launchIslander();
							}
							else if (ABUILDER.Equals(toolName))
							{
								launchABuilder();
							}
							else
							{
								java.io.PrintStream tmpPrintStream;
								tmpPrintStream = java.lang.System.err;
								System.String tmpString;
								// The unrecognised name is shown in single quotes.
								tmpString = new java.lang.StringBuilder().append("It does not known how to launch \'").append(toolName).append(new System.Char[]{ '\'' }).toString();
								tmpPrintStream.println(tmpString);
								java.lang.System.err.println("\n You could call with: " + AMELI + "," + ISLANDER + " or " + ABUILDER + ".");
								// Exit status 1 reports the unknown tool name to the caller.
								java.lang.System.exit(1);
							}
						}
					}
				}
			}
		}
	}
}
