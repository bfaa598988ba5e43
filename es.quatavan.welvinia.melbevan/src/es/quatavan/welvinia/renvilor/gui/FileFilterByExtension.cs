/*
 * File-chooser filter accepting directories and files whose name ends with a dot plus the stored
 * extension; appendExtension adds that suffix to a path. A null extension accepts every file and
 * leaves paths unchanged.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
	
	public class FileFilterByExtension : javax.swing.filechooser.FileFilter
	{

		public const char EXTENSION_BEGIN = '.';

		protected internal string extension;

		protected internal string description;

		protected internal FileFilterByExtension() : this(null, null)
		{
		}

		public FileFilterByExtension(string description) : this(null, description)
		{
		}

		public FileFilterByExtension(string extension, string description)
		{
			this.extension = extension;
			this.description = description;
		}

		public override bool accept(java.io.File file)
		{
			// A file whose parent directory no longer exists is rejected; a file with no parent
			// passes this check.
			if (file == null || (file.getParentFile() != null && !file.getParentFile().exists()))
			{
				return false;
			}
			if (file.isDirectory() || extension == null)
			{
				return true;
			}
			string name = file.getName();
			// The match is case-sensitive, so extension txt accepts a.txt but not a.TXT.
			return java.lang.String.instancehelper_endsWith(name, new java.lang.StringBuilder().append(FileFilterByExtension.EXTENSION_BEGIN).append(extension).toString());
		}

		public virtual java.io.File appendExtension(java.io.File file)
		{
			if (extension == null || file == null)
			{
				return file;
			}
			// Appends unconditionally, so a.txt becomes a.txt.txt.
			return new java.io.File(new java.lang.StringBuilder().append(file.getPath()).append(FileFilterByExtension.EXTENSION_BEGIN).append(extension).toString());
		}

		public override string getDescription()
		{
			return description;
		}

		public virtual string getExtension()
		{
			return extension;
		}

		public virtual void setDescription(string value)
		{
			description = value;
		}

		public virtual void setExtension(string value)
		{
			extension = value;
		}
	}
}
