/*
 * Keeps timestamped backup copies of files in one directory and prunes them against a file-count
 * limit and a total-size limit. Backups of a source file are found by name alone. Each name is the
 * current time in milliseconds followed by a suffix built from the file's absolute path, and a
 * SuffixFileNameFilter matches that suffix. nextBackupFileFor first trims the whole directory to
 * the size cap, then trims this file's backups to the count cap. Only then does it return the path
 * for the next backup, and it does not create that file.
 */
#pragma warning disable 626
namespace es.quatavan.welvinia.renvilor.app
{
	using System;
	using java = global::java;
	
	
	
	public abstract class BackupTask : java.util.TimerTask
	{
		/// <summary>
		/// Suffix used when no source file is given, so all nameless backups share one group.
		/// </summary>
		public const string WITHOUT_NAME = "-WITHOUT_NAME";
		
		
		
		/// <summary>
		/// Largest number of backups kept per source file; the default of int.MaxValue leaves the
		/// count uncapped.
		/// </summary>
		protected internal int maxFiles;
		
		
		
		/// <summary>
		/// Cap on the summed length in bytes of every file in the backup directory, not just one
		/// source's backups; defaults to long.MaxValue.
		/// </summary>
		protected internal long maxCapacity;
		
		
		
		protected internal java.io.File backupDirectory;
		
        public BackupTask(java.io.File backupDirectory)
        {
            this.setBackupDirectory(backupDirectory);
            this.maxFiles = System.Int32.MaxValue;
            this.maxCapacity = System.Int64.MaxValue;
        }
		
		
		
		
		public virtual java.io.File getBackupDirectory()
		{
			return backupDirectory;
		}
		
		public virtual void  setBackupDirectory(java.io.File backupDirectory)
		{
			this.backupDirectory = backupDirectory;
		}
		
		
		
		
		public virtual int getMaxFiles()
		{
			return maxFiles;
		}
		
		public virtual void  setMaxFiles(int maxFiles)
		{
			this.maxFiles = maxFiles;
		}
		
		
		
		
		public virtual long getMaxCapacity()
		{
			return maxCapacity;
		}
		
		public virtual void  setMaxCapacity(long maxCapacity)
		{
			this.maxCapacity = maxCapacity;
		}
		
		
		
		public virtual java.io.File[] getBackupsOf(java.io.File file)
		{
            return backupDirectory.listFiles(new SuffixFileNameFilter(this, buildBackupSuffix(file)));
        }

		
		
		public virtual java.io.File nextBackupFileFor(java.io.File file)
		{
			verifyMaxCapacityLimit();
			verifyMaxFilesLimit(file);
			System.String filename = System.Convert.ToString(java.lang.System.currentTimeMillis()) + buildBackupSuffix(file);
			return new java.io.File(backupDirectory, filename);
		}
		
		
		
		
		
		/// <summary>
		/// Sums the length of all files in the directory, then deletes them in comparator order
		/// until the sum is no longer above maxCapacity. Example: with a cap of 100 and files of
		/// 40, 50 and 30 bytes, the total is 120; deleting the first (40) leaves 80 and the loop
		/// stops. The file about to be written does not exist yet, so its size is not counted.
		/// </summary>
		protected internal virtual void  verifyMaxCapacityLimit()
		{
			long total = 0;
			java.io.File[] files = backupDirectory.listFiles();
			int length = files.Length;
			
			//Compute the resulting size of the backup directory
			for (int i = 0; i < length; i++)
			{
				total += files[i].length();
			}
			
			if (maxCapacity < total)
			{
				//Sort the files by the last modify time
				java.util.Arrays.sort(files, new FileLastModifiedComparator());
				
				//Iterate deletion from the space left from its resulting size
				for (int i = 0; i < length && maxCapacity < total; i++)
				{
					total -= files[i].length();
					files[i].delete();
				}
			}
		}
		
		
		
		
		protected internal virtual void  verifyMaxFilesLimit(java.io.File file)
		{
			java.io.File[] backups = getBackupsOf(file);
			int length = backups.Length;
			
			// Example: maxFiles 3 with 5 existing backups gives a surplus of 2, so the first two
			// in sorted order are deleted and 3 remain.
			if (maxFiles < length)
			{
				//Sort the backups by the last modify time
				java.util.Arrays.sort(backups, new FileLastModifiedComparator());
				
				//Delete the backups that exceed the limit
				int surplus = length - maxFiles;
				for (int i = 0; i < surplus; i++)
				{
					backups[i].delete();
				}
			}
		}
		
		
		
		
		/// <summary>
		/// Flattens the absolute path into one name part. Spaces become underscores, then each
		/// separator becomes '!', and a '-' is prefixed; the separator is escaped because
		/// replaceAll takes a regex. Example: /home/my docs/a.txt gives -!home!my_docs!a.txt, so
		/// the backup is named &lt;millis&gt;-!home!my_docs!a.txt.
		/// </summary>
		protected internal virtual System.String buildBackupSuffix(java.io.File file)
		{
			if (file == null)
				return WITHOUT_NAME;
			System.String suffix = file.getAbsolutePath();
			suffix = global::java.lang.String.instancehelper_replaceAll(suffix, " ", "_");
			suffix = global::java.lang.String.instancehelper_replaceAll(suffix, new System.Text.StringBuilder().Append("\\").Append(java.io.File.separator).ToString(), "!");
			suffix = new System.Text.StringBuilder().Append('-').Append(suffix).ToString();
			return suffix;
		}
		
		
		
		
		/// <summary>
		/// Returns the newest backup (the last after sorting by last modified time); null when
		/// there are no backups.
		/// </summary>
		public virtual java.io.File getLastBackupOf(java.io.File file)
		{
			java.io.File[] backups = getBackupsOf(file);
			int length = backups.Length;
			
			if (length > 1)
			{
				//Sort the backups by the last modify time
				java.util.Arrays.sort(backups, new FileLastModifiedComparator());
				return backups[length - 1];
			}
			else if (length == 1)
			{
				return backups[0];
			}
			
			return null;
		}
		
		
		
		public class SuffixFileNameFilter : java.lang.Object, java.io.FilenameFilter
		{
			protected internal string suffix;
			
            internal BackupTask owner;

            public SuffixFileNameFilter(BackupTask bt, System.String suffix)
            {
                this.owner = bt;
                this.suffix = suffix;
            }
			
			
			
			public virtual bool accept(java.io.File dir, System.String name)
			{
				return global::java.lang.String.instancehelper_endsWith(name, suffix);
			}
		}
	}
}
