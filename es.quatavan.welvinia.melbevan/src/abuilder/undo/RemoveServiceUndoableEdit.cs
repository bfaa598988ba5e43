/*
 * Removes one service from an element's service list as an undoable edit, and adds it back on
 * undo. The constructor stores the element as the model together with the service. doEdit walks
 * the element's service iterator and deletes the first entry that is the same instance. undo runs
 * the base undo and then hands the service back to the element's add method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt;
using java.net;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.renvilor.app;


namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	[Serializable]
	[Implements(new string[] {"java.io.Serializable"})]
	[SourceFile("RemoveServiceUndoableEdit.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	[Signature("Les/quatavan/welvinia/renvilor/app/AbstractModelUndoableEdit<Les/quatavan/welvinia/melbevan/ameli/configuration/ElementProperties;>;")]
	public class RemoveServiceUndoableEdit : AbstractModelUndoableEdit
	{
		

		private const long serialVersionUID = 1L;

		// Matched by reference in doEdit, so only this exact instance is ever removed.
		[Modifiers(Modifiers.Public)]
		public ServiceProperties service;

		[LineNumberTable(new byte[]
		{
			59, 105, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoveServiceUndoableEdit(ElementProperties element, ServiceProperties service) : base(element)
		{
			// Goes through the virtual setter, so an override of setService also runs while
			// constructing.
			this.setService(service);
		}

		[LineNumberTable(new byte[]
		{
			113, 113, 136, 108, 137, 
			102, 162, 130
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void doEdit()
		{
			ListIterator serviceIterator = ((ElementProperties)this.model).getServiceIterator();
			while (serviceIterator.hasNext())
			{
				ServiceProperties serviceProperties = (ServiceProperties)serviceIterator.next();
				if (serviceProperties == this.service)
				{
					// Removing through the iterator deletes the current entry without indexing; if
					// no entry matches, the loop runs out and nothing is removed.
					serviceIterator.remove();
					break;
				}
			}
		}

		[Modifiers(Modifiers.Public)]
		public virtual void setService(ServiceProperties service)
		{
			this.service = service;
		}

		[LineNumberTable(new byte[]
		{
			44, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoveServiceUndoableEdit() : this(null, null)
		{
		}

		[Modifiers(Modifiers.Public)]
		public virtual ServiceProperties getService()
		{
			return this.service;
		}

		[LineNumberTable(new byte[]
		{
			99, 102, 136, 182
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void undo()
		{
			// The base undo runs before the service is re-added, so any bookkeeping it does comes
			// first.
			base.undo();
			if (this.model != null)
			{
				((ElementProperties)this.model).add(this.service);
			}
		}

		[IKVM.Attributes.HideFromJava]
		protected RemoveServiceUndoableEdit(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
