/*
 * Adds a maximum series, built by the base dialog flow, from the chosen operand and the absolute
 * flag.
 */
using System;
using System.Runtime.Serialization;
using java.awt.@event;
using javax.swing.tree;
using javax.swing;
using java.awt;
using org.jfree.data.xy;
using es.quatavan.welvinia.renvilor.properties;
using java.beans;
namespace es.quatavan.welvinia.melbevan.common.chart
{
	[Serializable]
	public class AddMaximumOperatorAction : AbstractAddUnaryOperatorAction
	{
		protected internal AddMaximumOperatorAction(object view) : base(view)
		{}
		/// <summary>
		/// Reads both values from the base editor panel and passes them unchanged to
		/// MaximumOperator.
		/// </summary>
		protected internal override object buildOperator(JPanel editor)
		{
			return new MaximumOperator((XYSeries)getSelectedOperandSeries(editor), isOperatorAbsolute(editor));
		}
		protected AddMaximumOperatorAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
