/*
 * Edits an extended type in place: name and constructor reads and writes go straight to the type
 * passed in, which is also handed to the base model, so no separate copy is kept here.
 */
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>
	/// Model of the extended type editor: the name and constructor of the type and, as table, its
	/// operations.
	/// </summary>
	public class ExtendedTypeEditorPanelModel : OperationableEditorPanelModel
	{
		protected internal ExtendedType extendedType;

		/// <summary>
		/// Without a given type, the factory's type factory builds a new one, and null is passed as
		/// the ontology.
		/// </summary>
		public ExtendedTypeEditorPanelModel(EditorsFactory factory) : this(factory, factory.getFactories().getTypeFactory().buildExtendedType(null, null, false, false), null)
		{
		}

		public ExtendedTypeEditorPanelModel(EditorsFactory factory, ExtendedType extendedType, Ontology ontology) : base(factory, extendedType, ontology)
		{
			this.extendedType = extendedType;
		}

		public virtual string getConstructor()
		{
			return extendedType.getConstructor();
		}

		public virtual void setConstructor(string constructor)
		{
			extendedType.setConstructor(constructor);
		}

		/// <summary>
		/// The name comes from the extended type, not from the base model's own getName.
		/// </summary>
		public override string getName()
		{
			return extendedType.getName();
		}

		public override void setName(string name)
		{
			extendedType.setName(name);
		}
	}
}
