/*
 * A final node that also holds a message string, null until setMessage is called.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	public class ExceptionNode : FinalNode
	{

		protected internal string message;

		public virtual string getMessage()
		{
			return message;
		}

		public ExceptionNode() : base()
		{
			message = null;
		}

		public virtual void setMessage(string message)
		{
			this.message = message;
		}
	}
}
