/*
 * Records that sub-performative-structure nodes, given by name, finished because of a timeout in a
 * conversation, and delivers this on demand. The constructor keeps the layer, the conversation,
 * the name array and the time. inform() hands them to
 * finishedSubPerformativeStructureNodeByTimeout on the layer's eInstitutionMonitor.
 * getDebugMessage() turns the array into list text before formatting the call.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.monitor
{
	[InnerClass(null, 0)]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.kernel.monitor.MonitorLayer", "informFinishedSubPerformativeStructureNodeByTimeout", "(Les.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;[Ljava.lang.String;J)V")]
	[SourceFile("MonitorLayer.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class SubPerformativeStructureTimeoutInformer : MonitorLayer.EventInformer
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal ConversationAttribute conversation;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal string[] nodeNames;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal long time;
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal MonitorLayer monitorLayer;


		/// <summary>
		/// The array reference is stored as given, with no copy. Later changes made by the caller
		/// to its elements are what inform() and getDebugMessage() will see.
		/// </summary>
		[LineNumberTable(1329)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SubPerformativeStructureTimeoutInformer(MonitorLayer layer, ConversationAttribute conversationAttribute, string[] names, long eventTime) : base(layer, null)
		{
			monitorLayer = layer;
			conversation = conversationAttribute;
			nodeNames = names;
			time = eventTime;
		}


		[LineNumberTable(new byte[]
		{
			164, 199, 223, 3
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void inform()
		{
			monitorLayer.eInstitutionMonitor.finishedSubPerformativeStructureNodeByTimeout(conversation, nodeNames, time);
		}

		/// <summary>
		/// nodeNames may be null. In that case no list is built and the message shows "null" for
		/// the names.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			164, 211, 98, 136, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string getDebugMessage()
		{
			string namesText = null;
			if (nodeNames != null)
			{
				// Arrays.asList wraps the array so its toString prints the elements. For example,
				// {"a","b"} becomes "[a, b]" and an empty array becomes "[]".
				namesText = java.lang.Object.instancehelper_toString(Arrays.asList(nodeNames));
			}
			// With names {"a"} and time 4, the result ends in ",[a],4)".
			return new StringBuilder().append("finishedSubPerformativeStructureNodeByTimeout(").append(conversation).append(",").append(namesText).append(",").append(time).append(")").toString();
		}
	}
}
