/*
 * Builds a Swing panel for editing a scene-actions graph. The panel holds a vertical split pane
 * with a tool bar on top and a scrollable GraphEditor below, wired to the
 * SceneActionsGraphController given to the constructor. getSplitPanel builds the split pane and
 * its contents lazily on the first request, and the constructor triggers that request through
 * upDatedLocale. Every button getter finds its button by a fixed tool bar index, so the position
 * constants, the order in buildToolBar and the getters must agree. A locale change reloads the
 * resource bundle and resets every button's icon and tooltip.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.renvilor.properties;
using ikvm.@internal;
using IKVM.Attributes;
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.undo;
using Object = System.Object;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	[Serializable]
	public class SceneActionsGraphView : JPanel {
		/// <summary>
		/// Id under which buildScrollEditor registers the dashed stroke with the graph editor.
		/// </summary>
		public const string DEFAULT_EDGE_STROKE_ID = "DefaultEdgeStroke";

		/// <summary>
		/// Index of the split pane among this panel's children. getSplitPanel inserts it at 0 and
		/// reads it back from 0.
		/// </summary>
		public const int SPLIT_POSITION = 0;
		/// <summary>
		/// Tool bar indices count the separators that buildToolBar adds: selection is 0, separator
		/// 1, the six node buttons 2 to 7, separator 8, the two edge buttons 9 and 10, separator
		/// 11, then the three plain buttons 12 to 14. Inserting a component shifts every later
		/// index.
		/// </summary>
		public const int SELECTION_POSITION = 0;
		public const int ADD_INITIAL_NODE_POSITION = 2;
		public const int ADD_FINAL_NODE_POSITION = 3;
		public const int ADD_DECISION_NODE_POSITION = 4;
		public const int ADD_EVENT_DECISION_NODE_POSITION = 5;
		public const int ADD_ACTION_SEQUENCE_NODE_POSITION = 6;
		public const int ADD_EXCEPTION_NODE_POSITION = 7;
		public const int ADD_EDGE_POSITION = 9;
		public const int ADD_DEFAULT_EDGE_POSITION = 10;
		public const int REFRESH_POSITION = 12;
		public const int REORGANIZE_GRAPH_POSITION = 13;
		public const int REORGANIZE_EDGES_POSITION = 14;

		/// <summary>
		/// Reruns upDatedLocale when the locale differs. The first test compares references, so a
		/// different but equal Locale instance still triggers the update, and only passing the same
		/// instance again skips it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 134, 103, 208, 135, 198})]
		public override void setLocale(Locale locale) {
			var a = getLocale();
			if (a != locale || (a != null && !a.equals(locale))) {
				base.setLocale(locale);
				upDatedLocale();
			}
		}

		/// <summary>
		/// Must be set before any component is built, because buildScrollEditor registers this
		/// controller and its mouse controller on the new GraphEditor.
		/// </summary>
		protected internal SceneActionsGraphController controller;

		public virtual SceneActionsGraphController getController() {
			return controller;
		}

		/// <summary>
		/// Delegates to the two-argument constructor with the JVM default locale.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 87, 140 })]
		public SceneActionsGraphView(SceneActionsGraphController controller) : this(controller, Locale.getDefault()) {
		}

		/// <summary>
		/// Relies on buildScrollEditor having made the GraphEditor the viewport view. Through
		/// getScrollEditor, calling this builds the whole layout if it does not exist yet.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(380)]
		public virtual GraphEditor getGraphEditor() {
			return (GraphEditor) getScrollEditor().getViewport().getView();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(441)]
		public virtual JToggleButton getSelectionButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(0);
		}

		/// <summary>
		/// Chooses the bundle from the component's locale. A null or English locale gets the
		/// default bundle; any other language gets a bundle for that language, falling back to the
		/// default when none exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 216, 103, 149, 240, 69, 255, 15, 69, 129,
			103, 144, 255, 5, 70
		})]
		public virtual DoubleResourceBundle getProperties() {
			var a = getLocale();
			if (a == null || "en".Equals(a.getLanguage())) {
				return new DoubleResourceBundle(ClassLiteral<SceneActionsGraphView>.Value);
			}

			try {
				// Only the language is passed on, so a locale such as es_ES loads the
				// language-level bundle and the country part is dropped.
				return new DoubleResourceBundle(ClassLiteral<SceneActionsGraphView>.Value, new Locale(a.getLanguage()));
			} catch (MissingResourceException) {
				// Calls the base setter so the overridden setLocale does not run upDatedLocale,
				// which would call this method again.
				base.setLocale(null);
				var c = new DoubleResourceBundle(ClassLiteral<SceneActionsGraphView>.Value);
				// Reports the unsupported language on standard error, using the default bundle's
				// UNDEFINED_LOCALE text with the language code as its argument.
				java.lang.System.err.println(c.getValue("UNDEFINED_LOCALE", new object[] { a.getLanguage() }));
				return c;
			}
		}

		/// <summary>
		/// Hands the undo manager straight to the graph editor. This builds the layout first if
		/// needed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 163, 104, 103, 135 })]
		public virtual void setUndoManager(UndoManager undoManager) {
			var a = getGraphEditor();
			a.setUndoManager(undoManager);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 103, 109, 103, 103, 134
		})]
		public SceneActionsGraphView(SceneActionsGraphController controller, Locale locale)
			: base(new BorderLayout()) {
			// The controller is assigned before upDatedLocale because that call builds the editor,
			// which reads this field. A null controller fails at getMouseController.
			this.controller = controller;
			// The base setter is used so the override does not also call upDatedLocale, leaving
			// the single explicit call below.
			base.setLocale(locale);
			upDatedLocale();
		}

		/// <summary>
		/// For each of the twelve buttons, loads an icon through getResource and a tooltip through
		/// getValue from the bundle chosen by getProperties, using paired NAME_ICON and NAME_HELP
		/// keys. It also sets the editor's help text. Its first getter call builds the layout if it
		/// is absent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 253, 135, 103, 187, 209, 103, 187, 209, 103,
			187, 209, 103, 187, 209, 103, 251, 69, 209, 103,
			251, 69, 209, 103, 187, 209, 103, 187, 145, 103,
			187, 145, 103, 187, 145, 103, 187, 145, 103, 187,
			177, 214
		})]
		protected internal virtual void upDatedLocale() {
			var a = getProperties();
			var b = getSelectionButton();
			b.setIcon(new ImageIcon(a.getResource("SELECTION_BUTTON_ICON")));
			b.setToolTipText(a.getValue("SELECTION_BUTTON_HELP"));
			b = getAddInitialNodeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_INITIAL_NODE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_INITIAL_NODE_BUTTON_HELP"));
			b = getAddFinalNodeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_FINAL_NODE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_FINAL_NODE_BUTTON_HELP"));
			b = getAddDecisionNodeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_DECISION_NODE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_DECISION_NODE_BUTTON_HELP"));
			b = getAddEventDecisionNodeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_EVENT_DECISION_NODE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_EVENT_DECISION_NODE_BUTTON_HELP"));
			b = getAddActionSequenceNodeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_ACTION_SEQUENCE_NODE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_ACTION_SEQUENCE_NODE_BUTTON_HELP"));
			b = getAddExceptionNodeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_EXCEPTION_NODE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_EXCEPTION_NODE_BUTTON_HELP"));
			b = getAddEdgeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_EDGE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_EDGE_BUTTON_HELP"));
			b = getAddDefaultEdgeButton();
			b.setIcon(new ImageIcon(a.getResource("ADD_DEFAULT_EDGE_BUTTON_ICON")));
			b.setToolTipText(a.getValue("ADD_DEFAULT_EDGE_BUTTON_HELP"));
			// The last three buttons are plain JButtons rather than toggle buttons, hence the
			// separate variable.
			var c = getRefreshButton();
			c.setIcon(new ImageIcon(a.getResource("REFRESH_BUTTON_ICON")));
			c.setToolTipText(a.getValue("REFRESH_BUTTON_HELP"));
			c = getReorganizeGraphButton();
			c.setIcon(new ImageIcon(a.getResource("REORGANIZE_GRAPH_BUTTON_ICON")));
			c.setToolTipText(a.getValue("REORGANIZE_GRAPH_BUTTON_HELP"));
			c = getReorganizeEdgesButton();
			c.setIcon(new ImageIcon(a.getResource("REORGANIZE_EDGES_BUTTON_ICON")));
			c.setToolTipText(a.getValue("REORGANIZE_EDGES_BUTTON_HELP"));
			getGraphEditor().setToolTipText(a.getValue("GRAPH_EDITOR_HELP"));
		}

		/// <summary>
		/// The order of add and addSeparator calls here fixes the indices used by every button
		/// getter and the position constants. setFloatable(false) keeps the bar from being dragged
		/// out of the split pane.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 20, 102, 135, 109, 102, 109, 109, 109, 109,
			109, 109, 102, 109, 109, 102, 109, 109, 141
		})]
		protected internal virtual JToolBar buildToolBar() {
			var a = new JToolBar();
			a.setFloatable(false);
			a.add(buildSelectionButton());
			a.addSeparator();
			a.add(buildAddInitialNodeButton());
			a.add(buildAddFinalNodeButton());
			a.add(buildAddDecisionNodeButton());
			a.add(buildAddEventDecisionNodeButton());
			a.add(buildAddActionSequenceNodeButton());
			a.add(buildAddExceptionNodeButton());
			a.addSeparator();
			a.add(buildAddEdgeButton());
			a.add(buildAddDefaultEdgeButton());
			a.addSeparator();
			a.add(buildRefreshButton());
			a.add(buildReorganizeGraphButton());
			a.add(buildReorganizeEdgesButton());
			return a;
		}

		/// <summary>
		/// Creates a GraphEditor over new, empty GraphData and routes its editor and mouse events
		/// to the controller. It registers one shape per node kind under the names used here and
		/// wraps the editor in a scroll pane.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 209, 102, 107, 108, 145, 102, 243, 69, 243,
			69, 243, 69, 243, 69, 243, 69, 243, 69, 255,
			24, 76
		})]
		protected internal virtual JScrollPane buildScrollEditor() {
			var a = new GraphEditor();
			a.setGraphData(new GraphData());
			a.setGraphEditorListener(controller);
			a.addMouseListener(controller.getMouseController());
			var b = new NodeShapeFactory();
			a.addNodeShape("InitialNode", b.buildInitialNodeShape());
			a.addNodeShape("FinalNode", b.buildFinalNodeShape());
			a.addNodeShape("DecisionNode", b.buildDecisionNodeShape());
			a.addNodeShape("EventDecisionNode", b.buildEventDecisionNodeShape());
			a.addNodeShape("ActionSequenceNode", b.buildActionSequenceNodeShape());
			a.addNodeShape("ExceptionNode", b.buildExceptionNodeShape());
			// Width 1, square caps (2), bevel joins (2), miter limit 10, and a dash pattern of 15
			// units drawn then 7 skipped, starting at phase 0.
			a.addStroke(DEFAULT_EDGE_STROKE_ID, new BasicStroke(1f, 2, 2, 10f, new float[] {15f, 7f}, 0f));
			return new JScrollPane(a);
		}

		/// <summary>
		/// Each fixed-index getter like this one casts whatever sits at its index. The cast fails
		/// if buildToolBar's order changes so that another component occupies that slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(476)]
		public virtual JToggleButton getAddInitialNodeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(511)]
		public virtual JToggleButton getAddFinalNodeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(546)]
		public virtual JToggleButton getAddDecisionNodeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(4);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(582)]
		public virtual JToggleButton getAddEventDecisionNodeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(5);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(618)]
		public virtual JToggleButton getAddActionSequenceNodeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(6);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(653)]
		public virtual JToggleButton getAddExceptionNodeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(7);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(688)]
		public virtual JToggleButton getAddEdgeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(9);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(723)]
		public virtual JToggleButton getAddDefaultEdgeButton() {
			return (JToggleButton) getToolBar().getComponentAtIndex(ADD_DEFAULT_EDGE_POSITION);
		}

		/// <summary>
		/// Builds the layout on first use and afterwards returns the existing split pane. A
		/// non-empty panel is assumed to already hold the split pane at index 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 153, 139, 248, 69, 103, 141, 102, 108, 108,
			108, 108, 108, 108, 108, 108, 140, 162
		})]
		public virtual JSplitPane getSplitPanel() {
			if (this.getComponentCount() == 0) {
				// Orientation 0 is JSplitPane.VERTICAL_SPLIT, so the tool bar (the left component)
				// sits above the editor (the right component).
				var a = new JSplitPane(0, buildToolBar(), buildScrollEditor());
				a.setOneTouchExpandable(true);
				// Inserted at index 0 so that getComponent(0) returns it on later calls.
				this.add(a, "Center", 0);
				// Groups the nine toggle buttons so that selecting one deselects the others. The
				// three plain JButtons stay outside the group.
				var b = new ButtonGroup();
				b.add(getSelectionButton());
				b.add(getAddInitialNodeButton());
				b.add(getAddFinalNodeButton());
				b.add(getAddDecisionNodeButton());
				b.add(getAddEventDecisionNodeButton());
				b.add(getAddActionSequenceNodeButton());
				b.add(getAddExceptionNodeButton());
				b.add(getAddEdgeButton());
				b.add(getAddDefaultEdgeButton());
				return a;
			}

			return (JSplitPane) this.getComponent(0);
		}

		/// <summary>
		/// The editor scroll pane is the split pane's right component, which is the lower one in
		/// this vertical split.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 197, 103 })]
		public virtual JScrollPane getScrollEditor() {
			var a = getSplitPanel();
			return (JScrollPane) a.getRightComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 48, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildSelectionButton() {
			var a = new JToggleButton();
			// setMnemonic takes a key code. 49 is the code for the digit 1, and the following
			// buttons take 50 to 57 for the digits 2 to 9.
			a.setMnemonic(49);
			a.setFocusPainted(false);
			// The listener receives this view. The same pattern repeats in each build method below
			// with a button-specific listener class.
			a.addActionListener(new SelectionButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 83, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddInitialNodeButton() {
			var a = new JToggleButton();
			// Mnemonic for the digit 2, following the tool bar order.
			a.setMnemonic(50);
			a.setFocusPainted(false);
			a.addActionListener(new AddInitialNodeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 118, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddFinalNodeButton() {
			var a = new JToggleButton();
			// Mnemonic for the digit 3, following the tool bar order.
			a.setMnemonic(51);
			a.setFocusPainted(false);
			a.addActionListener(new AddFinalNodeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 153, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddDecisionNodeButton() {
			var a = new JToggleButton();
			a.setMnemonic(52);
			a.setFocusPainted(false);
			a.addActionListener(new AddDecisionNodeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 188, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddEventDecisionNodeButton() {
			var a = new JToggleButton();
			a.setMnemonic(53);
			a.setFocusPainted(false);
			a.addActionListener(new AddEventDecisionNodeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			161, 224, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddActionSequenceNodeButton() {
			var a = new JToggleButton();
			a.setMnemonic(54);
			a.setFocusPainted(false);
			a.addActionListener(new AddActionSequenceNodeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 4, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddExceptionNodeButton() {
			var a = new JToggleButton();
			a.setMnemonic(55);
			a.setFocusPainted(false);
			a.addActionListener(new AddExceptionNodeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 39, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddEdgeButton() {
			var a = new JToggleButton();
			a.setMnemonic(56);
			a.setFocusPainted(false);
			a.addActionListener(new AddEdgeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 74, 102, 104, 103, 236, 75
		})]
		protected internal virtual JToggleButton buildAddDefaultEdgeButton() {
			var a = new JToggleButton();
			// 57 is the code for the digit 9, the last toggle button in the group.
			a.setMnemonic(57);
			a.setFocusPainted(false);
			a.addActionListener(new AddDefaultEdgeButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 111, 102, 104, 103, 236, 75
		})]
		protected internal virtual JButton buildRefreshButton() {
			var a = new JButton();
			// 48 is the key code for the digit 0.
			a.setMnemonic(48);
			a.setFocusPainted(false);
			a.addActionListener(new RefreshButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 145, 102, 103, 236, 75
		})]
		protected internal virtual JButton buildReorganizeGraphButton() {
			// This button and the reorganize-edges button get no mnemonic.
			var a = new JButton();
			a.setFocusPainted(false);
			a.addActionListener(new ReorganizeGraphButtonListener(this));
			return a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			162, 182, 102, 103, 236, 75
		})]
		protected internal virtual JButton buildReorganizeEdgesButton() {
			var a = new JButton();
			a.setFocusPainted(false);
			a.addActionListener(new ReorganizeEdgesButtonListener(this));
			return a;
		}

		/// <summary>
		/// The tool bar is the split pane's left component, which is the upper one in this vertical
		/// split.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 187, 103 })]
		public virtual JToolBar getToolBar() {
			var a = getSplitPanel();
			return (JToolBar) a.getLeftComponent();
		}

		/// <summary>
		/// Index 12 comes after the third separator, at index 11.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(760)]
		public virtual JButton getRefreshButton() {
			return (JButton) getToolBar().getComponentAtIndex(REFRESH_POSITION);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(793)]
		public virtual JButton getReorganizeGraphButton() {
			return (JButton) getToolBar().getComponentAtIndex(REORGANIZE_GRAPH_POSITION);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(830)]
		public virtual JButton getReorganizeEdgesButton() {
			return (JButton) getToolBar().getComponentAtIndex(REORGANIZE_EDGES_POSITION);
		}
	}
}
