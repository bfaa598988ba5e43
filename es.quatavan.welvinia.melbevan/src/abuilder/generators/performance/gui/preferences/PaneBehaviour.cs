/*
 * Holds one of two modes, ASK_ALLWAYS (0) or AUTO_APPLY (1), defaulting to 0. It is stored as a
 * PaneBehaviour element whose text is the mode's name. setPreference and setBehaviour accept only
 * the known values and otherwise keep the current mode.
 */
using System;
using UserPreference = es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreference;
using Element = org.jdom.Element;
using String = java.lang.String;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	
	public class PaneBehaviour : System.Object, UserPreference
	{
		public const System.String PANE_BEHAVIOUR_TAG = "PaneBehaviour";
		public const int ASK_ALLWAYS = 0;
		public const int AUTO_APPLY = 1;
		private int behaviour;
		/// <summary>
		/// The match is case-sensitive, and unrecognised text keeps the previous mode.
		/// </summary>
		public virtual void  setPreference(Element paneBehaviourElement)
		{
			if (String.instancehelper_equals(paneBehaviourElement.getText(), "ASK_ALLWAYS"))
			{
				behaviour = 0;
			}
			else if (String.instancehelper_equals(paneBehaviourElement.getText(), "AUTO_APPLY"))
			{
				behaviour = 1;
			}
		}
		
		public PaneBehaviour()
		{
			behaviour = 0;
		}
		
		/// <summary>
		/// With unrecognised text this constructor leaves behaviour at the int default of 0, which
		/// is ASK_ALLWAYS.
		/// </summary>
		public PaneBehaviour(Element paneBehaviourElement)
		{
			setPreference(paneBehaviourElement);
		}
		
		/// <summary>
		/// Zero prints ASK_ALLWAYS and any other value prints AUTO_APPLY, for example "Pane
		/// behaviour: [AUTO_APPLY]".
		/// </summary>
		public override System.String ToString()
		{
			System.String eventDetail = "Pane behaviour: [";
			if (behaviour == 0)
			{
				eventDetail += "ASK_ALLWAYS]";
			}
			else
			{
				eventDetail += "AUTO_APPLY]";
			}
			return eventDetail;
		}
		
		public virtual Element toElement()
		{
			Element paneBehaviourElement = new Element(PANE_BEHAVIOUR_TAG);
			if (behaviour == 0)
			{
				paneBehaviourElement.setText("ASK_ALLWAYS");
			}
			else if (behaviour == 1)
			{
				paneBehaviourElement.setText("AUTO_APPLY");
			}
			return paneBehaviourElement;
		}
		
		public virtual int getBehaviour()
		{
			return behaviour;
		}
		/// <summary>
		/// Values other than 0 and 1 are ignored. For example, setBehaviour(2) leaves getBehaviour
		/// returning the previous mode.
		/// </summary>
		public virtual void  setBehaviour(int behaviour)
		{
			if (behaviour == 0)
			{
				this.behaviour = ASK_ALLWAYS;
			}
			else if (behaviour == 1)
			{
				this.behaviour = AUTO_APPLY;
			}
		}
	}
}
