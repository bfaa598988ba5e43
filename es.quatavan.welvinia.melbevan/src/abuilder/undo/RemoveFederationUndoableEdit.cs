using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for removal of a federation
	/// </summary>
	public class RemoveFederationUndoableEdit : AbstractModelUndoableEdit<PlatformProperties>
	{

		private const long serialVersionUID = 1L;

		public FederationProperties federation;

		/// <summary>
		/// Create
		/// </summary>
		public RemoveFederationUndoableEdit(PlatformProperties platform, FederationProperties federation) : base(platform)
		{
			this.setFederation(federation);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			// Removal goes through the iterator, which keeps the walk valid while the list
			// shrinks. No lock is taken here.
			ListIterator it = model.getFederationIterator();
			while (it.hasNext())
			{
				FederationProperties fed = (FederationProperties)it.next();
				// Matched by reference; only the first occurrence is removed, and nothing changes
				// if it is absent.
				if (fed == federation)
				{
					it.remove();
					break;
				}
			}
		} // doEdit

		// ACCESSORS

		/// <summary>
		/// Get federation
		/// </summary>
		public virtual FederationProperties getFederation()
		{
			return federation;
		} // getFederation

		/// <summary>
		/// Set federation
		/// </summary>
		public virtual void setFederation(FederationProperties federation)
		{
			this.federation = federation;
		} // setFederation




		public RemoveFederationUndoableEdit() : this(null, null)
		{
		}

		/// <summary>
		/// Undo
		/// </summary>
		public override void undo()
		{

			base.undo();
			if (model != null)
			{
				// The removal position is not kept, so where the federation lands is up to add.
				model.add(federation);
			}
		} // undo
	} // class RemoveFederationUndoableEdit


}
