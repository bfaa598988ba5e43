namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// A model below another one; active while its performance runs, consuming while it is
	/// handling an event.
	/// </summary>
	public interface ChildPerformanceModel : Model
	{
		ParentPerformanceModel getParent();

		void setParent(ParentPerformanceModel parent);

		bool isActive();

		void setActive(bool active);

		void setConsuming(bool consuming);
	}
}
