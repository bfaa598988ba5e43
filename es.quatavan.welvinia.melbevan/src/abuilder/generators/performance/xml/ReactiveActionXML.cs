/*
 * Maps each kind of reactive action to an XML element named after its kind and reads such elements
 * back. Writing picks the element by the action's runtime type and reading picks the action class
 * by element name, so both branches must use the same tag constants. Every kind carries an
 * optional "precondition" child through addPrecondition and setPrecondition. Say actions hand
 * their message content to SceneActionsFlowChartXML in both directions.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	public class ReactiveActionXML
	{
		public const string SAY = "Say";

		public const string SET_PROPERTY = "SetProperty";

		public const string PROPERTY_NAME = "PropertyName";

		public const string EXIT_SCENE = "ExitScene";

		public const string STAY_AND_GO = "StayAndGo";

		public const string TIMER = "Timer";

		public const string NAME = "name";

		public const string EXPRESSION = "Expression";
		
		public const string PRECONDITION = "precondition";

		/// <summary>
		/// Nothing is added when the action has no precondition. Otherwise the element returned by
		/// addContent is passed back, so callers may ignore the result, as the Say, SetProperty and
		/// Timer branches do.
		/// </summary>
		protected internal static org.jdom.Element addPrecondition(org.jdom.Element element,
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveAction action)
		{
			if (element == null || action == null || action.getPrecondition() == null)
			{
				return element;
			}
			org.jdom.Element precond = new org.jdom.Element(PRECONDITION);
			precond.setText(action.getPrecondition());
			return element.addContent(precond);
		}
		
		/// <summary>
		/// The text is trimmed, so "  x &gt; 3 " comes back as "x &gt; 3". A missing child sets the
		/// precondition to null.
		/// </summary>
		protected internal static void setPrecondition(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveAction action,
				org.jdom.Element element)
		{
			if (element == null || action == null)
			{
				return;
			}
			action.setPrecondition(element.getChildTextTrim(PRECONDITION));
		}

		public static org.jdom.Element toElement(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveAction action)
		{
			if (action == null)
			{
				return null;
			}
			// The first matching type check wins. The precondition child is always added before
			// any kind-specific children.
			if (action is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ExitSceneAction)
			{
				org.jdom.Element e = new org.jdom.Element(EXIT_SCENE);
				return addPrecondition(e, action);
			}
			else if (action is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.StayAndGoAction)
			{
				org.jdom.Element e = new org.jdom.Element(STAY_AND_GO);
				return addPrecondition(e, action);
			}
			else if (action is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SayMessageAction)
			{
				org.jdom.Element e = new org.jdom.Element(SAY);
				addPrecondition(e, action);
				// The element returned by codifyMessageTo becomes the result, so its null or
				// non-null outcome decides what the caller gets.
				return SceneActionsFlowChartXML.codifyMessageTo(e, (es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SayMessageAction)action);
			}
			else if (action is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SetPropertyAction)
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SetPropertyAction setAction =
						(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SetPropertyAction)action;
				org.jdom.Element e = new org.jdom.Element(SET_PROPERTY);
				addPrecondition(e, action);
				
				// PropertyName is appended before Expression. Reading looks both up by name, so
				// their order is not relied on.
				org.jdom.Element property_e = new org.jdom.Element(PROPERTY_NAME);
				property_e.setText(setAction.getProperty());
				
				org.jdom.Element expression_e = new org.jdom.Element(EXPRESSION);
				expression_e.setText(setAction.getExpression());
				
				e.getChildren().add(property_e);
				e.getChildren().add(expression_e);
				
				return e;
			}
			else if (action is es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TimerAction)
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TimerAction timerAction =
						(es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TimerAction)action;
				org.jdom.Element e = new org.jdom.Element(TIMER);
				addPrecondition(e, action);

				// A null time expression leaves out the Expression child; reading then builds a
				// TimerAction with a null expression.
				if (timerAction.getTimeExpression() != null)
				{
					org.jdom.Element timer_e = new org.jdom.Element(EXPRESSION);
					timer_e.setText(timerAction.getTimeExpression());
					e.addContent(timer_e);
				}
				
				return e;
			}
			
			// Action types not listed above produce null.
			return null;
		}

		public static es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ReactiveAction toReactiveAction(org.jdom.Element element)
		{
			if (element == null)
			{
				return null;
			}
			// Dispatch uses an exact, case-sensitive match on the element name; unknown names give
			// null.
			if (EXIT_SCENE.Equals(element.getName()))
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ExitSceneAction action =
						new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.ExitSceneAction();
				setPrecondition(action, element);
				return action;
			}
			else if (STAY_AND_GO.Equals(element.getName()))
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.StayAndGoAction action =
						new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.StayAndGoAction();
				setPrecondition(action, element);
				return action;
			}
			else if (SAY.Equals(element.getName()))
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SayMessageAction action =
						new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SayMessageAction(null, null);
				setPrecondition(action, element);
				SceneActionsFlowChartXML.extractMessageFrom(element, action);
				return action;
			}
			else if (SET_PROPERTY.Equals(element.getName()))
			{
				// Both values are trimmed child text and become null when their child is missing.
				string property = element.getChildTextTrim(PROPERTY_NAME);
				string expression = element.getChildTextTrim(EXPRESSION);
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SetPropertyAction action =
						new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.SetPropertyAction(property, expression);
				setPrecondition(action, element);
				
				return action;
			}
			else if (TIMER.Equals(element.getName()))
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TimerAction action =
						new es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.TimerAction(element.getChildTextTrim(EXPRESSION));
				setPrecondition(action, element);
				return action;
			}
			else
			{
				return null;
			}
		}
	}
}
