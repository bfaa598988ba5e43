/*
 * Describes one element, named by id and typed by elementType, with a flag saying whether it can
 * be instantiated; EInstitutionPeerResource keeps a list of these.
 */
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.onp2p.model
{
	public class EIInstanciableElement : global::java.lang.Object
	{
		public const int PERFORMATIVE_STRUCTURE_ELEMENT = 1;

		public const int SCENE_ELEMENT = 2;

		/// <summary>
		/// Meant to hold PERFORMATIVE_STRUCTURE_ELEMENT or SCENE_ELEMENT, but setElementType stores
		/// any int, and a new instance holds 0, which matches neither.
		/// </summary>
		protected internal int elementType;

		protected internal string id;

		protected internal bool instanciable;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(54)]
		public EIInstanciableElement()
		{
		}

		public virtual void setElementType(int elementType)
		{
			this.elementType = elementType;
		}

		public virtual int getElementType()
		{
			return this.elementType;
		}

		public virtual void setId(string id)
		{
			this.id = id;
		}

		public virtual string getId()
		{
			return this.id;
		}

		public virtual void setInstanciable(bool instanciable)
		{
			int num = instanciable ? 1 : 0;
			this.instanciable = (num != 0);
		}

		public virtual bool isInstanciable()
		{
			return this.instanciable;
		}
	}
}
