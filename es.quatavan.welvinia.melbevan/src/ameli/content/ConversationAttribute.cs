using System;
using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.content
{
	/// <summary>
	/// <para>This class implements a conversation attribute.</para>
	/// </summary>
	[IKVM.Attributes.ImplementsAttribute(new string[] {
			"java.lang.Cloneable"
	}
	)]
	public class ConversationAttribute : es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamed, java.lang.Cloneable.__Interface
	{
		[LineNumberTable(new byte[] {
				160, 171, 132, 130, 209, 162, 103
		}
		)]
		public override bool equals(object @object) {
			if(this == @object) {
				return true;
			}
			// The base equals is checked first, so attributes with different names are never
			// equal, whatever their other fields.
			if(!(@object is es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute) || !base.equals(@object)) {
				return false;
			}
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute attribute = (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)@object;
			// The identifier is a long and is compared by value. The type and the containing
			// structure are compared null-safely through the helper methods.
			return identifier == attribute.getIdentifier() && equalsType(attribute) && equalsPerformativeStructure(attribute);
		}

		[LineNumberTable(new byte[] {
				160, 247, 135, 101, 152, 101, 104, 174, 101, 104, 174
		}
		)]
		public override int hashCode() {
			// The hash mixes the same fields that equals compares: the name through the base, then
			// identifier, type and containing structure. Each field is multiplied by 31, so equal
			// objects always hash alike.
			int hash = base.hashCode();
			hash *= 31;
			hash += new java.lang.Long(identifier).hashCode();
			hash *= 31;
			if(type != null) {
				// A null type adds nothing, but the 31 multiplier is still applied, so the
				// position of each later field stays fixed.
				hash += java.lang.String.instancehelper_hashCode(type);
			}
			hash *= 31;
			if(performativeStructure == null) {
				return hash;
			}
			hash += performativeStructure.hashCode();
			return hash;
		}
		//
		// Constructors
		//
		/// <summary>
		/// <para>Constructs a conversation attribute with a identifier, a name and a conversation.</para>
		/// <para>This constructor calls the constructor
		/// <see cref="ConversationAttribute(long,string,string,ConversationAttribute)"/>
		/// with a <code>null</code> performative structure.</para>
		/// </summary>
		/// <param name="id"> the identifier value of this attribute </param>
		/// <param name="name"> the name of this attribute </param>
		/// <param name="type"> the type of this attribute </param>
		[LineNumberTable(new byte[] {
				69, 138
		}
		)]
		public ConversationAttribute(long id, string name, string type) : this(id, name, type, null) {
		}
		
		/// <summary>
		/// <para>Returns the conversation attribute that contains this one.</para>
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getPerformativeStructure() {
			return  performativeStructure;
		}

		/// <summary>
		/// <para>Check if this attribute is in the specified performative structure.</para>
		/// </summary>
		/// <param name="ps"> the performative structure to check. </param>
		[LineNumberTable(new byte[] {
				161, 38, 255, 0, 70, 130, 131, 130, 136, 194, 140, 131, 144, 162, 233,
				70})]
		public virtual bool isInPerformativeStructure(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ps) {
			// A null ps always yields true. This holds both when this attribute has no container
			// and when it has one.
			if(performativeStructure != ps) {
				if(performativeStructure != null && performativeStructure.equals(ps)) {
					return true;
				}
				if(ps == null) {
					return true;
				}
				if(performativeStructure == null) {
					return false;
				}
				// The search walks up the chain of containing structures. Each ancestor matches
				// either by reference or by equals, so an equal copy of an ancestor also counts.
				for(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute parent = performativeStructure.getPerformativeStructure(); parent != null; parent = parent.getPerformativeStructure()) {
					if(parent == ps) {
						return true;
					}
					if(parent.equals(ps)) {
						return true;
					}
				}
				return false;
			}
			// The same reference on both sides, including null and null, counts as being inside.
			return true;
		}

		/// <summary>
		/// <para>Returns the element or this attribute.</para>
		/// </summary>
		public virtual string getType() {
			return type;
		}

		/// <summary>
		/// <para>Returns the identifier of this structure.</para>
		/// </summary>
		public virtual long getIdentifier() {
			return identifier;
		}
		
		/// <summary>
		/// <para>Constructs a conversation attribute with a identifier, a name and a conversation.</para>
		/// </summary>
		/// <param name="id"> the identifier value of this attribute </param>
		/// <param name="name"> the name of this attribute </param>
		/// <param name="type"> the type of this attribute </param>
		/// <param name="performativeStructure"> the conversation attribute that constains this one </param>
		[LineNumberTable(new byte[] {
				91, 105, 103, 103, 136
		}
		)]
		public ConversationAttribute(long id, string name, string type, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure) : base(name) {
			identifier = id;
			this.type = type;
			this.performativeStructure = performativeStructure;
		}
		
		[LineNumberTable(392)]
		public override object clone() {
			// The copy constructor also clones the containing structure, so the whole chain above
			// this attribute is duplicated rather than shared.
			return new es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(this);
		}
		
		/// <summary>
		/// <para>Check if the specified conversation has a equals type.</para>
		/// </summary>
		/// <param name="conversation"> the conversation to check the type. </param>
		[LineNumberTable(new byte[] {
				160, 200, 136, 208
		}
		)]
		public virtual bool equalsType(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation) {
			if(type == null) {
				// Two null types count as equal. A null argument is never equal.
				return conversation != null && conversation.getType() == null;
			}
			return conversation != null && type.Equals(conversation.getType());
		}
		
		/// <summary>
		/// <para>Check if the specified conversation has a equals performative structure.</para>
		/// </summary>
		/// <param name="conversation"> the conversation to check the performative structure. </param>
		[LineNumberTable(new byte[] {
				160, 225, 136, 240, 69
		}
		)]
		public virtual bool equalsPerformativeStructure(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation) {
			if(performativeStructure == null) {
				// When both containing structures are null they match. Otherwise the comparison
				// uses equals, which recurses up both chains.
				return conversation != null && conversation.getPerformativeStructure() == null;
			}
			return conversation != null &&
				performativeStructure.equals(conversation.getPerformativeStructure());
		}
		
		/// <summary>
		/// <para>Constructs a conversation attribute with a identifier, a name and a conversation.</para>
		/// </summary>
		/// <param name="conversation"> the conversation attribute to make a copy </param>
		[LineNumberTable(new byte[] {
				109, 105, 99, 108, 108, 108,
				104, 246, 69
		}
		)]
		public ConversationAttribute(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation) : base(conversation) {
			if(conversation != null) {
				identifier = conversation.getIdentifier();
				type = conversation.getType();
				performativeStructure = conversation.getPerformativeStructure();
				if(performativeStructure != null) {
					// Each level clones its own container, so a copy never shares the parent chain
					// with the original.
					performativeStructure = (es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)performativeStructure.clone();
				}
			}
		}
		
		/// <summary>
		/// <para>Constructs a conversation attribute with a identifier, a name and a conversation.</para>
		/// </summary>
		[LineNumberTable(new byte[] {
				54, 139
		}
		)]
		public ConversationAttribute() : this(0L, null, null, null) {
		}
		
		//
		// Methods
		//
		/// <summary>
		/// <para>Assigns the element type of this attribute.</para>
		/// </summary>
		/// <param name="type"> the new value of the type of this attribute. </param>
		public virtual void setType(string type) {
			this.type=type;
		}

		/// <summary>
		/// <para>Assigns the identifier of this structure.</para>
		/// </summary>
		/// <param name="identifier"> the new identifier of this structure. </param>
		public virtual void setIdentifier(long identifier) {
			this.identifier=identifier;
		}

		/// <summary>
		/// <para>Assigns the performative structure.</para>
		/// </summary>
		/// <param name="performativeStructure"> the new performative structure of this attribute. </param>
		public virtual void setPerformativeStructure(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute performativeStructure) {
			this.performativeStructure=performativeStructure;
		}
		
		[LineNumberTable(new byte[] {
				160, 150, 136, 191, 55})]
		public override string toString() {
			if(performativeStructure == null) {
				// For example, identifier 3, name "a" and type "t" give "(3/a:t)".
				return new java.lang.StringBuilder().append("(").append(identifier).append("/").append(name)
						.append(":")
						.append(type).append(")").toString();
			}
			// With a container, the nested form reads "{(3/a:t)@(1/ps:t)}", repeating once for
			// each level of the chain.
			return new java.lang.StringBuilder().append("{(").append(identifier).append("/")
					.append(name).append(":").append(type).append(")@").append(performativeStructure).append("}")
					.toString();
		}

		[HideFromJava]
		public static implicit operator java.lang.Cloneable(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute a) {
			java.lang.Cloneable result;
			// This wraps the instance in the Cloneable value type, so it can be passed where the
			// Java interface is expected.
			result.__n419d09ce27d40ccf8a2fb2a7 = a;
			return result;
		}

		//
		// Fields
		//
		/// <summary>the element or valuable attribute.</summary>
		protected internal string type;
		/// <summary>the conversation identifier.</summary>
		protected internal long identifier;
		/// <summary>the conversation attribute that contains this one.</summary>
		protected internal ConversationAttribute performativeStructure;
	}
}
