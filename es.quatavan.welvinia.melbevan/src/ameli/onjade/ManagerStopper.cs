namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// Waits until the institution is no longer running and then stops its managers.
	/// </summary>
	internal sealed class ManagerStopper : java.lang.Thread
	{
		internal es.quatavan.welvinia.melbevan.ameli.onjade.JADEEInstitution institution;

		internal ManagerStopper(es.quatavan.welvinia.melbevan.ameli.onjade.JADEEInstitution institution)
		{
			this.institution = institution;
		}

		public override void run()
		{
			// Busy-waits without sleeping, using CPU until the institution stops running.
			while (institution.isRunning())
			{
			}
			// The managers are stopped only after running is false, so none are removed while the
			// institution is still active.
			institution.stopManagers();
		}
	}

}
