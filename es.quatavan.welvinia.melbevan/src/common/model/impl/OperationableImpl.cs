using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// Holds a list of operations; the editors use it to edit a copy of the operations of a type.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.Operationable"})]
	public class OperationableImpl : java.lang.Object, es.quatavan.welvinia.melbevan.common.model.Operationable
	{
		/// <summary>The operations; the getter hands out this live list.</summary>
		protected internal java.util.List operations;

		public OperationableImpl()
		{
			operations = NamedLists.create();
		}

		public virtual java.util.List getOperations()
		{
			return operations;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.Operation getOperation(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.Operation)NamedLists.find(operations, name);
		}
	}
}
