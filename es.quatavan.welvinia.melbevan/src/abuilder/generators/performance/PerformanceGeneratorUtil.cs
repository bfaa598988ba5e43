/*
 * Turns model objects (roles, scene types, performative structures, transitions, data types,
 * ontologies, dialogical frameworks) into generated Java class, method and package names and Java
 * type strings, and classifies performative-structure nodes. Callers get one shared helper from
 * getPerformanceGeneratorUtilInstance, which creates it lazily under a lock. The class holds no
 * other state, so its methods do not depend on each other's call order. The name builders share
 * one pattern: an optional fixed prefix, then each model name with only its first character
 * upper-cased, fallback words where some names are missing, then a fixed suffix. The node
 * predicates hasSceneType, hasSubPS and hasTimeout drive the two node-set filters and the scene
 * entry and exit checks.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Threading;

	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using ModifiersAttribute = IKVM.Attributes.ModifiersAttribute;
	using Modifiers = IKVM.Attributes.Modifiers;
	using Signature = IKVM.Attributes.SignatureAttribute;

	using Class = java.lang.Class;
	using ikvm.@internal;

	public class PerformanceGeneratorUtil : java.lang.Object
	{
		/// <summary>
		/// Shared helper, null until the first call to getPerformanceGeneratorUtilInstance; no code
		/// shown here ever resets it.
		/// </summary>
		private static PerformanceGeneratorUtil instance;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Synchronized)]
		[LineNumberTable(new byte[] { 159, 111, 140, 135, 170 })]
		public static PerformanceGeneratorUtil getPerformanceGeneratorUtilInstance()
		{
			// Locking on the class object makes the null check and the creation one atomic step,
			// so two threads cannot each build their own helper.
			Class c = ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.generators.performance.PerformanceGeneratorUtil>.Value;
			Monitor.Enter(c);
			try
			{
				if (PerformanceGeneratorUtil.instance == null)
				{
					PerformanceGeneratorUtil.instance = new PerformanceGeneratorUtil();
				}
				return PerformanceGeneratorUtil.instance;
			}
			finally
			{
				// Released in finally so that an exception inside the block cannot leave the class
				// lock held and block later callers.
				Monitor.Exit(c);
			}
		}

		/// <summary>
		/// Builds "Abstract" + role + scene + "ScenePerf"; for example, role "buyer" and scene
		/// "auction" give "AbstractBuyerAuctionScenePerf". Only the first letter is upper-cased, so
		/// "bIG" becomes "BIG" and the rest of the name is kept as written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 162, 22, 102, 140, 131, 103, 140, 115, 208, 172, 130, 
		172, 131, 103, 140, 115, 206, 140 })]
		public virtual string buildAbstractRoleScenePerfClassName(melbevan.common.model.SceneType sceneType, melbevan.common.model.Role role)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder().append("Abstract");
			// A null role or a null or empty role name falls back to "Role", so null role and null
			// scene give "AbstractRoleScenePerf".
			if (role != null)
			{
				string text = role.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
				else
				{
					stringBuffer.append("Role");
				}
			}
			else
			{
				stringBuffer.append("Role");
			}
			// The scene part has no fallback: a missing scene name is simply left out, giving for
			// example "AbstractBuyerScenePerf".
			if (sceneType != null)
			{
				string text = sceneType.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
			}
			stringBuffer.append("ScenePerf");
			return stringBuffer.toString();
		}

		/// <summary>
		/// Same shape as buildAbstractRoleScenePerfClassName, with the structure name and the
		/// suffix "Task"; role "seller" and structure "market" give "AbstractSellerMarketTask", and
		/// a missing structure name gives "AbstractSellerTask".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 19, 102, 140, 131, 103, 140, 115, 208, 172, 130, 
		172, 131, 103, 140, 115, 206, 140 })]
		public virtual string buildAbstractRoleTaskClassName(melbevan.common.model.PerformativeStructure ps, melbevan.common.model.Role role)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder().append("Abstract");
			if (role != null)
			{
				string text = role.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
				else
				{
					stringBuffer.append("Role");
				}
			}
			else
			{
				stringBuffer.append("Role");
			}
			if (ps != null)
			{
				string text = ps.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
			}
			stringBuffer.append("Task");
			return stringBuffer.toString();
		}

		/// <summary>
		/// Builds "join" + transition name + matching-source name + "AndMove"; transition "t1" and
		/// source "x" give "joinT1XAndMove". A null path, or missing names, gives "joinAndMove".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 162, 230, 102, 140, 134, 103, 131, 103, 140, 115, 206, 103, 
		131, 104, 142, 116, 239, 69, 140 })]
		public virtual string buildAgentSkeletonJoinTransitionMethodName(TaskPath path)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder().append("join");
			if (path != null)
			{
				melbevan.common.model.TransitionNode transition = path.getTransition();
				if (transition != null)
				{
					string text = transition.getName();
					if (text != null && java.lang.String.instancehelper_length(text) > 0)
					{
						stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
						stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
					}
				}
				// The source part is added even when the transition is null, so the two parts are
				// independent of each other.
				melbevan.common.model.AgentVariable matchingSource = path.getMatchingSource();
				if (matchingSource != null)
				{
					string text = matchingSource.getName();
					if (text != null && java.lang.String.instancehelper_length(text) > 0)
					{
						stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
						stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
					}
				}
			}
			stringBuffer.append("AndMove");
			return stringBuffer.toString();
		}

		/// <summary>
		/// Joins the "BasePackage" property and the lower-cased role name with a dot; "base.pkg"
		/// and "Buyer" give "base.pkg.buyer".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 162, 194, 134, 131, 172, 140, 200, 140, 137, 137, 173 })]
		public virtual string buildAgentSkeletonPackageName(string roleName, PerformanceProjectGeneratorProperties properties)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder();
			if (properties != null)
			{
				string @string = properties.getString("BasePackage");
				if (@string != null && java.lang.String.instancehelper_length(@string) > 0)
				{
					stringBuffer.append(@string);
				}
			}
			// The dot is added only when both parts exist, so a missing base yields just "buyer"
			// and an empty role yields the base alone with no trailing dot; both missing give an
			// empty string.
			if (roleName != null && java.lang.String.instancehelper_length(roleName) > 0)
			{
				if (stringBuffer.length() > 0)
				{
					stringBuffer.append('.');
				}
				stringBuffer.append(java.lang.String.instancehelper_toLowerCase(roleName));
			}
			return stringBuffer.toString();
		}

		/// <summary>
		/// "buyer" gives "BuyerAgent"; a null or empty role name gives just "Agent", with no "Role"
		/// fallback here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 162, 70, 102, 140, 115, 174, 140 })]
		public virtual string buildAgentSkeletonEIAgentClassName(string roleName)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder();
			if (roleName != null && java.lang.String.instancehelper_length(roleName) > 0)
			{
				stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(roleName, 0)));
				stringBuffer.append(java.lang.String.instancehelper_substring(roleName, 1));
			}
			stringBuffer.append("Agent");
			return stringBuffer.toString();
		}

		/// <summary>
		/// Takes the role as a plain string rather than a Role and adds no "Abstract" prefix; role
		/// "seller" and structure "market" give "SellerMarketTask", and an empty role gives
		/// "RoleMarketTask".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 162, 99, 134, 140, 115, 208, 172, 131, 103, 140, 115, 206, 
		140 })]
		public virtual string buildAgentSkeletonTaskClassName(melbevan.common.model.PerformativeStructure ps, string role)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder();
			if (role != null && java.lang.String.instancehelper_length(role) > 0)
			{
				stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(role, 0)));
				stringBuffer.append(java.lang.String.instancehelper_substring(role, 1));
			}
			else
			{
				stringBuffer.append("Role");
			}
			if (ps != null)
			{
				string text = ps.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
			}
			stringBuffer.append("Task");
			return stringBuffer.toString();
		}

		/// <summary>
		/// Same result as buildAbstractRoleScenePerfClassName without the "Abstract" prefix, such
		/// as "BuyerAuctionScenePerf".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 162, 144, 134, 131, 103, 140, 115, 208, 172, 130, 172, 
		131, 103, 140, 115, 206, 140 })]
		public virtual string buildAgentSkeletonScenePerfClassName(melbevan.common.model.SceneType sceneType, melbevan.common.model.Role role)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder();
			if (role != null)
			{
				string text = role.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
				else
				{
					stringBuffer.append("Role");
				}
			}
			else
			{
				stringBuffer.append("Role");
			}
			if (sceneType != null)
			{
				string text = sceneType.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
			}
			stringBuffer.append("ScenePerf");
			return stringBuffer.toString();
		}

		/// <summary>
		/// Private, so instances come only from getPerformanceGeneratorUtilInstance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 60, 134 })]
		private PerformanceGeneratorUtil()
		{
		}

		/// <summary>
		/// True only for a MultipleProtocolNode whose static node type, or any entry of its
		/// node-type list, is a SceneType; any other node, including null, gives false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 70, 136, 103, 103, 136, 194, 103, 131, 151, 137, 
		228, 73 })]
		public virtual bool hasSceneType(melbevan.common.model.PerformativeStructureNode node)
		{
			if (node is melbevan.common.model.MultipleProtocolNode)
			{
				melbevan.common.model.MultipleProtocolNode multipleProtocolNode = (melbevan.common.model.MultipleProtocolNode) node;
				melbevan.common.model.ProtocolNodeType staticNodeType = multipleProtocolNode.getStaticNodeType();
				if (staticNodeType is melbevan.common.model.SceneType)
				{
					return true;
				}
				// The list is checked only when the static type is not a scene type; a null list
				// is treated as empty.
				java.util.List nodeTypes = multipleProtocolNode.getNodeTypes();
				if (nodeTypes != null)
				{
					for (java.util.Iterator i = nodeTypes.iterator(); i.hasNext(); )
					{
						if (i.next() is melbevan.common.model.SceneType)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same test as hasSceneType, but looks for PerformativeStructure node types, meaning a
		/// nested structure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 142, 136, 103, 103, 136, 194, 103, 131, 151, 137, 
		228, 73 })]
		public virtual bool hasSubPS(melbevan.common.model.PerformativeStructureNode node)
		{
			if (node is melbevan.common.model.MultipleProtocolNode)
			{
				melbevan.common.model.MultipleProtocolNode multipleProtocolNode = (melbevan.common.model.MultipleProtocolNode) node;
				melbevan.common.model.ProtocolNodeType staticNodeType = multipleProtocolNode.getStaticNodeType();
				if (staticNodeType is melbevan.common.model.PerformativeStructure)
				{
					return true;
				}
				java.util.List nodeTypes = multipleProtocolNode.getNodeTypes();
				if (nodeTypes != null)
				{
					for (java.util.Iterator i = nodeTypes.iterator(); i.hasNext(); )
					{
						if (i.next() is melbevan.common.model.PerformativeStructure)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// True only for a MultipleProtocolNode with a non-null timer expression; the expression's
		/// content is not examined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 214, 136, 103, 136, 226, 69 })]
		public virtual bool hasTimeout(melbevan.common.model.PerformativeStructureNode node)
		{
			if (node is melbevan.common.model.MultipleProtocolNode)
			{
				melbevan.common.model.MultipleProtocolNode multipleProtocolNode = (melbevan.common.model.MultipleProtocolNode) node;
				if (multipleProtocolNode.getTimerTimeExpression() != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Maps a model type to a Java type name; integers become "Long" and floats "Double", and a
		/// null or unrecognised type gives an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 166, 136, 207, 139, 103, 104, 136, 207, 136, 243, 
		69, 198, 223, 14, 133, 136, 143, 136, 134, 136, 134, 136, 134, 168, 134, 136, 
		198 })]
		public virtual string toJavaType(melbevan.common.model.Type type)
		{
			// Enumeration types are unwrapped repeatedly down to their underlying type, so nested
			// enumerations map like their base type.
			while (type is melbevan.common.model.EnumerationType)
			{
				type = ((melbevan.common.model.EnumerationType) type).getType();
			}
			// For a listable type that is not a list, the loop continues with its element type, so
			// a non-list wrapper of integers maps to "Long".
			while (type is melbevan.common.model.ListableType)
			{
				melbevan.common.model.ListableType listableType = (melbevan.common.model.ListableType) type;
				for (type = listableType.getType(); type is melbevan.common.model.EnumerationType; type = ((melbevan.common.model.EnumerationType) type).getType())
				{
				}
				// A list ends the loop and returns at once; a list of lists of strings recurses to
				// give "List<List<String>>".
				if (listableType.isList())
				{
					// A missing element type, or a named element that is not itself listable, is
					// written as "List<?>" rather than recursing.
					if (type == null || type is melbevan.common.model.NamedType && !(type is melbevan.common.model.ListableType))
					{
						return "List<?>";
					}
					return new java.lang.StringBuilder().append("List<").append(toJavaType(type)).append(">").toString();
				}
			}
			// Data types are checked before the built-in kinds and take their generated class name
			// from buildDataTypeClassName.
			if (type is melbevan.common.model.DataType)
			{
				return buildDataTypeClassName((melbevan.common.model.DataType)type);
			}
			if (type is melbevan.common.model.FunctionType)
			{
				return "FunctionInstance";
			}
			if (type is melbevan.common.model.BooleanType)
			{
				return "Boolean";
			}
			if (type is melbevan.common.model.IntegerType)
			{
				return "Long";
			}
			if (type is melbevan.common.model.FloatType)
			{
				return "Double";
			}
			if (type is melbevan.common.model.StringType)
			{
				return "String";
			}
			return "";
		}

		/// <summary>
		/// "point" gives "Point"; a null data type or an empty name gives "DataType".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 136, 131, 103, 140, 223, 11, 230, 69 })]
		public virtual string buildDataTypeClassName(melbevan.common.model.DataType dataType)
		{
			if (dataType != null)
			{
				string text = dataType.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					return new java.lang.StringBuilder().append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0))).append(java.lang.String.instancehelper_substring(text, 1)).toString();
				}
				return "DataType";
			}
			return "DataType";
		}

		/// <summary>
		/// A task can be exited from a scene-type node, an initial node or a final node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(149)]
		public virtual bool taskCouldExitedSceneFrom(melbevan.common.model.PerformativeStructureNode node)
		{
			return hasSceneType(node) || node is melbevan.common.model.InitialNode || node is melbevan.common.model.FinalNode;
		}

		/// <summary>
		/// Unlike the exit check, an initial node does not count here; only scene-type nodes and
		/// final nodes do.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(169)]
		public virtual bool taskCouldEnteredSceneFrom(melbevan.common.model.PerformativeStructureNode node)
		{
			return hasSceneType(node) || node is melbevan.common.model.FinalNode;
		}

		/// <summary>
		/// Collects the nodes for which hasSubPS is true into a new TreeSet; a null input gives an
		/// empty set, and the input set is left unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/Set<+Les/quatavan/welvinia/melbevan/common/model/PerformativeStructureNode;>;)L" + "java/util/Set<Les/quatavan/welvinia/melbevan/common/model/MultipleProtocolNode;>;")]
		[LineNumberTable(new byte[] { 160, 113, 134, 131, 155, 137, 239, 70 })]
		public virtual java.util.Set taskSubPSNodes(java.util.Set nodes)
		{
			// TreeSet orders by natural ordering, so the added nodes must be mutually comparable
			// and nodes that compare as equal are kept only once.
			java.util.TreeSet treeSet = new java.util.TreeSet();
			if (nodes != null)
			{
				for (java.util.Iterator i = nodes.iterator(); i.hasNext(); )
				{
					melbevan.common.model.PerformativeStructureNode node = (melbevan.common.model.PerformativeStructureNode) i.next();
					if (hasSubPS(node))
					{
						// The cast holds because hasSubPS returns true only for
						// MultipleProtocolNode instances.
						treeSet.add((melbevan.common.model.MultipleProtocolNode) node);
					}
				}
			}
			return treeSet;
		}

		/// <summary>
		/// Same filter as taskSubPSNodes, keeping the nodes with a timer expression, as judged by
		/// hasTimeout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/Set<+Les/quatavan/welvinia/melbevan/common/model/PerformativeStructureNode;>;)L" + "java/util/Set<Les/quatavan/welvinia/melbevan/common/model/MultipleProtocolNode;>;")]
		[LineNumberTable(new byte[] { 160, 186, 134, 131, 155, 137, 239, 70 })]
		public virtual java.util.Set taskTimeoutNodes(java.util.Set nodes)
		{
			java.util.TreeSet treeSet = new java.util.TreeSet();
			if (nodes != null)
			{
				for (java.util.Iterator i = nodes.iterator(); i.hasNext(); )
				{
					melbevan.common.model.PerformativeStructureNode node = (melbevan.common.model.PerformativeStructureNode) i.next();
					if (hasTimeout(node))
					{
						treeSet.add((melbevan.common.model.MultipleProtocolNode) node);
					}
				}
			}
			return treeSet;
		}

		/// <summary>
		/// "Abstract" + structure name + "Task"; "market" gives "AbstractMarketTask", and a missing
		/// name gives "AbstractTask".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 240, 102, 140, 131, 103, 140, 115, 206, 140 })]
		public virtual string buildAbstractTaskClassName(melbevan.common.model.PerformativeStructure ps)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder().append("Abstract");
			if (ps != null)
			{
				string text = ps.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
			}
			stringBuffer.append("Task");
			return stringBuffer.toString();
		}

		/// <summary>
		/// The framework name with its first letter upper-cased, or "DialogicalFramework" when the
		/// framework or its name is null or empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 67, 134, 131, 103, 140, 115, 208, 172, 130, 172 })]
		public virtual string buildDialogicalFrameworkClassName(melbevan.common.model.DialogicalFramework df)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder();
			if (df != null)
			{
				string text = df.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
				else
				{
					stringBuffer.append("DialogicalFramework");
				}
			}
			else
			{
				stringBuffer.append("DialogicalFramework");
			}
			return stringBuffer.toString();
		}

		/// <summary>
		/// Same rule as buildDialogicalFrameworkClassName, with "Ontology" as the fallback.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 101, 134, 131, 103, 140, 115, 208, 172, 130, 172 })]
		public virtual string buildOntologyClassName(melbevan.common.model.Ontology ontology)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder();
			if (ontology != null)
			{
				string text = ontology.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
				else
				{
					stringBuffer.append("Ontology");
				}
			}
			else
			{
				stringBuffer.append("Ontology");
			}
			return stringBuffer.toString();
		}

		/// <summary>
		/// "auction" gives "AbstractAuctionScenePerf"; a missing scene name gives
		/// "AbstractScenePerf".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 243, 102, 140, 131, 103, 140, 115, 206, 140 })]
		public virtual string buildAbstractScenePerfClassName(melbevan.common.model.SceneType sceneType)
		{
			java.lang.StringBuilder stringBuffer = new java.lang.StringBuilder().append("Abstract");
			if (sceneType != null)
			{
				string text = sceneType.getName();
				if (text != null && java.lang.String.instancehelper_length(text) > 0)
				{
					stringBuffer.append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(text, 0)));
					stringBuffer.append(java.lang.String.instancehelper_substring(text, 1));
				}
			}
			stringBuffer.append("ScenePerf");
			return stringBuffer.toString();
		}
	}
}
