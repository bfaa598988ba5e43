/*
 * Wraps a DataType as a project tree node whose children come from the data type's own child list,
 * each wrapped in another DataTypeTreeNode, so nested data types form a recursive subtree.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;

using es.quatavan.welvinia.melbevan.common.model;
using java.io;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable]
	public class DataTypeTreeNode : ParentProjectTreeNode
	{
		public DataTypeTreeNode(DataType dataType)
			: base(dataType)
		{
		}

		public virtual DataType getDataType()
		{
			return (DataType)userObject;
		}

		protected internal override bool isValidChildContent(object @object)
		{
			// Rejects every object, so no content is accepted as a child of this node.
			return false;
		}

		public override List getChildrenModels()
		{
			DataType dataType = (DataType)userObject;
			if (dataType != null)
			{
				List children = dataType.getChildren();
				if (children != null && !children.isEmpty())
				{
					return children;
				}
				// A null data type or an absent or empty child list both give null rather than an
				// empty list.
				return null;
			}
			return null;
		}

		public override ProjectTreeNode buildChildFor(object model)
		{
			DataType child = (DataType)model;
			return new DataTypeTreeNode(child);
		}
	}
}
