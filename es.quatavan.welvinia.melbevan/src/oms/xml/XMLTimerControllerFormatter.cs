using org.jdom;

namespace es.quatavan.welvinia.melbevan.oms.xml
{
	/// <summary>
	/// Builds a TimerController from a timer element; its stepLength child gives the step
	/// length. Returns null on a null or misnamed element or a step length that is no whole
	/// number.
	/// </summary>
	public class XMLTimerControllerFormatter : java.lang.Object
	{
		public const string ELEMENT_NAME = "timer";
		public const string STEP_LENGTH = "stepLength";

		public static TimerController toTimerController(Element element)
		{
			if (element == null)
			{
				return null;
			}
			if (!java.lang.String.instancehelper_equals(element.getName(), ELEMENT_NAME))
			{
				return null;
			}
			TimerController timerController = new TimerController();
			Element stepLengthElement = element.getChild(STEP_LENGTH);
			if (stepLengthElement != null)
			{
				try
				{
					timerController.setStepLength(java.lang.Long.parseLong(stepLengthElement.getTextTrim()));
				}
				catch (java.lang.NumberFormatException)
				{
					java.lang.System.err.println("There was an error while parsing the 'stepLength' element.");
					return null;
				}
			}
			return timerController;
		}
	}
}
