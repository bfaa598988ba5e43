/*
 * Holds the action event a result answers to and folds it into the inherited equality, hash and
 * text form. Two results are equal only when the base fields match and their actions are both null
 * or equal.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
public class DefaultResultEvent : DefaultEInstitutionEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
{
	protected internal ActionEvent action;

	public DefaultResultEvent()
	{
		this.action = null;
	}

	public DefaultResultEvent(ActionEvent action)
	{
		this.action = action;
	}

	/// <summary>
	/// Only this constructor hands a timestamp to the base.
	/// </summary>
	public DefaultResultEvent(long timeStamp, ActionEvent action)
		: base(timeStamp)
	{
		this.action = action;
	}

	public virtual ActionEvent getAction()
	{
		return action;
	}

	public virtual void setAction(ActionEvent action)
	{
		this.action = action;
	}

	public override bool equals(object _object)
	{
		if (!(_object is ResultEvent) || !base.equals(_object))
		{
			return false;
		}
		ActionEvent action = ((ResultEvent)_object).getAction();
		// A null action matches only another null action.
		if ((this.action == null && action == null) || (this.action != null && java.lang.Object.instancehelper_equals(this.action, action)))
		{
			return true;
		}
		return false;
	}

	public override int hashCode()
	{
		int hash = base.hashCode();
		// The multiply runs even for a null action, which then adds nothing.
		hash *= 31;
		if (action != null)
		{
			hash += java.lang.Object.instancehelper_hashCode(action);
		}
		return hash;
	}

	public override string toString()
	{
		return new java.lang.StringBuilder().append("ResultEvent(action:").append(action).append(", timeStamp:")
			.append(timeStamp)
			.append(")")
			.toString();
	}
}
}
