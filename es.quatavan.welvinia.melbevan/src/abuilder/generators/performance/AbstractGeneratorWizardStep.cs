/*
 * Wizard step whose editor component is built once, in the constructor, and relocalized each time
 * the wizard asks for it. getWizardStepEditor copies the wizard panel's locale onto the component,
 * then getLocalization picks a resource bundle for it. That bundle supplies STEP_TITLE and is
 * passed to the subclass's localizeStepEditor.
 */
using ikvm.@internal;
using System;
using IKVM.Runtime;
using java.lang;
using java.util;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	using Component = java.awt.Component;
	using DefaultWizardStep = es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep;
	using Wizard = es.quatavan.welvinia.renvilor.wizard.Wizard;
	using WizardPanel = es.quatavan.welvinia.renvilor.wizard.WizardPanel;

	public abstract class AbstractGeneratorWizardStep : DefaultWizardStep
	{
		protected internal PerformanceProjectGeneratorProperties properties;
		protected internal abstract Component buildStepEditor();

		/// <summary>
		/// Falls back in steps: plain English uses the default bundle; otherwise it tries the exact
		/// locale; then English with a country or variant uses the default. Next it tries the bare
		/// language, e.g. fr_CA with only a French bundle switches the component to fr. Finally the
		/// component is set to en.
		/// </summary>
		protected internal virtual DoubleResourceBundle getLocalization()
		{
			Component component = getEditorComponent();
			Locale locale = component.getLocale();
			string language = locale.getLanguage();
			if("en".Equals(language) && "".Equals(locale.getCountry()) && "".Equals(locale.getVariant()))
			{
				return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
			}
			try
			{
				return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this), locale);
			}
			catch (MissingResourceException)
			{
			}
			try
			{
				if ("en".Equals(language))
				{
					return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
				}
			}
			catch (MissingResourceException)
			{
			}
			try
			{
				locale = new Locale(language);
				DoubleResourceBundle drb = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this), locale);
				component.setLocale(locale);
				return drb;
			}
			catch (MissingResourceException)
			{
			}
			component.setLocale(new Locale("en"));
			return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
		}

		public AbstractGeneratorWizardStep(PerformanceProjectGeneratorProperties properties) : base()
		{
			this.properties = properties;
			// Called from the base constructor, so the subclass's constructor body has not run
			// yet; only properties is set at this point.
			Component mainComponent = buildStepEditor();
				setEditorComponent(mainComponent);
			mainComponent.setLocale(Locale.getDefault());
			}

		protected internal abstract void localizeStepEditor(DoubleResourceBundle drb);
		public override Component getWizardStepEditor(Wizard wizard)
		{
			Component comp = base.getWizardStepEditor(wizard);
			WizardPanel wp = wizard.getWizardPanel();
			if(wp != null)
			{
				getEditorComponent().setLocale(wp.getLocale());
			}
			DoubleResourceBundle drb = getLocalization();
			setStepTitle(drb.getValue("STEP_TITLE"));
			localizeStepEditor(drb);
			return comp;
		}
	}
}
