/*
 * Packs a tree view and one value into a Runnable whose run passes the value to the view's
 * updateTreeThreadSave. Binding both at construction lets the update be handed off and executed
 * later by whatever code calls run.
 */
using java.lang;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	[InnerClass(null, default(Modifiers))]
    [Implements(new string[]{ "java.lang.Runnable" })]
    [EnclosingMethod("es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyTreeView", "updateTree", "(Ljava.lang.Object;)V")]
    [SourceFile("DummyTreeView.java")]
    [Modifiers(Modifiers.Super)]
	sealed class TreeUpdater : global::java.lang.Object, global::java.lang.Runnable
	{
		// Fixed at construction and passed on unchanged, null included, on every run.
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal object value;

		// The view that performs the update; run only delegates to it.
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyTreeView treeView;

		[LineNumberTable(807)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TreeUpdater(global::es.quatavan.welvinia.melbevan.ameli.dummy.views.DummyTreeView treeView, object value)
            : base()
		{
			this.treeView = treeView;
			this.value = value;
		}

		[LineNumberTable(new byte[] { 162, 186, 113 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void run()
		{
			// Each call to run repeats the same update with the same value.
			this.treeView.updateTreeThreadSave(this.value);
		}
	}
}
