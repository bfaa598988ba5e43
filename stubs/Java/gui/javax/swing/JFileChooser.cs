// Headless stand-in for javax.swing.JFileChooser (Swing): keeps directory, filters, mode and selection over real files; show*Dialog approves only when the caller preset a file (setSelectedFile) or queued one in JFileChooser.answers, else it is cancelled.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using java.io;
using javax.swing.filechooser;

namespace javax.swing
{
	[Serializable]
	public class JFileChooser : JComponent
	{
		public const int OPEN_DIALOG = 0, SAVE_DIALOG = 1, CUSTOM_DIALOG = 2, CANCEL_OPTION = 1, APPROVE_OPTION = 0, ERROR_OPTION = -1, FILES_ONLY = 0, DIRECTORIES_ONLY = 1, FILES_AND_DIRECTORIES = 2;
		public const string CANCEL_SELECTION = "CancelSelection", APPROVE_SELECTION = "ApproveSelection", DIRECTORY_CHANGED_PROPERTY = "directoryChanged",
			SELECTED_FILE_CHANGED_PROPERTY = "SelectedFileChangedProperty", SELECTED_FILES_CHANGED_PROPERTY = "SelectedFilesChangedProperty", FILE_FILTER_CHANGED_PROPERTY = "fileFilterChanged",
			FILE_SELECTION_MODE_CHANGED_PROPERTY = "fileSelectionChanged", DIALOG_TITLE_CHANGED_PROPERTY = "DialogTitleChangedProperty", CHOOSABLE_FILE_FILTER_CHANGED_PROPERTY = "ChoosableFileFilterChangedProperty";

		// Files played for the user, one per dialog shown; a null entry cancels that dialog.
		public static readonly Queue<File> answers = new Queue<File>();

		File currentDirectory, selectedFile;
		File[] selectedFiles = new File[0];
		javax.swing.filechooser.FileFilter fileFilter;
		readonly List<javax.swing.filechooser.FileFilter> filters = new List<javax.swing.filechooser.FileFilter>();
		readonly javax.swing.filechooser.FileFilter acceptAll = new AcceptAllFileFilter();
		FileSystemView fileSystemView;
		int fileSelectionMode = FILES_ONLY, dialogType = OPEN_DIALOG, returnValue = ERROR_OPTION;
		bool multiSelection, useAcceptAll, fileHiding = true, controlButtons = true;
		string dialogTitle, approveButtonText, approveButtonToolTipText;
		JComponent accessory;

		public JFileChooser() : this((File)null, null) { }
		public JFileChooser(string currentDirectoryPath) : this(currentDirectoryPath, null) { }
		public JFileChooser(File currentDirectory) : this(currentDirectory, null) { }
		public JFileChooser(FileSystemView fsv) : this((File)null, fsv) { }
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
		public virtual File[] getSelectedFiles() => (File[])selectedFiles.Clone();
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
		public virtual void changeToParentDirectory() { File p = currentDirectory?.getParentFile(); if (p != null) setCurrentDirectory(p); }
		public virtual void rescanCurrentDirectory() { }
		public virtual void ensureFileIsVisible(File f) { }

