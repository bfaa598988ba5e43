/*
 * Static helpers that locate, read, write and copy text and XML. The readers and writers report
 * failure by return value instead of throwing: they return the caught exception, or null on
 * success. getFileURL turns a string into a URL by trying three things in order: URL syntax, an
 * existing file, and a resource of the system class loader. read and readDocument then take that
 * URL. read and cp decode and write text as ISO-8859-1, while write(File, string) uses the
 * platform default encoding. The Element and StringBuffer overloads of write hand off to the
 * Document and string overloads.
 */
using System;
using ikvm.@internal;
using System.Runtime.CompilerServices;
using java.io;
using java.lang;
using java.net;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	public class Files : java.lang.Object
	{
		/// <summary>
		/// Returns null for a null path, and also when no step yields a URL. A path such as
		/// "data/a.xml" has no protocol, so new URL throws and the file check runs. If no such file
		/// exists, the path is looked up as a resource of the system class loader, whose
		/// getResource gives null when nothing is found.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			44, 131, 226, 70, 149, 193, 103, 136, 222, 107,
			185, 129
		})]
		public static URL getFileURL(string path)
		{
			if (path == null)
			{
				return null;
			}
			try
			{
				return new URL(path);
			}
			catch (MalformedURLException ex)
			{
			}
			try
			{
				File file = new File(path);
				if (file.exists())
				{
					return file.toURI().toURL();
				}
			}
			catch (MalformedURLException ex2)
			{
				// A file that exists but whose URI cannot become a URL ends the search here with
				// null, and the classpath is not tried.
				return null;
			}
			try
			{
				// The class loader is fetched with this class's cached caller identity.
				ClassLoader systemClassLoader = ClassLoader.getSystemClassLoader(Files.getCallerID());
				return systemClassLoader.getResource(path);
			}
			catch (MalformedURLException ex3)
			{
			}
			return null;
		}

		/// <summary>
		/// Appends to whatever buffer already holds, so pass an empty buffer to get the file alone.
		/// Each line is followed by line.separator, so "\r\n" and "\n" endings both become the
		/// platform separator, and a last line without an ending gains one. Returns null on success
		/// and otherwise the caught exception; text read before a failure stays in buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			94, 246, 69, 103, 131, 104, 177, 233, 69, 102,
			151, 129
		})]
		public static System.Exception read(URL url, StringBuffer buffer)
		{
			try
			{
				// ISO-8859-1 maps every byte to one char, so no input byte fails to decode.
				BufferedReader bufferedReader = new BufferedReader(new InputStreamReader(url.openStream(), "ISO-8859-1"));
				for (string text = bufferedReader.readLine(); text != null; text = bufferedReader.readLine())
				{
					buffer.append(text);
					buffer.append(java.lang.System.getProperty("line.separator"));
				}
				bufferedReader.close();
			}
			catch (System.Exception ex)
			{
				return ByteCodeHelper.MapException<System.Exception>(ex, 0);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 114, 134, 237, 70
		})]
		public static System.Exception write(File file, StringBuffer content)
		{
			if (file == null || content == null)
			{
				return new Throwable("Can't write in a 'null' file or with 'null' content.");
			}
			return Files.write(file, content.toString());
		}

		/// <summary>
		/// Creates or overwrites file with content in the platform's default encoding. A null
		/// argument yields a Throwable without touching the file, and an I/O failure is returned as
		/// the caught exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 70, 134, 235, 72, 210, 103, 166, 151, 129
		})]
		public static System.Exception write(File file, string content)
		{
			if (file == null || content == null)
			{
				return new Throwable("Can't write in a 'null' file or with 'null' content.");
			}
			try
			{
				PrintWriter printWriter = new PrintWriter(new BufferedWriter(new FileWriter(file)), true);
				printWriter.print(content);
				printWriter.close();
			}
			catch (System.Exception ex)
			{
				return ByteCodeHelper.MapException<System.Exception>(ex, 0);
			}
			return null;
		}

		/// <summary>
		/// Writes the document indented by two spaces per level, with an ISO-8859-1 declaration,
		/// replacing any existing file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 191, 134, 235, 72, 112, 113, 177, 146, 104,
			102, 151, 129
		})]
		public static System.Exception write(File file, Document document)
		{
			if (file == null || document == null)
			{
				return new Throwable("Can't write in a 'null' file or with 'null' document.");
			}
			try
			{
				XMLOutputter xMLOutputter = new XMLOutputter(Format.getPrettyFormat());
				xMLOutputter.getFormat().setIndent("  ");
				// The declared XML encoding is the one the writer below writes in.
				xMLOutputter.getFormat().setEncoding("ISO-8859-1");
				PrintWriter printWriter = new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(file), "ISO-8859-1")), true);
				xMLOutputter.output(document, printWriter);
				printWriter.close();
			}
			catch (System.Exception ex)
			{
				return ByteCodeHelper.MapException<System.Exception>(ex, 0);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(79)]
		public Files()
		{
		}

		/// <summary>
		/// Copies as text, so line separators are normalised by read; the other bytes are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 139, 102, 104, 131, 194
		})]
		public static System.Exception cp(URL source, File target)
		{
			StringBuffer stringBuffer = new StringBuffer();
			System.Exception ex = Files.read(source, stringBuffer);
			// A failed read returns before target is opened, so an existing target is left as it
			// was.
			if (ex != null)
			{
				return ex;
			}
			// The text is written back in the ISO-8859-1 that read decodes, not in the default
			// encoding of write, so the copy keeps the bytes of the source.
			try
			{
				PrintWriter printWriter = new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(target), "ISO-8859-1")), true);
				printWriter.print(stringBuffer.toString());
				printWriter.close();
			}
			catch (System.Exception ex2)
			{
				return ByteCodeHelper.MapException<System.Exception>(ex2, 0);
			}
			return null;
		}

		/// <summary>
		/// content becomes the root of a new Document, which JDOM refuses for an element that
		/// already has a parent, so pass a detached element or a clone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 166, 134, 237, 70
		})]
		public static System.Exception write(File file, Element content)
		{
			if (file == null || content == null)
			{
				return new Throwable("Can't write in a 'null' file or with 'null' content.");
			}
			return Files.write(file, new Document(content));
		}

		/// <summary>
		/// Parses the XML at path with external general and parameter entities turned off, so
		/// entity references to other resources are not loaded. Any failure, including a parse
		/// error, is swallowed and gives null, as does a null path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 230, 131, 226, 70, 102, 156, 129
		})]
		public static Document readDocument(URL path)
		{
			if (path == null)
			{
				return null;
			}
			try
			{
				SAXBuilder sAXBuilder = new SAXBuilder();
				sAXBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				sAXBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				return sAXBuilder.build(path);
			}
			catch (System.Exception ex)
			{
				ByteCodeHelper.MapException<System.Exception>(ex, (ByteCodeHelper.MapFlags)2);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 7, 131, 194
		})]
		public static string packageToFile(string packageName)
		{
			if (packageName == null)
			{
				return null;
			}
			// The regex "\\." matches a literal dot, and the backslash before the separator keeps
			// a "\" separator literal in the replacement. "a.b.c" becomes "a/b/c" where the
			// separator is "/" and "a\b\c" where it is "\".
			return java.lang.String.instancehelper_replaceAll(packageName, "\\.", "\\" + java.lang.System.getProperty("file.separator"));
		}

		/// <summary>
		/// Creates the shared instance on first use and returns that same one afterwards.
		/// </summary>
		[SpecialName]
		private static CallerID getCallerID()
		{
			if (Files.callerID == null)
			{
				Files.callerID = new Files.CallerIDImpl();
			}
			return Files.callerID;
		}

		[SpecialName]
		private static CallerID callerID;

		private sealed class CallerIDImpl : CallerID
		{
			[LineNumberTable(new byte[] { 159 })]
			internal CallerIDImpl()
			{
			}
		}
	}
}
