using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.renvilor.app;
using java.io;
using java.util;

namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Undoable edit for removal of a platform
	/// </summary>
	public class RemovePlatformUndoableEdit : AbstractModelUndoableEdit<ABuilderProject>
	{

		private const long serialVersionUID = 1L;

		public PlatformProperties platform;

		/// <summary>
		/// Create
		/// </summary>
		public RemovePlatformUndoableEdit(ABuilderProject project, PlatformProperties platform) : base(project)
		{
			this.setPlatform(platform);
		} // constructor

		/// <summary>
		/// Redo
		/// </summary>
		public override void doEdit()
		{
			List list = model.getPlatforms();
			// The lock only excludes code that also locks this same list object.
			lock (list)
			{
				int n = list.size();
				for (int i = 0;i < n;i++)
				{
					PlatformProperties plat = (PlatformProperties)list.get(i);
					// Matched by reference; only the first occurrence is removed, and nothing
					// changes if it is absent.
					if (plat == platform)
					{
						list.remove(i);
						break;
					}
				}
			}
		} // doEdit

		// ACCESSORS

		/// <summary>
		/// Get platform
		/// </summary>
		public virtual PlatformProperties getPlatform()
		{
			return platform;
		} // getPlatform

		/// <summary>
		/// Set platform
		/// </summary>
		public virtual void setPlatform(PlatformProperties platform)
		{
			this.platform = platform;
		} // setPlatform




		public RemovePlatformUndoableEdit() : this(null, null)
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
				// The removal index is not kept, so where the platform lands is up to addPlatform.
				model.addPlatform(platform);
			}
		} // undo
	} // class RemovePlatformUndoableEdit

}
