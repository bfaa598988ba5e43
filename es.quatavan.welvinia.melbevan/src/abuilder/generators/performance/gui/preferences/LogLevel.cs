/*
 * Holds two on/off switches, warnings and errors, both on by default. They are stored as a
 * LogLevel element whose Warnings and Errors children hold the text "true" or "false".
 * setPreference reads both children, and any text other than exactly "true" turns that switch off.
 * The element constructor relies only on setPreference, so both fields come from the element and
 * not from the defaults. toElement writes the same format, so toElement followed by setPreference
 * restores both flags.
 */
using System;
using UserPreference = es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreference;
using Element = org.jdom.Element;
using String = java.lang.String;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	public class LogLevel : System.Object, UserPreference
	{
		public const System.String LOG_LEVEL_TAG = "LogLevel";
		public const System.String LOG_LEVEL_ERRORS_TAG = "Errors";
		public const System.String LOG_LEVEL_WARNINGS_TAG = "Warnings";
		private bool warnings;
		private bool errors;
		public LogLevel()
		{
			warnings = true;
			errors = true;
		}
		
		public virtual bool warningsEnabled()
		{
			return warnings;
		}
		
		public virtual bool errorsEnabled()
		{
			return errors;
		}
		
		public virtual void  setPreference(Element logLevelElement)
		{
            // getChild gives null for an absent child, and the getText call that follows then
            // fails.
            Element warningsElement = logLevelElement.getChild(LOG_LEVEL_WARNINGS_TAG);
            Element errorsElement = logLevelElement.getChild(LOG_LEVEL_ERRORS_TAG);
			// The comparison is case-sensitive, so "TRUE" or "yes" disables warnings.
			if (String.instancehelper_equals(warningsElement.getText(), "true"))
			{
				warnings = true;
			}
			else
			{
				warnings = false;
			}
			
			if (String.instancehelper_equals(errorsElement.getText(), "true"))
			{
				errors = true;
			}
			else
			{
				errors = false;
			}
		}
		
		public LogLevel(Element logLevelElement)
		{
			setPreference(logLevelElement);
		}
		
		/// <summary>
		/// With warnings on and errors off this returns "LogLevel:
		/// [warnings=enabled;errors=disabled]".
		/// </summary>
		public override System.String ToString()
		{
            System.String eventDetail = "LogLevel: [";

            if(this.warnings){
                eventDetail += "warnings=enabled;";
            } else {
                eventDetail += "warnings=disabled;";
            }

            if(this.errors){
                eventDetail += "errors=enabled]";
            } else {
                eventDetail += "errors=disabled]";
            }
			return eventDetail;
		}
		
		public virtual Element toElement()
		{
			bool FLAG_TRUE = true;
			
			Element logLevelElement = new Element(LOG_LEVEL_TAG);
			Element warningsElement = new Element(LOG_LEVEL_WARNINGS_TAG);
			Element errorsElement = new Element(LOG_LEVEL_ERRORS_TAG);
			
			if (warnings == FLAG_TRUE)
			{
				warningsElement.setText("true");
			}
			else
			{
				warningsElement.setText("false");
			}
			
			if (errors == FLAG_TRUE)
			{
				errorsElement.setText("true");
			}
			else
			{
				errorsElement.setText("false");
			}
			
			// The Warnings child is added before Errors, although setPreference finds them by
			// name, not by position.
			logLevelElement.addContent(warningsElement);
			logLevelElement.addContent(errorsElement);
			
			return logLevelElement;
		}
		
		public virtual void  enableErrors()
		{
			errors = true;
		}
		
		public virtual void  disableErrors()
		{
			errors = false;
		}
		
		public virtual void  enableWarnings()
		{
			warnings = true;
		}
		
		public virtual void  disableWarnings()
		{
			warnings = false;
		}
	}
}
