/*
 * A popup menu for the monitor tree that answers two questions from its chart base class for a
 * selected tree path. getAvailableChartProperty turns a property leaf into a dotted chart property
 * name. addPropertyPreviousValues fills a chart series with the earlier values of that property,
 * taken from the shared view. The view is the only state the two methods depend on beyond the tree
 * and controller handed to the base constructor.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using System.Runtime.CompilerServices;
	using es.quatavan.welvinia.melbevan.ameli.monitors.events;
	using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model;
	using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent;
	using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform;
	using es.quatavan.welvinia.melbevan.common.chart;
	using Runtime = IKVM.Runtime;
	using SceneTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.SceneTreeNode;
	using PerformativeStructureTreeNode = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform.PerformativeStructureTreeNode;

	public class MonitorTreePopupMenu : AbstractChartTreePopupMenu
	{
		/// <summary>
		/// Read only by addPropertyPreviousValues, which gets the path's event list and turns each
		/// event into a chart value through it.
		/// </summary>
		protected internal SimpleMonToolGUI view;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MonitorTreePopupMenu(javax.swing.JTree tree, ChartController controller, SimpleMonToolGUI view)  :
			base(tree, controller)
		{
			this.view = view;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getAvailableChartProperty(javax.swing.tree.TreePath path)
		{
			if(path == null)
			{
				return null;
			}
			object component = path.getLastPathComponent();
			if(!(component is PropertyStatusTreeNode))
			{
				return null;
			}
			PropertyStatusTreeNode propertyNode = (PropertyStatusTreeNode)component;
			string property = propertyNode.getProperty();
			int pathCount = path.getPathCount();
			// At least three components are needed so that a parent and, for a properties node, an
			// owner at pathCount - 3 exist. For example, root/agent/role/property has a count of
			// 4, and index 2 is the role node.
			if(pathCount > 2)
			{
				object parentComponent = path.getPathComponent(pathCount - 2);
				if(parentComponent is RolePropertiesTreeNode)
				{
					// Whenever a role node is the parent, the node just below the root is taken to
					// be an AgentTreeNode; any other node there makes the cast throw.
					AgentTreeNode agentNode = (AgentTreeNode)path.getPathComponent(1);
					RolePropertiesTreeNode roleNode = (RolePropertiesTreeNode)parentComponent;
					java.lang.StringBuffer buffer = new java.lang.StringBuffer();
					buffer.append(agentNode.getAgent());
					buffer.append(".");
					buffer.append(roleNode.getRole());
					buffer.append(".");
					buffer.append(property);
					// With agent "a1", role "buyer" and property "price", the result is
					// "a1.buyer.price".
					property = buffer.toString();
				}
				else if(parentComponent is PropertiesTreeNode)
				{
					// The node two levels above the leaf, the owner of the properties node,
					// decides the prefix; owners other than structures and scenes add none.
					PropertyableTreeNode propertyableNode = (PropertyableTreeNode)path.getPathComponent(pathCount - 3);
					if(propertyableNode is PerformativeStructureTreeNode)
					{
						PerformativeStructureTreeNode structureNode = (PerformativeStructureTreeNode)propertyableNode;
						java.lang.StringBuffer buffer = new java.lang.StringBuffer();
						buffer.append(structureNode.getPerformativeStructure());
						buffer.append(".");
						buffer.append(property);
						// With structure "ps1" and property "price", the result is "ps1.price";
						// scenes are prefixed the same way below.
						property = buffer.toString();
					}
					else if(propertyableNode is SceneTreeNode)
					{
						SceneTreeNode sceneNode = (SceneTreeNode)propertyableNode;
						java.lang.StringBuffer buffer = new java.lang.StringBuffer();
						buffer.append(sceneNode.getScene());
						buffer.append(".");
						buffer.append(property);
						property = buffer.toString();
					}
				}
			}
			// The bare property name comes back when the path has two or fewer components, or when
			// the parent is neither a role nor a properties node.
			return property;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void addPropertyPreviousValues(object series, javax.swing.tree.TreePath path)
		{
			// The series must be a ChartPropertySeries, or this cast throws.
			ChartPropertySeries propertySeries = (ChartPropertySeries)series;
			// Only ChangedPropertyEvent items in the path's event list are considered; other items
			// are skipped.
			java.util.List events = view.getPropertyMonitorEventsFor(path);
			int count = events.size();
			int index = 0;
			while(true)
			{
				if(index >= count)
				{
					break;
				}
				object item = events.get(index);
				if(item is ChangedPropertyEvent)
				{
					ChangedPropertyEvent changedEvent = (ChangedPropertyEvent)item;
					// Each point is added in list order, with the long time stamp as the x value
					// and the view's conversion of the event as the y value.
					double time = Runtime.ByteCodeHelper.l2d(changedEvent.getTimeStamp());
					double value = view.toChartValue(changedEvent);
					propertySeries.add(time, value);
				}
				index++;
			}
		}
	}
} /* namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool */
