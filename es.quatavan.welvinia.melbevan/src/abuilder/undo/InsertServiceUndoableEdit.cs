using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for insertion of a service
	/// </summary>
	public class InsertServiceUndoableEdit : AbstractModelUndoableEdit<ElementProperties>
	{

		private const long serialVersionUID = 1L;

		public ServiceProperties service;

		/// <summary>
		/// Create
		/// </summary>
		public InsertServiceUndoableEdit(ElementProperties element, ServiceProperties service) : base(element)
		{
			this.setService(service);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			// Needs a model; unlike undo, there is no null check here.
			model.add(service);
		} // doEdit

		// ACCESSORS

		/// <summary>
		/// Set service
		/// </summary>
		public virtual void setService(ServiceProperties service)
		{
			this.service = service;
		} // setService




		public InsertServiceUndoableEdit() : this(null, null)
		{
		}

		public virtual ServiceProperties getService()
		{
			return service;
		} // getService

		/// <summary>
		/// Undo
		/// </summary>
		public override void undo()
		{
			// Base bookkeeping runs first; if it throws, the service list is left untouched.
			base.undo();
			if (model != null)
			{
				ListIterator it = model.getServiceIterator();
				while (it.hasNext())
				{
					ServiceProperties service_i = (ServiceProperties)it.next();
					// Matched by reference, so an equal but distinct copy stays; only the first
					// occurrence is removed.
					if (service_i == service)
					{
						it.remove();
						break;
					}
				}
			}
		} // undo


	}

} // namespace
