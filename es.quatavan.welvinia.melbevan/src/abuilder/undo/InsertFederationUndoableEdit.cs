/*
 * Makes adding a FederationProperties to a PlatformProperties undoable. doEdit adds the stored
 * federation to the platform, and undo scans the platform's federation iterator for that same
 * object and removes it through the iterator.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using PlatformProperties = es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties;
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class InsertFederationUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		public FederationProperties federation;

		public InsertFederationUndoableEdit(PlatformProperties platform, FederationProperties federation) : base(platform)
		{
			setFederation(federation);
		}

		public override void doEdit()
		{
			((PlatformProperties)model).add(federation);
		}

		public virtual FederationProperties getFederation()
		{
			return federation;
		}

		public virtual void setFederation(FederationProperties federation)
		{
			this.federation = federation;
		}

		/// <summary>
		/// Creates the edit with no platform and no federation.
		/// </summary>
		public InsertFederationUndoableEdit() : this(null,null)
		{
		}

		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.ListIterator e =
				    ((PlatformProperties) model).getFederationIterator();
				while (e.hasNext())
				{
					FederationProperties type = (FederationProperties)e.next();
					// Equality here is reference identity. A federation that is absent from the
					// platform leaves it unchanged.
					if (type == federation)
					{
						// The removal goes through the iterator itself, and the loop ends right
						// after it.
						e.remove();
						break;
					}
				}
			}
		}
	}
}
