using System;
using java.lang;
using java.util;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.content
{
	/// <summary>
	/// <para>This class implements a way to activate a new scene.</para>
	/// </summary>
	public class CreateNodeWay : es.quatavan.welvinia.melbevan.ameli.content.WayAttribute {
		
		//
		// Constructors
		//
		/// <summary>
		/// <para>Constructs a copy of a directed way.</para>
		/// </summary>
		/// <param name="way"> the directed way to copy </param>
		/// <param name="nodeProperties"> new properties of the node </param>
		/// <param name="nodeType"> new name type of the new node </param>
		[Signature("(Les/quatavan/welvinia/melbevan/ameli/content/WayAttribute;Ljava/" + "lang/String;Ljava/util/Map<Ljava/lang/String;Ljava/lang/" + "Object;>;)V")]
		[LineNumberTable(new byte[]
		                 	{
		                 		96, 105, 103, 135
		                 	}
		                 )]
		public CreateNodeWay(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way, string nodeType, java.util.Map nodeProperties) : this(way) {
			// The type and properties are stored by reference, so later changes to the caller's
			// map show through here.
			this.nodeType = nodeType;
			this.nodeProperties = nodeProperties;
		}

		/// <summary>
		/// <para>Constructs a copy of a directed way.</para>
		/// </summary>
		/// <param name="way"> the directed way to copy </param>
		[LineNumberTable(new byte[]
		                 	{
		                 		74, 105, 107, 103, 135
		                 	}
		                 )]
		public CreateNodeWay(es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way) : base(way) {
			// The field is assigned directly rather than through setDestination. A create-node way
			// always targets NEW.
			destination = NEW;
            nodeType = null;
            nodeProperties = null;
		}

		//
		// Methods
		//
		/// <summary>
		/// <para>Check if the specified structure way has equals node type.</para>
		/// </summary>
		/// <param name="way"> the agent structure way to check. </param>
		[LineNumberTable(new byte[]
		                 	{
		                 		160, 213, 131, 130, 136, 173
		                 	}
		                 )]
		public virtual bool equalsNodeType(es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay way) {
			// A null argument is never equal. Two null node types match each other.
			if(way == null) {
				return false;
			}
			if(nodeType == null) {
				return way.getNodeType() == null;
			}
			return nodeType.Equals(way.getNodeType());
		}

		/// <summary>
		/// <para>Check if the specified structure way has equals properties.</para>
		/// </summary>
		/// <param name="way"> the agent structure way to check. </param>
		[LineNumberTable(new byte[]
		                 	{
		                 		160, 239, 131, 130, 136, 173
		                 	}
		                 )]
		public virtual bool equalsNodeProperties(es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay way) {
			if(way == null) {
				return false;
			}
			if(nodeProperties == null) {
				return way.getNodeProperties() == null;
			}
			// Map equality compares the entries, not the map references.
			return java.lang.Object.instancehelper_equals(nodeProperties, way.getNodeProperties());
		}

		/// <summary>
		/// <para>Constructs a copy of a conversation way.</para>
		/// </summary>
		/// <param name="way"> the way to copy </param>
		[LineNumberTable(new byte[]
		                 	{
		                 		112, 105, 134, 140, 103, 145, 136, 102, 107, 109, 137,
		                 		110, 106, 132, 138, 144, 130, 177, 199
		                 	}
		                 )]
		public CreateNodeWay(es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay way) : this((es.quatavan.welvinia.melbevan.ameli.content.WayAttribute)way) {
			if(way != null) {
				nodeType = way.getNodeType();
                var properties = way.getNodeProperties();
				// A null or empty source map leaves this copy with null properties rather than an
				// empty map.
				if(properties != null && !properties.isEmpty()) {
					// Locking the source map keeps its keys and values stable while they are being
					// copied.
					lock(properties) {
                        var factory = es.quatavan.welvinia.melbevan.common.model.impl.InstanceFactoryImpl.getInstanceFactory();
						this.nodeProperties = new java.util.HashMap();
						var iterator = properties.keySet().iterator();
						while(iterator.hasNext()) {
                            string key = (string)iterator.next();
                            object value = properties.@get(key);
                            // Non-null values are deep-copied through the instance factory, so the
                            // copy does not share mutable values. Null values are kept as null
                            // entries.
                            if(value != null)
                                value = factory.buildCopyOf(value);
                            nodeProperties.put(key, value);
						}
					}
				}
				else {
					nodeProperties=null;
				}
			}
		}
		
		/// <summary>
		/// <para>Constructs a create node way.</para>
		/// </summary>
		[LineNumberTable(new byte[]
		                 	{
		                 		32, 136, 107, 103, 135
		                 	}
		                 )]
		public CreateNodeWay() {
			// The parameterless form also fixes the destination to NEW, with no type and no
			// properties.
			destination = NEW;
            nodeType = null;
            nodeProperties = null;
		}

		/// <summary>
		/// <para>Build a way to create an agent in a specified scene.
		/// The role of the agent can be <code>null</code>, but the role
		/// must be specified in the specified scene.</para>
		/// </summary>
		/// <param name="role"> the role for the new agent. </param>
		/// <param name="nodeName"> the node name </param>
		/// <param name="nodeType"> the new node type </param>
		/// <param name="agents"> the agents </param>
		/// <param name="nodeProperties"> the new node properties </param>
		[Signature(
			"(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;[Les/quatavan/welvinia/melbevan/ameli/content/" +
				"AgentAttribute;Ljava/util/Map<Ljava/lang/String;" +
				"Ljava/lang/Object;>;)V")]
		[LineNumberTable(new byte[]
		                 	{
		                 		57, 146, 103, 136
		                 	}
		                 )]
		public CreateNodeWay(string role, string nodeName, string nodeType, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents, java.util.Map nodeProperties) : base("NEW", role, nodeName, null, agents)
	
		{
			this.nodeType = nodeType;
			this.nodeProperties = nodeProperties;
		}
		
		/// <summary>
		/// <para>Assigns the destination of this structure way.</para>
		/// </summary>
		/// <param name="destination"> the new value of the destination </param>
		[LineNumberTable(new byte[]
		                 	{
		                 		160, 99, 109, 255, 16, 69
		                 	}
		                 )]
		public override void setDestination(string destination) {
			// Any destination other than NEW, including null, throws. An accepted NEW is not
			// stored because the field already holds it.
			if(!NEW.Equals(destination)) {
				string s = new java.lang.StringBuilder().append("The create node way doesn't accept the destination '").append(destination).append("', because it only can be a NEW destinations.").toString();
				throw new java.lang.IllegalArgumentException(s);
			}
		}

        /// <summary>
        /// <para>Node creation ways does not accept conversation identifiers.</para>
        /// </summary>
        /// <param name="conversationId">the conversation identifier</param>
	    [LineNumberTable((ushort)235)]
		public override bool addConversationId(long conversationId) {
			// This always throws, whatever the id, so a create-node way never carries conversation
			// ids.
			string s = "The create node way doesn't accept conversation ids.";
			throw new java.lang.IllegalArgumentException(s);
		}
		
		/// <summary>
		/// <para>Assigns the new node type.</para>
		/// </summary>
		public virtual void setNodeType(string nodeType) {
			this.nodeType=nodeType;
		}

		/// <summary>
		/// <para>Assigns the new node properties.</para>
		/// </summary>
		[Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)V")]
		public virtual void setNodeProperties(java.util.Map nodeProperties) {
			this.nodeProperties = nodeProperties;
		}

		/// <summary>
		/// <para>Returns the new node type.</para>
		/// </summary>
		public virtual string getNodeType() {
			return nodeType;
		}

		/// <summary>
		/// <para>Returns the new node properties.</para>
		/// </summary>
		[Signature("()Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		public virtual java.util.Map getNodeProperties() {
			return nodeProperties;
		}
		
		[LineNumberTable(new byte[]
		                 	{
		                 		160, 184, 132, 130, 145, 194, 135
		                 	}
		                 )]
		public override bool equals(object @object) {
			if(this == @object) {
				return true;
			}
			// The base equals must hold first, and after that the node type and the properties
			// must also match.
			if(@object is CreateNodeWay && base.equals(@object)) {
				var wayAttribute = (es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay)@object;
				return equalsNodeType(wayAttribute) && equalsNodeProperties(wayAttribute);
			}
			return false;
		}
		
		[LineNumberTable(new byte[]
		                 	{
		                 		161, 8, 167, 101, 104, 206, 101, 104, 206
		                 	}
		                 )]
		public override int hashCode() {
			// The hash mixes the base hash with the node type and the properties, using a
			// multiplier of 31. A null field adds nothing but keeps its slot, so this stays
			// consistent with equals.
			int hash = base.hashCode();
			hash *= 31;
			if(nodeType != null) {
				hash += java.lang.String.instancehelper_hashCode(nodeType);
			}
			hash *= 31;
			if(nodeProperties == null) {
				return hash;
			}
			hash += java.lang.Object.instancehelper_hashCode(nodeProperties);
			return hash;
		}

		[LineNumberTable(409)]
		public override object clone() {
			// The copy constructor deep-copies the property values, unlike the constructors that
			// take a map directly.
			return new es.quatavan.welvinia.melbevan.ameli.content.CreateNodeWay(this);
		}

		[LineNumberTable(new byte[] { 161, 49, 134, 108, 109, 108, 109, 108, 109, 108, 109, 108, 109, 140 })]
		public override string toString() {
			// The output reads, for example, "{role->scene:type(agents,props)". Any null field
			// prints as "null".
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
            stringBuffer.append("{");
			stringBuffer.append(role);
            stringBuffer.append("->");
			stringBuffer.append(sceneName);
            stringBuffer.append(":");
			stringBuffer.append(nodeType);
            stringBuffer.append("(");
			stringBuffer.append(agents);
            stringBuffer.append(",");
			stringBuffer.append(nodeProperties);
            stringBuffer.append(")");
            return stringBuffer.toString();
		}

		//
		// Fields
		//
		/// <summary>the new node type.</summary>
		protected internal string nodeType;
		/// <summary>the new node properties.</summary>
		[Signature("Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;")]
		protected internal java.util.Map nodeProperties;
	}
}
