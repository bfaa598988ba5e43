/*
 * Builds a Swing menu of check-box items, each paired with a monitor event filter, and turns the
 * unticked boxes into one combined filter. It sends that filter to registered listeners whenever a
 * box, "Select all" or "Clear all" changes. Menus nest: adding a submenu copies its box/filter
 * pairs into the parent and registers the parent as the submenu's listener. A change in a submenu
 * therefore reaches the parent, which rebuilds its filter over every pair it holds and notifies
 * its own listeners. With the defaults flag set, the constructor fills the menu with one submenu
 * per event group, and each submenu holds one box per event class.
 */
using System;
using System.Runtime;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	/// <summary>
	/// The menu also implements the listener interface it accepts, so one menu can register as the
	/// listener of another and pass submenu changes upward.
	/// </summary>
	[global::System.Serializable]
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
            "es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenuListener"})]
	public class MonitorEventFilterMenu : javax.swing.JMenu, MonitorEventFilterMenuListener
	{
		
		
		private const long serialVersionUID = 1L;
		
		// One listener instance serves both command items and every check box this menu creates.
		// changeAllFilterCheckBoxesState detaches and reattaches this exact instance, so it must
		// stay the same object for the menu's lifetime.
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu.ActionItemListener actionItemListener;
		
		// Each element is a two-element object array: index 0 holds the JCheckBoxMenuItem and
		// index 1 the MonitorEventFilter it controls, and every cast of an entry relies on that
		// order. After a submenu is added, this vector also holds the submenu's arrays by
		// reference, so ticking a box in the submenu changes what this menu reads.
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/Vector<[Ljava/lang/Object;>;")]
		private java.util.Vector checkBoxMonitorEventFilterVector;
		
		// These listeners receive this menu's rebuilt filter. Duplicates are kept, so a listener
		// added twice is called twice per change.
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		[global::IKVM.Attributes.SignatureAttribute("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/monitors/simplemontool/MonitorEventFilterMenuLis" +
			"tener;>;")]
		private java.util.List listenerList;
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 99, 99, 105, 107, 109, 235, 69, 107, 107, 108, 136, 107, 107, 108, 136, 
        134, 100, 166})]
		public MonitorEventFilterMenu(string text, bool addDefaultMonitorEventFilters) : 
				base(text)
		{
			int addDefaults = addDefaultMonitorEventFilters ? 1 : 0;
			this.checkBoxMonitorEventFilterVector = new java.util.Vector();
			this.actionItemListener = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu.ActionItemListener(this);
			this.listenerList = new java.util.LinkedList();
			javax.swing.JMenuItem jMenuItem;
			// Each command item uses its label as its action command. ActionItemListener compares
			// against these same strings, so changing one without the other stops that command
			// from working.
			jMenuItem = new javax.swing.JMenuItem("Select all");
			jMenuItem.setActionCommand("Select all");
			jMenuItem.addActionListener(this.actionItemListener);
			this.add(jMenuItem);
			jMenuItem = new javax.swing.JMenuItem("Clear all");
			jMenuItem.setActionCommand("Clear all");
			jMenuItem.addActionListener(this.actionItemListener);
			this.add(jMenuItem);
			// Filter boxes and submenus are appended after this separator, which keeps them apart
			// from the two commands.
			this.addSeparator();
			// The default submenus are built with the one-argument constructor, which passes
			// false, so building the defaults does not recurse.
			if (addDefaults == 1)
			{
				this.addDefaultEventClassFilters();
				return;
			}
		}
		
		// This constructor adds no default groups; addDefaultEventClassFilters uses it for every
		// default submenu.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        108, 136})]
		public MonitorEventFilterMenu(string text) : 
				this(text, false)
		{
		}
		
		// This serialization constructor assigns none of the fields that the other constructors
		// set.
		protected MonitorEventFilterMenu(SerializationInfo info, StreamingContext context) : 
				base(info, context)
		{
		}
		
		// Adds one ticked check box labelled text and records it with its filter. A null filter
		// adds nothing, not even the box. New boxes start ticked, so buildMonitorEventFilter
		// leaves their filter out until the box is cleared.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        160, 195, 131, 103, 103, 108, 136, 218})]
		public virtual void add(string text, MonitorEventFilter monitorEventFilter)
		{
			if (monitorEventFilter != null)
			{
				javax.swing.JCheckBoxMenuItem jCheckBoxMenuItem;
				jCheckBoxMenuItem = new javax.swing.JCheckBoxMenuItem(text);
				jCheckBoxMenuItem.setState(true);
				jCheckBoxMenuItem.addItemListener(this.actionItemListener);
				this.add(jCheckBoxMenuItem);
				// The box and its filter are stored as one pair, so buildMonitorEventFilter can
				// read the box state and pick the matching filter together.
				this.checkBoxMonitorEventFilterVector.add(new object[]
				{
					jCheckBoxMenuItem, 
					monitorEventFilter
				});
			}
		}
		
		// Nests another filter menu: it becomes a submenu, this menu listens to it, and its
		// current box/filter pairs are appended here. Only the pairs present at this moment are
		// copied, so fill the submenu before adding it, as addDefaultEventClassFilters does. Pairs
		// added to the submenu later stay out of this menu's filter and out of its Select all and
		// Clear all.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        160, 250, 131, 104, 135, 167, 103, 136, 244, 70})]
		public virtual void add(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu monitorEventFilterMenu)
		{
			if (monitorEventFilterMenu != null)
			{
				base.add(monitorEventFilterMenu);
				monitorEventFilterMenu.addMonitorEventFilterMenuListener(this);
				java.util.Vector arg_2A_0 = monitorEventFilterMenu.getCheckBoxMonitorEventFilterVector();
				java.util.Iterator iterator = arg_2A_0.iterator();
				while (iterator.hasNext())
				{
					this.checkBoxMonitorEventFilterVector.add(iterator.next());
				}
				return;
			}
		}
		
		// A null listener is ignored. There is no check for duplicates.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        161, 56, 131, 173})]
		public virtual void addMonitorEventFilterMenuListener(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenuListener listener)
		{
			if (listener != null)
			{
				this.listenerList.add(listener);
				return;
			}
		}
		
		// Collects the filter of every unticked box into one ORFilter and wraps it in a NOTFilter.
		// If every box is ticked, or the menu has no boxes, it returns null instead. Example: with
		// boxes A, B and C where B and C are cleared, the result is NOTFilter(ORFilter(filterB,
		// filterC)); after Select all the result is null. Pairs copied from submenus count the
		// same as this menu's own.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        160, 216, 102, 130, 140, 136, 108, 106, 105, 111, 162, 130, 132, 169})]
		public virtual es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter buildMonitorEventFilter()
		{
			es.quatavan.welvinia.melbevan.ameli.monitors.filters.ORFilter oRFilter = new es.quatavan.welvinia.melbevan.ameli.monitors.filters.ORFilter();
			// A flag is used because the ORFilter is created up front, even when nothing ends up
			// in it.
			int anyUnticked = 0;
			java.util.Iterator iterator = this.checkBoxMonitorEventFilterVector.iterator();
			while (iterator.hasNext())
			{
				object[] entry = (object[])iterator.next();
				javax.swing.JCheckBoxMenuItem jCheckBoxMenuItem = (javax.swing.JCheckBoxMenuItem)entry[0];
				if (!jCheckBoxMenuItem.getState())
				{
					oRFilter.add((es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter)entry[1]);
					anyUnticked = 1;
				}
			}
			if (anyUnticked == 1)
			{
				return new es.quatavan.welvinia.melbevan.ameli.monitors.filters.NOTFilter(oRFilter);
			}
			return null;
		}
		
		// Builds the filter once, outside the lock, then calls each listener in registration order
		// with this menu as the source and the same filter object.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        161, 88, 135, 141, 108, 134, 115, 233, 61, 230, 71, 143})]
		private void informListenersFilterChanged()
		{
			es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter monitorEventFilter = this.buildMonitorEventFilter();
			java.util.List lockObject;
			// The lock is taken on the listener list itself, and every listener call runs while
			// the lock is held.
			System.Threading.Monitor.Enter((lockObject = this.listenerList));
			try
			{
				int size = this.listenerList.size();
				int i = 0;
				while (i < size)
				{
					es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenuListener monitorEventFilterMenuListener = (es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenuListener)this.listenerList.get(i);
					monitorEventFilterMenuListener.filterChanged(this, monitorEventFilter);
					i++;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(lockObject);
			}
		}
		
		// Creates seven submenus, one per event group, and fills each with one box per event class
		// before adding it. Filling first means add(MonitorEventFilterMenu) copies each submenu's
		// complete set of pairs into this menu. The order of the addFilterFor calls sets the order
		// of the boxes in each submenu.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        160, 94, 139, 107, 107, 107, 107, 135, 107, 107, 107, 107, 107, 107, 107, 135, 
        107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 135, 107, 107, 107, 107, 139, 
        107, 135, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 107, 
        135, 107, 107, 107, 107, 107, 107, 107, 107, 107, 135, 107, 107, 107, 135})]
		private void addDefaultEventClassFilters()
		{
			es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu monitorEventFilterMenu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu("Platform Events");
			// Each ClassLiteral value is the Java class object of the named event type, which
			// addFilterFor turns into a labelled box.
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPlatformEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPlatformEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPlatformEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPlatformEvent>.Value);
			this.add(monitorEventFilterMenu);
			monitorEventFilterMenu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu("Federation Events");
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedFederationEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.RegisteredFederationEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedFederationEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.UnregisteredFederationEvent>.Value);
			this.add(monitorEventFilterMenu);
			monitorEventFilterMenu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu("EInstitution Events");
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedAgentPropertyValueEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedEInstitutionPropertyValueEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedWorldPropertyValueEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentEInstitutionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentEInstitutionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederatedEInstitutionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedEInstitutionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedEInstitutionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.UnfederatedEInstitutionEvent>.Value);
			this.add(monitorEventFilterMenu);
			monitorEventFilterMenu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu("Performative structure Events");
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPerformativeStructureEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPerformativeStructureEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPerformativeStructureEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPerformativeStructureEvent>.Value);
			this.add(monitorEventFilterMenu);
			monitorEventFilterMenu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu("Movement Events");
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToScenesEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToScenesFailedEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToTransitionFailedEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToTransitionFailedEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.StayAndGoEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StayedAndGoneEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SynchronizedMovementEvent>.Value);
			this.add(monitorEventFilterMenu);
			monitorEventFilterMenu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu("Conversation Events");
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSceneEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedTransitionEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SaidMessageEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SayMessageFailedEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneTimeoutEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedSceneEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedTransitionEvent>.Value);
			this.add(monitorEventFilterMenu);
			monitorEventFilterMenu = new es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu("Normative position");
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionAddedEvent>.Value);
			monitorEventFilterMenu.addFilterFor(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionRemovedEvent>.Value);
			this.add(monitorEventFilterMenu);
		}
		
		// Adds a box labelled with the last segment of the class's Java name, with an
		// EventClassFilter for that class as its filter. A null class adds nothing.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/Class<*>;)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        160, 175, 131, 103, 113, 173})]
		protected internal virtual void addFilterFor(java.lang.Class clazz)
		{
			if (clazz != null)
			{
				string text = clazz.getName();
				// Keeps only the text after the last '.' in the name. For example,
				// "es.quatavan.welvinia.melbevan.ameli.monitors.events.SaidMessageEvent" becomes
				// "SaidMessageEvent". A name with no '.' gives lastIndexOf -1, so the start is 0
				// and the whole name is kept.
				text = java.lang.String.instancehelper_substring(text, java.lang.String.instancehelper_lastIndexOf(text, 46) + 1);
				this.add(text, new es.quatavan.welvinia.melbevan.ameli.monitors.filters.EventClassFilter(clazz));
				return;
			}
		}
		
		// Returns the live vector, not a copy. add(MonitorEventFilterMenu) reads a submenu's pairs
		// through this getter, and changes a caller makes to the vector change this menu's filter.
		[global::IKVM.Attributes.SignatureAttribute("()Ljava/util/Vector<[Ljava/lang/Object;>;")]
		public virtual java.util.Vector getCheckBoxMonitorEventFilterVector()
		{
			return this.checkBoxMonitorEventFilterVector;
		}
		
		// Sets every box this menu holds, including boxes copied from submenus, and sends no
		// notification itself. actionPerformed sends one notification afterward.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        159, 42, 163, 140, 136, 108, 105, 108, 103, 140, 130})]
		public virtual void changeAllFilterCheckBoxesState(bool newState)
		{
			int selected = newState ? 1 : 0;
			java.util.Iterator iterator = this.checkBoxMonitorEventFilterVector.iterator();
			while (iterator.hasNext())
			{
				object[] entry = (object[])iterator.next();
				javax.swing.JCheckBoxMenuItem jCheckBoxMenuItem = (javax.swing.JCheckBoxMenuItem)entry[0];
				// This menu's listener is detached around setState, because setState fires an item
				// event when the state really changes. Without that, each of this menu's own boxes
				// would call informListenersFilterChanged once.
				jCheckBoxMenuItem.removeItemListener(this.actionItemListener);
				jCheckBoxMenuItem.setState(selected != 0);
				jCheckBoxMenuItem.addItemListener(this.actionItemListener);
			}
		}
		
		// Removes the first registered occurrence of the listener. Null and unregistered listeners
		// change nothing.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        161, 74, 131, 173})]
		public virtual void removeMonitorEventFilterMenuListener(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenuListener listener)
		{
			if (listener != null)
			{
				this.listenerList.remove(listener);
				return;
			}
		}
		
		// Called by a submenu this menu listens to. Both arguments are ignored: this menu rebuilds
		// its filter over all its pairs, which include the submenu's, and then notifies its own
		// listeners. A change therefore travels up through every level of nesting.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
        161, 115, 134})]
		public virtual void filterChanged(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu monitorEventFilterMenu, es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter monitorEventFilter)
		{
			this.informListenersFilterChanged();
		}
		
		// Routes Swing events from the command items and the check boxes back to the owning menu.
		[global::IKVM.Attributes.InnerClassAttribute(null, global::IKVM.Attributes.Modifiers.Private)]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] {
            "java.awt.event.ActionListener", 
            "java.awt.event.ItemListener"})]
		[global::IKVM.Attributes.SourceFileAttribute("MonitorEventFilterMenu.java")]
		internal sealed class ActionItemListener : java.lang.Object, java.awt.@event.ActionListener, java.util.EventListener, java.awt.@event.ItemListener
		{
			
			// The owning menu, set once at construction.
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
			internal es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu menu;
			
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTableAttribute(500)]
			internal ActionItemListener(es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu outer) : 
					base()
			{
				this.menu = outer;
			}
			
			// Select all ticks every box and Clear all clears every box, both through
			// changeAllFilterCheckBoxesState. Any action, including an unrecognised command, then
			// produces exactly one notification with the rebuilt filter.
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            161, 144, 103, 141, 142, 141, 204, 139})]
			public void actionPerformed(java.awt.@event.ActionEvent actionEvent)
			{
				string actionCommand = actionEvent.getActionCommand();
				if (java.lang.String.instancehelper_equals(actionCommand, "Select all"))
				{
					this.menu.changeAllFilterCheckBoxesState(true);
				}
				else
				{
					if (java.lang.String.instancehelper_equals(actionCommand, "Clear all"))
					{
						this.menu.changeAllFilterCheckBoxesState(false);
					}
				}
				this.menu.informListenersFilterChanged();
			}
			
			// Fires when the user toggles one of this menu's boxes. The event itself is not
			// inspected, because the filter is rebuilt from the state of every box.
			[MethodImpl(MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            161, 170, 139})]
			public void itemStateChanged(java.awt.@event.ItemEvent itemEvent)
			{
				this.menu.informListenersFilterChanged();
			}
		}
	}
}
