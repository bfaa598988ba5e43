// Headless stand-in for javax.swing.JFileChooser (Swing): keeps directory, filters, mode and selection over real files; show*Dialog approves only when the caller preset a file (setSelectedFile), else it is cancelled.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.io;
using javax.swing.filechooser;

namespace javax.swing
{
	/// <summary>
	/// Tracks the current directory, the selection and the filters over real File objects, moving
	/// the current directory to a selected file's parent, and turns each show call into one line on
	/// standard error and a fixed return value.
	/// </summary>
	[Serializable]
	public class JFileChooser : JComponent
	{
		public const int OPEN_DIALOG = 0, SAVE_DIALOG = 1, CUSTOM_DIALOG = 2, CANCEL_OPTION = 1, APPROVE_OPTION = 0, ERROR_OPTION = -1, FILES_ONLY = 0, DIRECTORIES_ONLY = 1, FILES_AND_DIRECTORIES = 2;
		public const string DIRECTORY_CHANGED_PROPERTY = "directoryChanged",
			SELECTED_FILE_CHANGED_PROPERTY = "SelectedFileChangedProperty", SELECTED_FILES_CHANGED_PROPERTY = "SelectedFilesChangedProperty", FILE_FILTER_CHANGED_PROPERTY = "fileFilterChanged",
			FILE_SELECTION_MODE_CHANGED_PROPERTY = "fileSelectionChanged", DIALOG_TITLE_CHANGED_PROPERTY = "DialogTitleChangedProperty", CHOOSABLE_FILE_FILTER_CHANGED_PROPERTY = "ChoosableFileFilterChangedProperty";

		File currentDirectory, selectedFile;
		File[] selectedFiles = new File[0];
		javax.swing.filechooser.FileFilter fileFilter;
		readonly List<javax.swing.filechooser.FileFilter> filters = new List<javax.swing.filechooser.FileFilter>();
		readonly javax.swing.filechooser.FileFilter acceptAll = new AcceptAllFileFilter();
		FileSystemView fileSystemView;
		int fileSelectionMode = FILES_ONLY, dialogType = OPEN_DIALOG, returnValue = ERROR_OPTION;
		bool multiSelection, useAcceptAll;
		string dialogTitle;

