/*
 * A JFileChooser that wraps the standard dialogs in validation loops, showing a localized error
 * after each failed pick. The store dialog reopens until the user confirms overwriting a writable
 * existing file, or until a new file is created. The load dialog reopens until a readable file is
 * chosen. Cancelling either one returns null. getSelectedFile adds the active extension filter's
 * extension when the chosen name does not match it, so both loops check and return the completed
 * name.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using IKVM.Runtime;
using java.awt;
using java.io;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.filechooser;

namespace es.quatavan.welvinia.renvilor.gui
{
	[Serializable]
	public class RENVILORFileChooser : JFileChooser
	{
		private const long serialVersionUID = 1L;

		[LineNumberTable(new byte[]
		{
			160,
			102,
			162,
			133,
			253,
			3,
			59,
			130,
			68,
			107,
			136,
			131,
			135,
			255,
			13,
			73,
			136,
			186,
			69,
			131,
			162,
			133,
			131,
			135,
			255,
			7,
			69,
			132,
			65
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual File showStoreDialog(Component component)
		{
			// The bundle is built only when the first message is needed, so a dialog that succeeds
			// at once never loads it.
			DoubleResourceBundle localization = null;
			this.setFileSelectionMode(JFileChooser.FILES_ONLY);
			for (;;)
			{
				int option = this.showSaveDialog(component);
				// Cancel, closing the dialog or an error ends the loop, and the method returns
				// null.
				if (option != JFileChooser.APPROVE_OPTION)
				{
					break;
				}
				File selectedFile = this.getSelectedFile();
				// For an existing file, a writable one asks before overwriting, and answering No
				// reopens the chooser. A non-writable one shows an error and reopens it.
				if (selectedFile.exists())
				{
					if (selectedFile.canWrite())
					{
						if (localization == null)
						{
							localization = this.getLocalization();
						}
						int answer = JOptionPane.showConfirmDialog(component, localization.getValue("CONFIRM_OVERWRITE_FILE", new object[]
						{
							selectedFile
						}), localization.getValue("CONFIRM_OVERWRITE_FILE_TITLE"), JOptionPane.YES_NO_OPTION);
						if (answer == JOptionPane.YES_OPTION)
						{
							return selectedFile;
						}
					}
					else
					{
						if (localization == null)
						{
							localization = this.getLocalization();
						}
						JOptionPane.showMessageDialog(component, localization.getValue("CAN_NOT_WRITE_STORE_FILE", new object[]
						{
							selectedFile
						}), localization.getValue("CAN_NOT_WRITE_STORE_FILE_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
				}
				else
				{
					try
					{
						// The file is created on disk right away, so returning it shows the path
						// is writable. Both a false result and an exception fall through to the
						// error message, and the chooser reopens.
						if (selectedFile.createNewFile())
						{
							return selectedFile;
						}
					}
					catch (System.Exception)
					{
					}
					if (localization == null)
					{
						localization = this.getLocalization();
					}
					JOptionPane.showMessageDialog(component, localization.getValue("CAN_NOT_CREATE_STORE_FILE", new object[]
					{
						selectedFile
					}), localization.getValue("CAN_NOT_CREATE_STORE_FILE_TITLE"), JOptionPane.ERROR_MESSAGE);
				}
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			159,
			180,
			162,
			103,
			138,
			103,
			136,
			194,
			131,
			135,
			255,
			9,
			72,
			162
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual File showLoadDialog(Component component)
		{
			DoubleResourceBundle localization = null;
			this.setFileSelectionMode(JFileChooser.FILES_ONLY);
			for (;;)
			{
				int option = this.showOpenDialog(component);
				if (option != JFileChooser.APPROVE_OPTION)
				{
					break;
				}
				File selectedFile = this.getSelectedFile();
				// Only readability is tested. A path that does not exist fails canRead, so it also
				// gets the error and the chooser reopens.
				if (selectedFile.canRead())
				{
					return selectedFile;
				}
				if (localization == null)
				{
					localization = this.getLocalization();
				}
				JOptionPane.showMessageDialog(component, localization.getValue("CAN_NOT_READ_LOAD_FILE", new object[]
				{
					selectedFile
				}), localization.getValue("CAN_NOT_READ_LOAD_FILE_TITLE"), JOptionPane.ERROR_MESSAGE);
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			160,
			81,
			103,
			101,
			136,
			137,
			207,
			33
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual File showDirectoryDialog(Component component)
		{
			// Unlike the file dialogs, this one sets its own title and accepts the first approval
			// without any checks. Nothing here resets the title or the selection mode for later
			// dialogs.
			DoubleResourceBundle localization = this.getLocalization();
			this.setDialogTitle(localization.getValue("SELECT_DIRECTORY_DIALOG_TITLE"));
			this.setFileSelectionMode(JFileChooser.DIRECTORIES_ONLY);
			int option = this.showOpenDialog(component);
			bool approved = option == JFileChooser.APPROVE_OPTION;
			File result;
			if (approved)
			{
				result = this.getSelectedFile();
			}
			else
			{
				result = null;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			160,
			140,
			98,
			103,
			140,
			135,
			139,
			136,
			131,
			135,
			255,
			9,
			69,
			131,
			162,
			133,
			131,
			135,
			255,
			13,
			73,
			136,
			146,
			34
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual FileFilterByExtension addFilterByExtension(string @extension, string description)
		{
			// The filter is registered as a choosable option and returned, so the caller can
			// select it or keep a reference.
			FileFilterByExtension fileFilterByExtension = new FileFilterByExtension(@extension, description);
			this.addChoosableFileFilter(fileFilterByExtension);
			return fileFilterByExtension;
		}

		protected RENVILORFileChooser(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		[LineNumberTable(new byte[]
		{
			29,
			136,
			154
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RENVILORFileChooser()
		{
			// Only the default locale's language is kept and its country is dropped, so bundles
			// are looked up per language.
			this.setLocale(new Locale(Locale.getDefault().getLanguage()));
		}

		[LineNumberTable(new byte[]
		{
			45,
			105,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RENVILORFileChooser(File workDir, Locale locale) : base(workDir)
		{
			this.setLocale(locale);
		}

		[LineNumberTable(new byte[]
		{
			65,
			159,
			6,
			129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DoubleResourceBundle getLocalization()
		{
			DoubleResourceBundle doubleResourceBundle;
			try
			{
				// The bundle for the chooser's locale is tried first. If none exists, the bundle
				// built without a locale is used.
				doubleResourceBundle = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this), this.getLocale());
			}
			catch (MissingResourceException)
			{
				return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			}
			return doubleResourceBundle;
		}

		[LineNumberTable(new byte[]
		{
			109,
			103,
			103,
			136,
			103,
			137,
			168
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override File getSelectedFile()
		{
			File selectedFile = base.getSelectedFile();
			javax.swing.filechooser.FileFilter fileFilter = this.getFileFilter();
			// Only a FileFilterByExtension completes the name: a selection the filter rejects is
			// replaced by the filter's appendExtension result.
			if (fileFilter is FileFilterByExtension)
			{
				FileFilterByExtension fileFilterByExtension = (FileFilterByExtension)fileFilter;
				if (!fileFilterByExtension.accept(selectedFile))
				{
					selectedFile = fileFilterByExtension.appendExtension(selectedFile);
				}
			}
			return selectedFile;
		}
	}
}
