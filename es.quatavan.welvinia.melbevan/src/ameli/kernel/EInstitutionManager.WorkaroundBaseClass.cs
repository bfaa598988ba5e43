/*
 * Hidden abstract subclass of PropertiesManager whose constructor hands the event publisher
 * straight to the base. Its override of informed only throws AbstractMethodError. A subclass must
 * therefore override informed again, or any event delivered through it fails with that error.
 */
using class__ = global::java.lang.Class;
namespace __WorkaroundBaseClass__.es.quatavan.welvinia.melbevan.ameli.kernel
{
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::IKVM.Attributes.HideFromJavaAttribute]
	public abstract class EInstitutionManager : global::es.quatavan.welvinia.melbevan.ameli.kernel.PropertiesManager
	{
		[global::IKVM.Attributes.HideFromJavaAttribute]
		internal EInstitutionManager(global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventPublisher publisher)
			: base(publisher)
		{
		}
		
		[global::IKVM.Attributes.HideFromJavaAttribute]
		protected internal override void  informed(global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent institutionEvent)
		{
			throw new global::java.lang.AbstractMethodError();
		}
	}
}
