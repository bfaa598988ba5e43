/*
 * Base tree node for an ElementProperties model that shows an editor for it and finds which node
 * owns a given model object. setUserObject stores a typed reference in this class's own field
 * before passing it to the base, so getEditorComponent and searchNodeWithModel read that field.
 * searchNodeWithModel compares by reference: it returns this node for the model itself or for one
 * of its services, and otherwise hands the search to the inherited implementation.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	[Implements(new string[]{  })]
	[Serializable]
	public abstract class AbstractElementPropertiesTreeNode : AbstractABuilderTreeNode
	{
		
		private const long serialVersionUID = 1L;
		
		// Typed copy of the model, kept in step with the base user object by setUserObject; while
		// null, the editor is an empty panel.
		protected internal es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties userObject;
		
		[LineNumberTable(new byte[]{ 45, 135 })]
		public AbstractElementPropertiesTreeNode(es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties element) : 
		        base(element)
		{
		}
		
		[LineNumberTable(new byte[]{ 65, 108, 140})]
		public override void  setUserObject(System.Object model)
		{
			// A null model passes the cast and clears the field. A model that is not an
			// ElementProperties makes the cast throw before the base is updated.
			userObject = (es.quatavan.welvinia.melbevan.ameli.configuration.ElementProperties) model;
			base.setUserObject(userObject);
		}
		
		[LineNumberTable(new byte[]{ 80, 136, 200})]
		public override java.awt.Component getEditorComponent(es.quatavan.welvinia.melbevan.abuilder.AgentBuilder agentBuilder)
		{
			// With no model there is nothing to edit, so a blank JPanel fills the editor area.
			if (userObject == null)
			{
				return new javax.swing.JPanel();
			}
			else
			{
				return new es.quatavan.welvinia.melbevan.abuilder.editor.ElementPropertiesEditor(agentBuilder, userObject);
			}
		}
		
		[LineNumberTable(new byte[]{ 105, 137, 194, 136, 103, 108, 134, 109, 132, 226, 59, 230, 76})]
		public override es.quatavan.welvinia.melbevan.abuilder.node.ABuilderTreeNode searchNodeWithModel(System.Object model)
		{
			// == on Object compares references, so an equal but distinct properties object does
			// not match here.
			if (model == userObject)
			{
				return this;
			}
			else if (model is es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties)
			{
				es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties service = (es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties) model;
				// Services are read by index from 0 to count - 1 and compared by reference. With a
				// count of 0 the loop is skipped and the search falls through to the base.
				int servicesCount = userObject.getServicesCount();
				for (int i = 0; i < servicesCount; i++)
				{
					es.quatavan.welvinia.melbevan.ameli.configuration.ServiceProperties currentService = userObject.getService(i);
					if (currentService == service)
					{
						return this;
					}
				}
				// None of this element's services is the same object, so the inherited search
				// decides.
				return base.searchNodeWithModel(model);
			}
			else
			{
				return base.searchNodeWithModel(model);
			}
		}
		
		[HideFromJava]
		protected AbstractElementPropertiesTreeNode(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
		        base(info, context)
		{
		}
	}
}
