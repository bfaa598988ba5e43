namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// The institution a mirror stands for: entries and player checks go to it.
	/// </summary>
	public class EInstitutionMirror : java.lang.Object
	{
		protected internal EInstitution element;

		public EInstitutionMirror(EInstitution element)
		{
			this.element = element;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface enter(es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface agent, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute profile)
		{
			return element.enter(agent, profile);
		}

		public virtual bool isPlayer(string name)
		{
			return element.isPlaying(name);
		}
	}
}
