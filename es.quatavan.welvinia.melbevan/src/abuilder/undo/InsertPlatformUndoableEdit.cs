/*
 * Makes adding a PlatformProperties to an ABuilderProject undoable. doEdit calls addPlatform with
 * the stored platform, and undo removes that same instance from the list that getPlatforms
 * returns.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	using PlatformProperties = es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties;
	using AbstractModelUndoableEdit = es.quatavan.welvinia.renvilor.app.AbstractModelUndoableEdit;

	[Serializable]
	public class InsertPlatformUndoableEdit : AbstractModelUndoableEdit
	{
		private new const long serialVersionUID = 1L;

		public PlatformProperties platform;

		public InsertPlatformUndoableEdit(ABuilderProject project, PlatformProperties platform) : base(project)
		{
			setPlatform(platform);
		}

		public override void doEdit()
		{
			((ABuilderProject)model).addPlatform(platform);
		}

		public virtual PlatformProperties getPlatform()
		{
			return platform;
		}

		public virtual void setPlatform(PlatformProperties platform)
		{
			this.platform = platform;
		}

		/// <summary>
		/// Both the project and the platform start null.
		/// </summary>
		public InsertPlatformUndoableEdit() : this(null,null)
		{
		}

		public override void undo()
		{
			base.undo();
			if (model != null)
			{
				java.util.List platformListe =
				    ((ABuilderProject) model).getPlatforms();
			    // Locking the list object keeps the index-based scan and removal consistent with
			    // other code that locks the same list.
			    lock (platformListe)
			    {
			        int listSize = platformListe.size();
			        for (int i = 0; i < listSize; i++)
			        {
			            PlatformProperties type = (PlatformProperties)platformListe.get(i);
			            // Matches by reference. For example, if the list holds A, B, C and this
			            // edit added B, only B at index 1 is removed, leaving A, C.
			            if (type == platform)
			            {
			                platformListe.remove(i);
			                // Exits at once, because listSize was taken before the removal and the
			                // loop would otherwise reach an index that no longer exists.
			                break;
			            }
			        }
			    }
			}
		}
	}
}
