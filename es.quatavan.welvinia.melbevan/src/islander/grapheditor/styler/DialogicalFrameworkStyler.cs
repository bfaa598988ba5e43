/*
 * Applies colours, strokes, shapes, edge types and labels to graph nodes for roles and to edges
 * for role relations, reading them from a lazily loaded resource bundle. Nodes and edges can be
 * styled directly, or found in a dialogical framework graph through its graph data by the role or
 * relation they carry. The whole-graph method styles every role and then every relation. The
 * bundle lives in a shared static field that each entry point except the component dispatcher
 * fills on first use. External and internal roles use separate key sets, and relation types 1 and
 * 2 use the SSD and DSD keys.
 */
using java.awt;
using java.util;

using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.grapheditor.styler
{
	public class DialogicalFrameworkStyler
	{

		/// <summary>
		/// Null until loadProperties runs and shared by all calls, so any direct read must follow a
		/// loadProperties call.
		/// </summary>
		public static DoubleResourceBundle properties;

		/// <summary>
		/// Does nothing for a null node or for one whose user object is not a Role. Otherwise it
		/// picks the external or internal key set and sets the node text to the role name.
		/// </summary>
		public static void style(GraphNode node)
		{
			loadProperties();
			if (node != null && node.getUserObject() is Role)
			{
				Role role = (Role) node.getUserObject();
				if (role.isExternal())
				{
					// Colour keys hold integers that java.awt.Color reads as packed RGB; for
					// example, 0xFF0000 would give red.
					node.setBgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("EXTERNAL_ROLE_BG_COLOR")));
					node.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("EXTERNAL_ROLE_FG_COLOR")));
					node.setStrokeId(DialogicalFrameworkStyler.properties.getValue("EXTERNAL_ROLE_STROKE"));
					node.setShapeId(DialogicalFrameworkStyler.properties.getValue("EXTERNAL_ROLE_SHAPE"));
				}
				else
				{
					node.setBgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("INTERNAL_ROLE_BG_COLOR")));
					node.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("INTERNAL_ROLE_FG_COLOR")));
					node.setStrokeId(DialogicalFrameworkStyler.properties.getValue("INTERNAL_ROLE_STROKE"));
					node.setShapeId(DialogicalFrameworkStyler.properties.getValue("INTERNAL_ROLE_SHAPE"));
				}
				node.setText(role.getName());
			}
		}

		/// <summary>
		/// Dispatches on the component's runtime type, and ignores components that are neither Role
		/// nor RoleRelation. It does not call loadProperties itself because both target overloads
		/// do.
		/// </summary>
		public static void style(DialogicalFrameworkGraph dialogicalFramework, DFComponent component)
		{
			if (component is Role)
			{
				style(dialogicalFramework, (Role) component);
			}
			else if (component is RoleRelation)
			{
				style(dialogicalFramework, (RoleRelation) component);
			}
		}

		public static void style(GraphEdge edge)
		{
			loadProperties();
			if (edge != null && edge.getUserObject() is RoleRelation)
			{
				RoleRelation roleRelation = (RoleRelation) edge.getUserObject();
				// Any relation type other than 1 or 2 leaves the edge unchanged.
				switch (roleRelation.getRelationType())
				{
					case 1:
						edge.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("SSD_FG_COLOR")));
						edge.setStrokeId(DialogicalFrameworkStyler.properties.getValue("SSD_STROKE"));
						edge.setEdgeType(DialogicalFrameworkStyler.properties.getIntValue("SSD_EDGE_TYPE"));
						edge.setCenterText(DialogicalFrameworkStyler.properties.getValue("SSD_TEXT"));
						break;
					case 2:
						edge.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("DSD_FG_COLOR")));
						edge.setStrokeId(DialogicalFrameworkStyler.properties.getValue("DSD_STROKE"));
						edge.setEdgeType(DialogicalFrameworkStyler.properties.getIntValue("DSD_EDGE_TYPE"));
						edge.setCenterText(DialogicalFrameworkStyler.properties.getValue("DSD_TEXT"));
						break;
				}
			}
		}

		public static void style(DialogicalFrameworkGraph dialogicalFramework)
		{
			loadProperties();
			if (dialogicalFramework != null)
			{
				// Items are cast to Role here and to RoleRelation below, and roles are styled
				// before relations.
				Iterator i = dialogicalFramework.getRoles().iterator();
				while (i.hasNext())
				{
					style(dialogicalFramework, (Role) i.next());
				}
				i = dialogicalFramework.getRoleRelations().iterator();
				while (i.hasNext())
				{
					style(dialogicalFramework, (RoleRelation) i.next());
				}
			}
		}

		/// <summary>
		/// Creates the bundle only while the static field is still null, so later calls reuse the
		/// same instance.
		/// </summary>
		public static void loadProperties()
		{
			if (DialogicalFrameworkStyler.properties == null)
			{
				DialogicalFrameworkStyler.properties = new DoubleResourceBundle(typeof(DialogicalFrameworkStyler));
			}
		}

		/// <summary>
		/// Mirrors the node overload but finds the node through getNodeByUserObject. A role with no
		/// node in the graph is skipped silently.
		/// </summary>
		public static void style(DialogicalFrameworkGraph dialogicalFramework, Role role)
		{
			loadProperties();
			if (dialogicalFramework != null && role != null)
			{
				GraphNode gn = dialogicalFramework.getGraphData().getNodeByUserObject(role);
				if (gn != null)
				{
					if (role.isExternal())
					{
						gn.setBgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("EXTERNAL_ROLE_BG_COLOR")));
						gn.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("EXTERNAL_ROLE_FG_COLOR")));
						gn.setStrokeId(DialogicalFrameworkStyler.properties.getValue("EXTERNAL_ROLE_STROKE"));
						gn.setShapeId(DialogicalFrameworkStyler.properties.getValue("EXTERNAL_ROLE_SHAPE"));
					}
					else
					{
						gn.setBgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("INTERNAL_ROLE_BG_COLOR")));
						gn.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("INTERNAL_ROLE_FG_COLOR")));
						gn.setStrokeId(DialogicalFrameworkStyler.properties.getValue("INTERNAL_ROLE_STROKE"));
						gn.setShapeId(DialogicalFrameworkStyler.properties.getValue("INTERNAL_ROLE_SHAPE"));
					}
					gn.setText(role.getName());
				}
			}
		}

		/// <summary>
		/// Finds the edge carrying this relation. If there is none, nothing changes, and as in the
		/// edge overload only types 1 and 2 are styled.
		/// </summary>
		public static void style(DialogicalFrameworkGraph dialogicalFramework, RoleRelation roleRelation)
		{
			loadProperties();
			if (dialogicalFramework != null && roleRelation != null)
			{
				GraphEdge ge = dialogicalFramework.getGraphData().getEdgeByUserObject(roleRelation);
				if (ge != null)
				{
					switch (roleRelation.getRelationType())
					{
						case 1:
							ge.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("SSD_FG_COLOR")));
							ge.setStrokeId(DialogicalFrameworkStyler.properties.getValue("SSD_STROKE"));
							ge.setEdgeType(DialogicalFrameworkStyler.properties.getIntValue("SSD_EDGE_TYPE"));
							ge.setCenterText(DialogicalFrameworkStyler.properties.getValue("SSD_TEXT"));
							break;
						case 2:
							ge.setFgColor(new java.awt.Color(DialogicalFrameworkStyler.properties.getIntValue("DSD_FG_COLOR")));
							ge.setStrokeId(DialogicalFrameworkStyler.properties.getValue("DSD_STROKE"));
							ge.setEdgeType(DialogicalFrameworkStyler.properties.getIntValue("DSD_EDGE_TYPE"));
							ge.setCenterText(DialogicalFrameworkStyler.properties.getValue("DSD_TEXT"));
							break;
					}
				}
			}
		}
	}
}