		int show(Component parent, int type)
		{
			dialogType = type;
			File answer = null; bool scripted;
			lock (answers) { scripted = answers.Count > 0; if (scripted) answer = answers.Dequeue(); }
			if (scripted) { if (answer != null) setSelectedFile(answer); else { cancelSelection(); return returnValue; } }
			Console.Error.WriteLine("[file dialog] " + (getDialogTitle() ?? (type == SAVE_DIALOG ? "Save" : "Open")) + (selectedFile != null ? " -> " + selectedFile.getPath() : " -> cancelled"));
			if (selectedFile != null) approveSelection(); else cancelSelection();
			return returnValue;
		}
		public virtual int showOpenDialog(Component parent) => show(parent, OPEN_DIALOG);
		public virtual int showSaveDialog(Component parent) => show(parent, SAVE_DIALOG);
		public virtual int showDialog(Component parent, string approveButtonText) { if (approveButtonText != null) setApproveButtonText(approveButtonText); return show(parent, CUSTOM_DIALOG); }
		public virtual void approveSelection() { returnValue = APPROVE_OPTION; fireActionPerformed(APPROVE_SELECTION); }
		public virtual void cancelSelection() { returnValue = CANCEL_OPTION; fireActionPerformed(CANCEL_SELECTION); }
		public virtual void addActionListener(ActionListener l) => addL(typeof(ActionListener), l);
		public virtual void removeActionListener(ActionListener l) => removeL(typeof(ActionListener), l);
		public virtual ActionListener[] getActionListeners() => getL<ActionListener>();
		protected virtual void fireActionPerformed(string command)
		{
			var e = new ActionEvent(this, ActionEvent.ACTION_PERFORMED, command, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
			foreach (var l in getL<ActionListener>()) l.actionPerformed(e);
		}

		public virtual int getDialogType() => dialogType;
		public virtual void setDialogType(int t) { dialogType = t; }
		public virtual string getDialogTitle() => dialogTitle;
		public virtual void setDialogTitle(string t) { string old = dialogTitle; dialogTitle = t; firePropertyChange(DIALOG_TITLE_CHANGED_PROPERTY, old, t); }
		public virtual string getApproveButtonText() => approveButtonText;
		public virtual void setApproveButtonText(string t) { approveButtonText = t; }
		public virtual void setApproveButtonToolTipText(string t) { approveButtonToolTipText = t; }
		public virtual void setApproveButtonMnemonic(int m) { }
		public virtual void setControlButtonsAreShown(bool b) { controlButtons = b; }
		public virtual void setAccessory(JComponent c) { accessory = c; }
		public virtual JComponent getAccessory() => accessory;
		public virtual int getFileSelectionMode() => fileSelectionMode;
		public virtual void setFileSelectionMode(int mode)
		{
			if (mode < FILES_ONLY || mode > FILES_AND_DIRECTORIES) throw new java.lang.IllegalArgumentException("Incorrect Mode for file selection: " + mode);
			int old = fileSelectionMode; fileSelectionMode = mode; firePropertyChange(FILE_SELECTION_MODE_CHANGED_PROPERTY, old, mode);
		}
		public virtual bool isFileSelectionEnabled() => fileSelectionMode != DIRECTORIES_ONLY;
		public virtual bool isDirectorySelectionEnabled() => fileSelectionMode != FILES_ONLY;
		public virtual void setMultiSelectionEnabled(bool b) { multiSelection = b; }
		public virtual bool isMultiSelectionEnabled() => multiSelection;
		public virtual void setFileHidingEnabled(bool b) { fileHiding = b; }
		public virtual bool isFileHidingEnabled() => fileHiding;
		public virtual FileSystemView getFileSystemView() => fileSystemView;
		public virtual void setFileSystemView(FileSystemView fsv) { fileSystemView = fsv; }

		public virtual void addChoosableFileFilter(javax.swing.filechooser.FileFilter filter)
		{
			if (filter != null && !filters.Contains(filter)) { filters.Add(filter); firePropertyChange(CHOOSABLE_FILE_FILTER_CHANGED_PROPERTY, null, filter); }
			setFileFilter(filter);
		}
		public virtual bool removeChoosableFileFilter(javax.swing.filechooser.FileFilter f)
		{
			if (!filters.Remove(f)) return false;
			if (getFileFilter() == f) setFileFilter(useAcceptAll ? acceptAll : filters.Count > 0 ? filters[0] : null);
			return true;
		}
		public virtual void resetChoosableFileFilters() { filters.Clear(); setFileFilter(null); if (useAcceptAll) addChoosableFileFilter(acceptAll); }
		public virtual javax.swing.filechooser.FileFilter[] getChoosableFileFilters() => filters.ToArray();
		public virtual javax.swing.filechooser.FileFilter getAcceptAllFileFilter() => acceptAll;
		public virtual bool isAcceptAllFileFilterUsed() => useAcceptAll;
		public virtual void setAcceptAllFileFilterUsed(bool b)
		{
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
		public virtual bool accept(File f) => fileFilter == null || fileFilter.accept(f);
		public virtual string getName(File f) => f?.getName();
		public virtual string getDescription(File f) => f?.getName();
		public virtual bool isTraversable(File f) => f != null && f.isDirectory();

		sealed class AcceptAllFileFilter : javax.swing.filechooser.FileFilter
		{
			public override bool accept(File f) => true;
			public override string getDescription() => "All Files";
		}
	}
}

namespace javax.swing.filechooser
{
	// Stand-ins for javax.swing.filechooser.FileFilter, FileNameExtensionFilter and FileSystemView (Swing): filters really match; the view answers from the local file system.
	public abstract class FileFilter : java.lang.Object
	{
		protected FileFilter() { }
		public abstract bool accept(File f);
		public abstract string getDescription();
	}

	public sealed class FileNameExtensionFilter : FileFilter
	{
		readonly string description; readonly string[] extensions;
		public FileNameExtensionFilter(string description, params string[] extensions)
		{
			if (extensions == null || extensions.Length == 0) throw new java.lang.IllegalArgumentException("Extensions must be non-null and not empty");
			this.description = description; this.extensions = Array.ConvertAll(extensions, e => e.ToLowerInvariant());
		}
		public override bool accept(File f)
		{
			if (f == null) return false;
			if (f.isDirectory()) return true;
			string name = f.getName(); int i = name.LastIndexOf('.');
			if (i <= 0 || i == name.Length - 1) return false;
			return Array.IndexOf(extensions, name.Substring(i + 1).ToLowerInvariant()) >= 0;
		}
		public override string getDescription() => description;
		public string[] getExtensions() => (string[])extensions.Clone();
	}

	public abstract class FileSystemView : java.lang.Object
	{
		static readonly FileSystemView local = new Local();
		protected FileSystemView() { }
		public static FileSystemView getFileSystemView() => local;
		public virtual File getDefaultDirectory() => new File(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) is string h && h.Length > 0 ? h : System.IO.Directory.GetCurrentDirectory());
		public virtual File getHomeDirectory() => getDefaultDirectory();
		public virtual File[] getRoots() => Array.ConvertAll(System.IO.Directory.GetLogicalDrives(), d => new File(d));
		public virtual bool isRoot(File f) => f != null && f.getParentFile() == null;
		public virtual bool isTraversable(File f) => f != null && f.isDirectory();
		public virtual string getSystemDisplayName(File f) => f?.getName();
		public virtual File getParentDirectory(File dir) => dir?.getParentFile();
		public virtual File createNewFolder(File containingDir)
		{
			File f = new File(containingDir, "NewFolder");
			for (int i = 1; f.exists(); i++) f = new File(containingDir, "NewFolder." + i);
			f.mkdirs();
			return f;
		}
		sealed class Local : FileSystemView { }
	}
}