		public JFileChooser() : this((File)null, null) { }
		public JFileChooser(string currentDirectoryPath) : this(currentDirectoryPath, null) { }
		public JFileChooser(File currentDirectory) : this(currentDirectory, null) { }
		public JFileChooser(File currentDirectory, FileSystemView fsv) { fileSystemView = fsv ?? FileSystemView.getFileSystemView(); setAcceptAllFileFilterUsed(true); setCurrentDirectory(currentDirectory); }
		public JFileChooser(string currentDirectoryPath, FileSystemView fsv) : this(currentDirectoryPath == null ? null : new File(currentDirectoryPath), fsv) { }
		protected JFileChooser(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual File getSelectedFile() => selectedFile;
		public virtual void setSelectedFile(File file)
		{
			File old = selectedFile; selectedFile = file;
			if (file != null)
			{
				File parent = file.getAbsoluteFile().getParentFile();
				if (file.isAbsolute() && parent != null && !(currentDirectory != null && parent.equals(currentDirectory.getAbsoluteFile()))) setCurrentDirectory(parent);
			}
			firePropertyChange(SELECTED_FILE_CHANGED_PROPERTY, old, file);
		}
		public virtual void setSelectedFiles(File[] files)
		{
			File[] old = selectedFiles;
			selectedFiles = files == null || files.Length == 0 ? new File[0] : (File[])files.Clone();
			setSelectedFile(selectedFiles.Length > 0 ? selectedFiles[0] : null);
			firePropertyChange(SELECTED_FILES_CHANGED_PROPERTY, old, selectedFiles);
		}
		public virtual File getCurrentDirectory() => currentDirectory;
		public virtual void setCurrentDirectory(File dir)
		{
			File old = currentDirectory;
			if (dir != null && !dir.exists()) dir = currentDirectory;
			if (dir == null) dir = fileSystemView.getDefaultDirectory();
			while (dir != null && !dir.isDirectory()) dir = dir.getParentFile();
			currentDirectory = dir;
			firePropertyChange(DIRECTORY_CHANGED_PROPERTY, old, dir);
		}

		string approveButtonText;
		int show(Component parent, int type)
		{
			dialogType = type;
			// The parent component is ignored and no dialog opens.
			Console.Error.WriteLine("[file dialog] " + (getDialogTitle() ?? (type == SAVE_DIALOG ? "Save" : type == CUSTOM_DIALOG ? approveButtonText : "Open")) + (selectedFile != null ? " -> " + selectedFile.getPath() : " -> cancelled"));
			if (selectedFile != null) approveSelection(); else cancelSelection();
			return returnValue;
		}
		public virtual int showOpenDialog(Component parent) => show(parent, OPEN_DIALOG);
		public virtual int showSaveDialog(Component parent) => show(parent, SAVE_DIALOG);
		public virtual int showDialog(Component parent, string approveButtonText) { this.approveButtonText = approveButtonText; return show(parent, CUSTOM_DIALOG); }
		/// <summary>
		/// Only sets the return value, whereas Swing's version also fires an ActionEvent to action
		/// listeners and closes the dialog.
		/// </summary>
		public virtual void approveSelection() { returnValue = APPROVE_OPTION; }
		public virtual void cancelSelection() { returnValue = CANCEL_OPTION; }

		public virtual string getDialogTitle() => dialogTitle;
		public virtual void setDialogTitle(string t) { string old = dialogTitle; dialogTitle = t; firePropertyChange(DIALOG_TITLE_CHANGED_PROPERTY, old, t); }
		public virtual void setFileSelectionMode(int mode)
		{
			if (mode < FILES_ONLY || mode > FILES_AND_DIRECTORIES) throw new java.lang.IllegalArgumentException("Incorrect Mode for file selection: " + mode);
			int old = fileSelectionMode; fileSelectionMode = mode; firePropertyChange(FILE_SELECTION_MODE_CHANGED_PROPERTY, old, mode);
		}

		public virtual void addChoosableFileFilter(javax.swing.filechooser.FileFilter filter)
		{
			if (filter != null && !filters.Contains(filter)) { filters.Add(filter); firePropertyChange(CHOOSABLE_FILE_FILTER_CHANGED_PROPERTY, null, filter); }
			setFileFilter(filter);
		}
		public virtual void setAcceptAllFileFilterUsed(bool b)
		{
			// Swing fires a property change for this flag, but nothing is fired here.
			useAcceptAll = b;
			filters.Remove(acceptAll);
			if (b) { filters.Insert(0, acceptAll); if (fileFilter == null) fileFilter = acceptAll; }
			else if (fileFilter == acceptAll) fileFilter = filters.Count > 0 ? filters[0] : null;
		}
		public virtual javax.swing.filechooser.FileFilter getFileFilter() => fileFilter;
		public virtual void setFileFilter(javax.swing.filechooser.FileFilter filter)
		{
			javax.swing.filechooser.FileFilter old = fileFilter; fileFilter = filter;
			if (filter != null && multiSelection && selectedFiles.Length > 0)
			{
				var kept = new List<File>(); foreach (var f in selectedFiles) if (filter.accept(f)) kept.Add(f);
				if (kept.Count != selectedFiles.Length) setSelectedFiles(kept.ToArray());
			}
			else if (filter != null && selectedFile != null && !filter.accept(selectedFile)) setSelectedFile(null);
			firePropertyChange(FILE_FILTER_CHANGED_PROPERTY, old, filter);
		}

		sealed class AcceptAllFileFilter : javax.swing.filechooser.FileFilter
		{
			public override bool accept(File f) => true;
			public override string getDescription() => "All Files";
		}
	}
}

namespace javax.swing.filechooser
{
	// Stand-ins for javax.swing.filechooser.FileFilter and FileSystemView (Swing): the view answers from the local file system.
	public abstract class FileFilter : java.lang.Object
	{
		protected FileFilter() { }
		public abstract bool accept(File f);
		public abstract string getDescription();
	}

	public abstract class FileSystemView : java.lang.Object
	{
		static readonly FileSystemView local = new Local();
		protected FileSystemView() { }
		public static FileSystemView getFileSystemView() => local;
		/// <summary>
		/// Falls back to the working directory when the user profile path is empty, whereas Swing's
		/// view asks the platform, which on Windows gives the Documents folder.
		/// </summary>
		public virtual File getDefaultDirectory() => new File(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) is string h && h.Length > 0 ? h : System.IO.Directory.GetCurrentDirectory());
		sealed class Local : FileSystemView { }
	}
}
