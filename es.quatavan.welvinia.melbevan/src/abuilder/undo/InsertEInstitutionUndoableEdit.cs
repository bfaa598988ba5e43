/*
 * Makes adding an EInstitutionProperties to a FederationProperties undoable. doEdit adds the
 * stored institution through add, and undo walks the federation's institution iterator to take
 * that instance out again.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using FederationProperties = es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties;
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class InsertEInstitutionUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		public EInstitutionProperties eInstitution;

		public InsertEInstitutionUndoableEdit(FederationProperties federation, EInstitutionProperties eInstitution) : base(federation)
		{
			setEInstitution(eInstitution);
		}

		public override void doEdit()
		{
			((FederationProperties)model).add(eInstitution);
		}

		public virtual EInstitutionProperties getEInstitution()
		{
			return eInstitution;
		}

		public virtual void setEInstitution(EInstitutionProperties eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		/// <summary>
		/// Starts with no federation and no institution.
		/// </summary>
		public InsertEInstitutionUndoableEdit() : this(null,null)
		{
		}

		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.ListIterator e =
				    ((FederationProperties) model).getEInstitutionIterator();
				// Unlike the list-based edits, there is no index and no lock here. Removal goes
				// through the iterator, which works on whatever the federation's
				// getEInstitutionIterator returns.
				while (e.hasNext())
				{
					EInstitutionProperties type = (EInstitutionProperties)e.next();
					// A reference match. Only this instance is removed, and only once, because of
					// the break below.
					if (type == eInstitution)
					{
						e.remove();
						break;
					}
				}
			}
		}
	}
}
