/*
 * Thread that waits for its EventEInstitution to stop running and then calls stopManagers on it.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
	[InnerClass(null, default(Modifiers))]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.onevents.EventEInstitution", "stop", "()Z")]
	[SourceFile("EventEInstitution.java")]
	[Modifiers(Modifiers.Synchronized)]
	sealed internal class EventEInstitutionThread:java.lang.Thread
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal EventEInstitution institution;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(245)]
		internal EventEInstitutionThread(EventEInstitution enclosing_instance)
		{
			institution = enclosing_instance;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 140, 239, 69, 139 })]
		public override void  run()
		{
			// The empty loop keeps re-checking isRunning, so stopManagers runs only after the
			// institution reports that it is no longer running.
			while (institution.isRunning())
			{
			}
			institution.stopManagers();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void  NewMethod()
		{
		}
	}
}
