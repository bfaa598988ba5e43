/*
 * Loads and saves Prometheus design models through a file chooser, picking an XML formatter by
 * comparing the selected file's name with extensions read from the localized resource bundle.
 * getLocalization supplies that bundle, getSelectedPrometheusProject turns the current selection
 * into a loaded object, and showLoadPrometheusProject wraps it in a dialog loop. saveToSelected
 * writes a project back using the same extension rule.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using ikvm.@internal;
using java.awt;
using java.io;
using java.util;
using javax.swing;
using au.edu.rmit.cs.prometheus.datamodel.jacob;
using es.quatavan.welvinia.renvilor.gui;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	[Serializable]
	public class PrometheusFileChooser : RENVILORFileChooser
	{
		#region Methods
		/// <summary>
		/// The locale given here is what getLocale returns later, so it picks the resource bundles
		/// that getLocalization builds.
		/// </summary>
		public PrometheusFileChooser(Locale locale) : base()
		{
			setLocale(locale);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] 
		{
			78, 167, 255, 7, 74, 226, 58, 129, 245, 70
		})]
		protected internal override DoubleResourceBundle getLocalization()
		{
			// The bundle from the base class is kept, and one more lookup level is attached behind
			// it.
			DoubleResourceBundle doubleResourceBundle = base.getLocalization();
			try
			{
				// Chains the RENVILORFileChooser bundle for the current locale behind this chooser's
				// own bundle; if that locale is missing, the default bundle is used instead.
				doubleResourceBundle.setGrandParent(new DoubleResourceBundle(ClassLiteral<RENVILORFileChooser>.Value, getLocale()));
			}
			catch (MissingResourceException)
			{
				doubleResourceBundle.setGrandParent(new DoubleResourceBundle(ClassLiteral<RENVILORFileChooser>.Value));
			}
			return doubleResourceBundle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			112, 103, 131, 194, 103, 103, 147, 102, 143, 211,
			135, 208, 102, 110, 132, 195, 135
		})]
		public virtual object getSelectedPrometheusProject()
		{
			// With no selection the result is null, the same value that callers treat as a failed
			// load.
			File selectedFile = getSelectedFile();
			if (selectedFile == null)
			{
				return null;
			}
			string name = selectedFile.getName();
			DoubleResourceBundle localization = getLocalization();
			// The extension match is ordinal and case-sensitive, so a name that differs only in
			// letter case goes on to the probing below.
			if (name.EndsWith(localization.getValue("PDT_FILE_EXTENSION"), StringComparison.Ordinal))
			{
				XMLPDTFormatter xMLPDTFormatter = new XMLPDTFormatter();
				return xMLPDTFormatter.load(selectedFile.toString());
			}
			if (name.EndsWith(localization.getValue("PROMETHEUS_ENTITY_FILE_EXTENSION"), StringComparison.Ordinal))
			{
				XMLPrometheusEntityFormatter xMLPrometheusEntityFormatter = new XMLPrometheusEntityFormatter();
				return xMLPrometheusEntityFormatter.load(selectedFile.toString());
			}
			// For an unrecognized extension the PDT format is tried first; a null result means it
			// could not load the file, so the entity format gets a turn.
			XMLPDTFormatter xMLPDTFormatter2 = new XMLPDTFormatter();
			object project = xMLPDTFormatter2.load(selectedFile.toString());
			if (project != null)
			{
				return project;
			}
			XMLPrometheusEntityFormatter xMLPrometheusEntityFormatter2 = new XMLPrometheusEntityFormatter();
			return xMLPrometheusEntityFormatter2.load(selectedFile.toString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 100, 104, 98, 131, 103, 131, 194, 131, 135,
			254, 72, 168, 162
		})]
		public virtual object showLoadPrometheusProject(Component parent)
		{
			File file = showLoadDialog(parent);
			DoubleResourceBundle doubleResourceBundle = null;
			// The dialog keeps reopening after each failed load until a file loads or the user
			// cancels, which yields null.
			while (file != null)
			{
				object selectedPrometheusProject = getSelectedPrometheusProject();
				if (selectedPrometheusProject != null)
				{
					return selectedPrometheusProject;
				}
				// The bundle is built only when the first error message is needed and is then
				// reused on later retries.
				doubleResourceBundle = (doubleResourceBundle != null ? doubleResourceBundle : (doubleResourceBundle = getLocalization()));
				JOptionPane.showMessageDialog(parent, doubleResourceBundle.getValue("COULD_NOT_LOAD_PROJECT_MESSAGE", file), doubleResourceBundle.getValue("COULD_NOT_LOAD_PROJECT_TITLE"), JOptionPane.ERROR_MESSAGE);
				file = showLoadDialog(parent);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 77, 84, 103, 131, 194, 103, 103, 147, 102,
			208, 135
		})]
		public virtual bool saveToSelected(object project)
		{
			// The cast runs before the selection check, so the argument must be a
			// PrometheusProject even when nothing is selected.
			PrometheusProject prometheusProject = (PrometheusProject)project;
			File selectedFile = getSelectedFile();
			if (selectedFile == null)
			{
				return false;
			}
			string name = selectedFile.getName();
			DoubleResourceBundle localization = getLocalization();
			if (name.EndsWith(localization.getValue("PDT_FILE_EXTENSION"), StringComparison.Ordinal))
			{
				XMLPDTFormatter xMLPDTFormatter = new XMLPDTFormatter();
				return xMLPDTFormatter.save(selectedFile.toString(), prometheusProject);
			}
			// Any name without the PDT extension is saved in entity format; unlike loading, there
			// is no probing here.
			XMLPrometheusEntityFormatter xMLPrometheusEntityFormatter = new XMLPrometheusEntityFormatter();
			return xMLPrometheusEntityFormatter.save(selectedFile.toString(), prometheusProject);
		}

		[HideFromJava]
		protected PrometheusFileChooser(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion
	}
}
