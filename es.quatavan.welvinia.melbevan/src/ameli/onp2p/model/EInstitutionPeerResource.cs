/*
 * A peer resource for an EInstitution package that records whether it is coordinable and collects
 * the EIInstanciableElement entries that belong to it.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.model
{
	public class EInstitutionPeerResource : global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.PeerResource
	{
		protected internal bool coordinable;

		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/onp2p/model/EIInstanciableElement;>;")]
		protected internal global::java.util.List instanciableElementList;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			30,
			104,
			103,
			107
		})]
		public EInstitutionPeerResource()
		{
			this.coordinable = false;
			// The list starts empty rather than null, so both adding and listing work on a fresh
			// instance.
			this.instanciableElementList = new global::java.util.ArrayList();
		}

		public virtual void setCoordinable(bool coordinable)
		{
			int num = coordinable ? 1 : 0;
			this.coordinable = (num != 0);
		}

		public virtual bool isCoordinable()
		{
			return this.coordinable;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/onp2p/model/EIInstanciableElement;>;")]
		[LineNumberTable(98)]
		public virtual global::java.util.List getInstanciableElementList()
		{
			// Returns a shallow copy. Adding to or removing from the result leaves this resource's
			// list unchanged, but the element objects themselves are shared.
			return new global::java.util.ArrayList(this.instanciableElementList);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			53,
			141
		})]
		public virtual void addEIInstanciableElement(global::es.quatavan.welvinia.melbevan.ameli.onp2p.model.EIInstanciableElement instanciableElement)
		{
			// Appends in call order with no duplicate or null check, so the same element can
			// appear twice.
			this.instanciableElementList.add(instanciableElement);
		}
	}
}
