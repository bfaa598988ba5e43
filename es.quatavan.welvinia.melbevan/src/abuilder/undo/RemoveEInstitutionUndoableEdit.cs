using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for removal of a e-institution
	/// </summary>
	public class RemoveEInstitutionUndoableEdit : AbstractModelUndoableEdit<FederationProperties>
	{

		private const long serialVersionUID = 1L;

		public EInstitutionProperties eInstitution;

		/// <summary>
		/// Create
		/// </summary>
		public RemoveEInstitutionUndoableEdit(FederationProperties federation, EInstitutionProperties eInstitution) : base(federation)
		{
			this.setEInstitution(eInstitution);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			// Removal goes through the iterator, which keeps the walk valid while the list
			// shrinks. No lock is taken here.
			ListIterator it = model.getEInstitutionIterator();
			while (it.hasNext())
			{
				EInstitutionProperties eInst = (EInstitutionProperties)it.next();
				// Matched by reference; only the first occurrence is removed, and nothing changes
				// if it is absent.
				if (eInst == eInstitution)
				{
					it.remove();
					break;
				}
			}
		} // doEdit

		// ACCESSORS

		/// <summary>
		/// Get eInstitution
		/// </summary>
		public virtual EInstitutionProperties getEInstitution()
		{
			return eInstitution;
		} // getEInstitution

		/// <summary>
		/// Set eInstitution
		/// </summary>
		public virtual void setEInstitution(EInstitutionProperties eInstitution)
		{
			this.eInstitution = eInstitution;
		} // setEInstitution




		public RemoveEInstitutionUndoableEdit() : this(null, null)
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
				// The removal position is not kept, so where the institution lands is up to add.
				model.add(eInstitution);
			}
		} // undo
	} // class RemoveEInstitutionUndoableEdit


}
