namespace es.quatavan.welvinia.melbevan.abuilder
{
	[System.Serializable]
	public class ABuilderFrame : javax.swing.JFrame, ABuilderView
	{
	}
}
