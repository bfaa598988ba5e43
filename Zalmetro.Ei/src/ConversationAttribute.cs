/*
 * Holds one conversation attribute: an identifier, name and type, plus the identifier and name of
 * an optional performative-structure instance. It can be built from an XML node, from the external
 * content model's object, or from plain values. Equality and hashing cover all five properties, so
 * two separately built copies with the same data compare equal.
 */
using System;
using System.Xml;

namespace Zalmetro.Ei
{
    public class ConversationAttribute : IEquatable<ConversationAttribute>
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public short PsInstanceId { get; set; }
        public string PsInstanceName { get; set; }

        #region constructors
        public ConversationAttribute() { }

        public ConversationAttribute(XmlNode nod)
        {
            // Each of Identifier, Name and Type must be present; a missing node makes
            // SelectSingleNode return null and the InnerText access throw, and Identifier must
            // parse as an int.
            Id = int.Parse(nod.SelectSingleNode("Identifier").InnerText);
            Name = nod.SelectSingleNode("Name").InnerText;
            Type = nod.SelectSingleNode("Type").InnerText;

            // Only the text after the first colon is kept, with ')' stripped from both ends; for
            // example "a:b)" becomes "b", and any further colon-separated parts are dropped.
            if (Type.Contains(":"))
            {
                var parts = Type.Split(':');
                Type = parts[1].Trim(')');
            }

            // psInstance is optional; without it PsInstanceId stays 0 and PsInstanceName stays
            // null.
            var ps = nod.SelectSingleNode("psInstance");
            if (ps != null)
            {
                PsInstanceId = short.Parse(ps.SelectSingleNode("Identifier").InnerText);
                PsInstanceName = ps.SelectSingleNode("Name").InnerText;
            }
        }
        public ConversationAttribute(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAttribute)
        {
            Id = (int)conversationAttribute.getIdentifier();
            Name = conversationAttribute.getName();
            Type = conversationAttribute.getType();
            if (conversationAttribute.getPerformativeStructure() != null)
            {
                PsInstanceId = (short)conversationAttribute.getPerformativeStructure().getIdentifier();
                PsInstanceName = conversationAttribute.getPerformativeStructure().getName();
            }
        }
        public ConversationAttribute(int id, string name, string type, short psid, string psname)
        {
            Id = id;
            Name = name;
            Type = type;
            PsInstanceId = psid;
            PsInstanceName = psname;
        }
        #endregion

        #region Equals
        public bool Equals(ConversationAttribute other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Strings are compared with the static object.Equals, so two null names count as
            // equal.
            return other.Id == Id && Equals(other.Name, Name) && Equals(other.Type, Type) && other.PsInstanceId == PsInstanceId && Equals(other.PsInstanceName, PsInstanceName);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of a derived class is never equal to a plain
            // ConversationAttribute.
            if (obj.GetType() != typeof(ConversationAttribute)) return false;
            return Equals((ConversationAttribute)obj);
        }
        public override int GetHashCode()
        {
            unchecked
            {
                // The fields are folded with a 397 multiplier and unchecked wrap-around; because
                // every property has a public setter, changing one after insertion into a hashed
                // collection changes the hash.
                int result = Id;
                result = (result * 397) ^ (Name != null ? Name.GetHashCode() : 0);
                result = (result * 397) ^ (Type != null ? Type.GetHashCode() : 0);
                result = (result * 397) ^ PsInstanceId.GetHashCode();
                result = (result * 397) ^ (PsInstanceName != null ? PsInstanceName.GetHashCode() : 0);
                return result;
            }
        }

        public static bool operator ==(ConversationAttribute left, ConversationAttribute right)
        {
            // The static object.Equals handles null on either side before calling the override, so
            // null == null is true.
            return Equals(left, right);
        }

        public static bool operator !=(ConversationAttribute left, ConversationAttribute right)
        {
            return !Equals(left, right);
        }
        #endregion

        public override string ToString()
        {
            return string.Format("[ConversationAttribute: Id={0}, Name={1}, Type={2}, PsInstanceId={3}, PsInstanceName={4}]", Id, Name, Type, PsInstanceId, PsInstanceName);
        }
    }
}
