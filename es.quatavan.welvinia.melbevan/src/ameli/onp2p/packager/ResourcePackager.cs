using System;
using java.util;
using java.io;
using java.util.jar;
using org.apache.log4j;
using org.jdom.input;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.packager
{
	
	/// <summary>
	/// Abstract base for packagers: subclasses supply the logger, which every method here
	/// dereferences, so it must be set before any packaging call.
	/// </summary>
	public abstract class ResourcePackager
	{
		public const System.String RESOURCE_INFO_FILE_NAME = "resource_info.xml";
		protected internal Logger logger;
		
		
		/*
		* Takes a directory path and builds the list of file paths to be packaged, 
		* from that directory root.
		* Subdirectories are scanned recursively.
		*/
		private List buildFilePathList(System.String directoryPath)
		{
			ArrayList filePathList = new ArrayList();
			appendFilePathListRecursive(filePathList, new File(directoryPath));
			return filePathList;
		}
		
		/*
		* Takes a file path and writes de file into the jarOutStream, 
		* using the targetFilePath as the jar entry for the file inside
		* the package jar file.
		*/
		virtual protected internal void packageFile(System.String sourceFilePath, System.String targetFilePath, JarOutputStream jarOutStream)
		{
			try
			{
				FileInputStream fileInStream = new FileInputStream(sourceFilePath);
				BufferedInputStream inStream = new BufferedInputStream(fileInStream);
				try
				{
					JarEntry entry = new JarEntry(targetFilePath);
					jarOutStream.putNextEntry(entry);
					byte[] buffer = new byte[8192];
					int readed;
					try
					{
						// read from input stream and write into out stream
						while ((readed = inStream.read(buffer)) > 0)
						{
							jarOutStream.write(buffer, 0, readed);
						}
					}
					catch (IOException e)
					{
						if (logger.isEnabledFor(Level.FATAL))
						{
							logger.error("The file: " + sourceFilePath + " can't be readed.", e);
						}
						e.printStackTrace();
					}
				}
				catch (IOException e)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.error("The jar entry: " + targetFilePath + " can't be created.", e);
					}
					e.printStackTrace();
				}
				// Streams are closed on every path after opening, including a failed entry or
				// read; a failed open skips the file and leaves the jar untouched.
				try
				{
					fileInStream.close();
					inStream.close();
				}
				catch (IOException e)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.error("The input stream can't be closed.", e);
					}
				}
			}
			catch (FileNotFoundException e)
			{
				if (logger.isEnabledFor(Level.FATAL))
				{
					logger.error("The source file: " + sourceFilePath + " can't be opened.", e);
				}
				e.printStackTrace();
			}
		}
		
		/*
		* Takes a directory path and writes its file and subdirectories into the
		* jarOutStream, using the targetDirectoryPath as the root directory path for 
		* the files inside the package jar file.
		*/
		virtual protected internal void  packageFiles(System.String sourceDirectoryPath, System.String targetDirectoryPath, JarOutputStream jarOutStream)
		{
			// Files of a directory come before the files of its subdirectories, so jar entries
			// follow that order.
			List filePathList = buildFilePathList(sourceDirectoryPath);
			
			for (Iterator it = filePathList.iterator(); it.hasNext(); )
			{
				System.String filePath = (System.String) it.next();
				// Only the first literal occurrence of the source root is swapped, so a repeated
				// root name deeper in the path is kept as is.
				System.String targetFilePath = replaceFirstOccurrence(filePath, new File(sourceDirectoryPath).isAbsolute() ? sourceDirectoryPath : new File(sourceDirectoryPath).getAbsolutePath(), targetDirectoryPath);
				// With an empty target root the mapped path still starts with the separator;
				// stripping it gives a relative entry such as "a/b.txt" rather than "/a/b.txt".
				if ("".Equals(targetDirectoryPath))
				{
					targetFilePath = replaceFirstOccurrence(targetFilePath, File.separator, "");
				}
				packageFile(filePath, targetFilePath, jarOutStream);
			}
		}
		
		/*
		* Closes a package's jar stream, when it was opened, and its file stream; failures
		* to close are ignored.
		*/
		protected internal static void closePackageStreams(JarOutputStream jarOutStream, OutputStream fileOutStream)
		{
			try
			{
				if (jarOutStream != null)
				{
					jarOutStream.close();
				}
			}
			catch (IOException)
			{
			}
			try
			{
				fileOutStream.close();
			}
			catch (IOException)
			{
			}
		}
		
		/*
		* Replaces the first occurrence of the search text, taken literally.
		*/
		private static System.String replaceFirstOccurrence(System.String text, System.String search, System.String replacement)
		{
			int index = text.IndexOf(search, StringComparison.Ordinal);
			if (index < 0)
			{
				return text;
			}
			return text.Substring(0, index) + replacement + text.Substring(index + search.Length);
		}
		
		/*
		* Takes a directory path and builds a list with the paths of its files 
		* and subdirectories recursively, populating the fileList.
		*/
		private void  appendFilePathListRecursive(List fileList, File directory)
		{
			if (directory.isDirectory())
			{
				// listFiles can return null for an unreadable directory, which would throw here.
				File[] directoryContent = directory.listFiles();	
				for (int i = 0; i < directoryContent.Length; i++)
				{
					File file = directoryContent[i];
					if (file.isFile())
					{
						fileList.add(file.getAbsolutePath());
					}	
				}

				// Subdirectories are walked in a second pass so each level lists its own files
				// first.
				int index = 0;
				while (index < directoryContent.Length)
				{
					File file = directoryContent[index];
					if (file.isDirectory())
					{
						appendFilePathListRecursive(fileList, file);
					}
					index++;
				}
			}
		}
		
		/*
		* Returns a Element object containing the "ameli_resource_information" from the
		* resource jar package file, or null if there is any problem.
		*/
		virtual protected internal Element getResourceInfoElement(System.String packagePath)
		{
			// Every failure here returns null after logging; callers must check for null.
			if (packagePath == null)
			{
				if (logger.isEnabledFor(Level.FATAL))
				{
					logger.error("No package file to read from.");
				}
				return null;
			}
			
			try
			{
				JarFile jarFile = new JarFile(packagePath);
				try
				{
				// The description must sit at the jar root under exactly this name.
				JarEntry jarEntry = jarFile.getJarEntry(RESOURCE_INFO_FILE_NAME);
				if (jarEntry == null)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.error("The file: resource_info.xml can't be found at the jar file.");
					}
					return null;
				}
				try
				{
					InputStream infoFileStream = jarFile.getInputStream(jarEntry);
					SAXBuilder builder = new SAXBuilder();
					// External entities are turned off so the parser does not fetch or read files
					// named inside the resource description.
					builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
					builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
					Document doc = builder.build(infoFileStream);
					return doc.getRootElement();
				}
				catch (JDOMException)
				{
					if (logger.isEnabledFor(Level.FATAL))
					{
						logger.error("There was an error while parsing the XML document.");
					}
					return null;
				}
				}
				finally
				{
					try
					{
						jarFile.close();
					}
					catch (IOException)
					{
					}
				}
			}
			catch (IOException)
			{
			}
			
			if (logger.isEnabledFor(Level.FATAL))
			{
				logger.error("The resource jar package file: " + packagePath + " can't be opened.");
			}
			return null;
		}
	}
}
