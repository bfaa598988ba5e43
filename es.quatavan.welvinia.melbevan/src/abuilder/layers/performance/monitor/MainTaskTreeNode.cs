/*
 * Tree node for a main task whose label is the base node's text followed by the model's platform,
 * federation and e-institution, all joined by colons.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.lang;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	[Serializable]
	public class MainTaskTreeNode : TaskTreeNode
	{
		/// <summary>
		/// Kept here so toString can read the three location parts; toString treats a null model as
		/// having no location.
		/// </summary>
		protected internal MainTaskModel model;

		[LineNumberTable(new byte[]
		{
			30, 105, 103
		})]
		public MainTaskTreeNode(MainTaskModel model)
			: base(model)
		{
			this.model = model;
		}

		[LineNumberTable(new byte[]
		{
			44,
			103,
			106,
			102,
			127,
			2,
			127,
			12,
			127,
			12
		})]
		public override string toString()
		{
			string label = base.toString();
			// With no model the base label comes back unchanged, with no trailing colon.
			if (this.model == null)
			{
				return label;
			}
			string location = "";
			location = new StringBuilder().append(location).append(this.model.getPlatform()).toString();
			location = new StringBuilder().append(location).append(":").append(this.model.getFederation()).toString();
			location = new StringBuilder().append(location).append(":").append(this.model.getEInstitution()).toString();
			// Example: base label "Task", platform "P", federation "F" and e-institution "E" give
			// "Task:P:F:E"; a null part is appended by StringBuilder as the text "null".
			return new StringBuilder().append(label).append(":").append(location).toString();
		}

		[HideFromJava]
		protected MainTaskTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
