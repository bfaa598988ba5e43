/*
 * Converts an action code and its argument array into a single encoded string, and parses such a
 * string back into the code and its arguments. encode checks the arguments against that action's
 * expected classes with checkArrayClasses. It then encodes each argument through the shared
 * AbstractCodec, puts the action id in front and encodes the whole string array once more. decode
 * undoes this: it splits the string into parts, reads the id from the first part, checks the part
 * count for that action, and appends each decoded argument to the caller's list. Both static
 * fields are set by the static constructor before any call.
 */
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.links {
    [IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.InstitutionCodec" })]
    public class AbstractInstitutionCodec : java.lang.Object, InstitutionCodec {
        // Shared object handed out by getInstance; it is created once in the static constructor.
        private static InstitutionCodec instance;
        // Encodes and decodes every single argument as well as the outer string array, so the
        // format of each element is decided there.
        private static AbstractCodec codec;

        // Throws unless values fits classes. If both are null the check passes, and if only one is
        // null it fails. Lengths must match. A null value is accepted at any position whose class
        // is non-null, while a null class demands a null value. For example, classes
        // {ConversationAttribute, WayAttribute[]} with values {attr, null} passes, but values
        // {attr} fails on length with "wait for '2' and received '1'".
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
        private void checkArrayClasses(object[] values, java.lang.Class[] classes) {
            if (classes == null && values != null) {
                throw new CodecException("It doesn't need parameters.");
            }
            if (classes != null && values == null) {
                throw new CodecException("It need parameters.");
            }
            if (classes != null && values != null) {
                if (values.Length != classes.Length) {
                    throw new CodecException("Unexpected number of values. It wait for '" + classes.Length + "' and received '" + values.Length + "'.");
                }
                for (int i = 0; i < classes.Length; i++) {
                    if (classes[i] != null) {
                        if (values[i] != null && !classes[i].isInstance(values[i])) {
                            throw new CodecException("Unexpected type of value at position '" + i + "', it wait for '" + classes[i].getName() + "'.");
                        }
                    } else if (values[i] != null) {
                        throw new CodecException("Unexpected type of value at position '" + i + "'.");
                    }
                }
            }
        }

        // Subclasses and code in the same assembly can create more instances, but getInstance
        // always returns the one made in the static constructor.
        protected internal AbstractInstitutionCodec() { }

        public static InstitutionCodec getInstance() {
            return instance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
        public virtual string encode(byte action, object[] args) {
            // The sbyte cast makes action bytes above 127 negative, so byte 200 becomes -56 and
            // ends in the default branch as "Unknown Agent action(-56)".
            int actionId = (sbyte)action;
            if (args == null) {
                throw new CodecException("Too less parameters for the action(" + actionId + ").");
            }
            // One slot holds the id and one holds each argument. checkArrayClasses forces
            // args.Length to equal the action's expected count, so every slot is filled before the
            // final encode.
            string[] parts = new string[args.Length + 1];
            // The id is stored as decimal text, such as "10", which decode reads back with
            // Byte.parseByte.
            parts[0] = "" + actionId;
            // Each case fixes the argument layout for its action, and the matching case in decode
            // must read the same parts in the same order.
            switch (actionId) {
            case 1:
            case 2:
            case 3:
            case 8:
            case 9:
                // Actions 1, 2, 3, 8 and 9 share one layout, which is a single
                // ConversationAttribute.
                checkArrayClasses(args, new java.lang.Class[] { ikvm.@internal.ClassLiteral<ConversationAttribute>.Value });
                parts[1] = codec.encode((ConversationAttribute)args[0]);
                break;
            case 4:
                checkArrayClasses(args, new java.lang.Class[] { ikvm.@internal.ClassLiteral<ConversationAttribute>.Value, ikvm.@internal.ClassLiteral<WayAttribute[]>.Value });
                parts[1] = codec.encode((ConversationAttribute)args[0]);
                parts[2] = codec.encode((WayAttribute[])args[1]);
                break;
            case 5:
                checkArrayClasses(args, new java.lang.Class[] { ikvm.@internal.ClassLiteral<ConversationAttribute>.Value, ikvm.@internal.ClassLiteral<string>.Value, ikvm.@internal.ClassLiteral<AgentAttribute[]>.Value });
                parts[1] = codec.encode((ConversationAttribute)args[0]);
                parts[2] = codec.encode((string)args[1]);
                parts[3] = codec.encode((AgentAttribute[])args[2]);
                break;
            case 6:
                checkArrayClasses(args, new java.lang.Class[] { ikvm.@internal.ClassLiteral<ConversationAttribute>.Value, ikvm.@internal.ClassLiteral<ConversationAttribute>.Value, ikvm.@internal.ClassLiteral<AgentAttribute[]>.Value });
                parts[1] = codec.encode((ConversationAttribute)args[0]);
                parts[2] = codec.encode((ConversationAttribute)args[1]);
                parts[3] = codec.encode((AgentAttribute[])args[2]);
                break;
            case 7:
                checkArrayClasses(args, new java.lang.Class[] { ikvm.@internal.ClassLiteral<ConversationAttribute>.Value, ikvm.@internal.ClassLiteral<SceneMessage>.Value });
                parts[1] = codec.encode((ConversationAttribute)args[0]);
                parts[2] = codec.encode((SceneMessage)args[1]);
                break;
            case 10:
                checkArrayClasses(args, new java.lang.Class[] { ikvm.@internal.ClassLiteral<ConversationAttribute>.Value, ikvm.@internal.ClassLiteral<ConversationAttribute>.Value, ikvm.@internal.ClassLiteral<AgentAttribute[]>.Value, ikvm.@internal.ClassLiteral<WayAttribute[]>.Value, ikvm.@internal.ClassLiteral<java.lang.Integer>.Value, ikvm.@internal.ClassLiteral<java.lang.Long>.Value });
                parts[1] = codec.encode((ConversationAttribute)args[0]);
                parts[2] = codec.encode((ConversationAttribute)args[1]);
                parts[3] = codec.encode((AgentAttribute[])args[2]);
                parts[4] = codec.encode((WayAttribute[])args[3]);
                // The Integer is widened to long and uses the same long encoding as the next
                // argument. decode narrows it back with an int cast.
                parts[5] = codec.encode(((java.lang.Integer)args[4]).longValue());
                parts[6] = codec.encode(((java.lang.Long)args[5]).longValue());
                break;
            default:
                throw new CodecException("Unknown Agent action(" + actionId + ").");
            }
            // Each encoded argument becomes one element of the outer array, which is itself
            // encoded into the returned string.
            return codec.encode(parts);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.ThrowsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.links.CodecException" })]
        public virtual byte decode(string value, java.util.List args) {
            // Results are appended, and existing list contents are kept. If a later part fails to
            // decode, the arguments already added stay in the list.
            if (args == null) {
                throw new CodecException("It need an args list for put the found arguments.");
            }
            if (value == null) {
                throw new CodecException("It need a value to decode.");
            }
            string[] parts = codec.decodeStringArray(value);
            int actionId;
            try {
                // parseByte only accepts text from -128 to 127. Text such as "200" or "x" raises
                // NumberFormatException, which is turned into a CodecException.
                actionId = (sbyte)java.lang.Byte.parseByte(parts[0]);
            } catch (java.lang.NumberFormatException e) {
                throw new CodecException("Unexpected action identifier. It throw :" + e.getMessage());
            }
            switch (actionId) {
            case 1:
            case 2:
            case 3:
            case 8:
            case 9:
                // parts.Length counts the id part too, so the message reports parts.Length - 1
                // arguments. For example, 3 parts give "received '2'".
                if (parts.Length != 2) {
                    throw new CodecException("Unexpected number of values. It wait for '1' and received '" + (parts.Length - 1) + "'.");
                }
                args.add(codec.decodeConversationAttribute(parts[1]));
                break;
            case 4:
                if (parts.Length != 3) {
                    throw new CodecException("Unexpected number of values. It wait for '2' and received '" + (parts.Length - 1) + "'.");
                }
                args.add(codec.decodeConversationAttribute(parts[1]));
                args.add(codec.decodeWayAttributeArray(parts[2]));
                break;
            case 5:
                if (parts.Length != 4) {
                    throw new CodecException("Unexpected number of values. It wait for '3' and received '" + (parts.Length - 1) + "'.");
                }
                args.add(codec.decodeConversationAttribute(parts[1]));
                args.add(codec.decodeString(parts[2]));
                args.add(codec.decodeAgentAttributeArray(parts[3]));
                break;
            case 6:
                if (parts.Length != 4) {
                    throw new CodecException("Unexpected number of values.It wait for '3' and received '" + (parts.Length - 1) + "'.");
                }
                args.add(codec.decodeConversationAttribute(parts[1]));
                args.add(codec.decodeConversationAttribute(parts[2]));
                args.add(codec.decodeAgentAttributeArray(parts[3]));
                break;
            case 7:
                if (parts.Length != 3) {
                    throw new CodecException("Unexpected number of values. It wait for '2' and received '" + (parts.Length - 1) + "'.");
                }
                args.add(codec.decodeConversationAttribute(parts[1]));
                args.add(codec.decodeSceneMessage(parts[2]));
                break;
            case 10:
                if (parts.Length != 7) {
                    throw new CodecException("Unexpected number of values. It wait for '6' and received '" + (parts.Length - 1) + "'.");
                }
                args.add(codec.decodeConversationAttribute(parts[1]));
                args.add(codec.decodeConversationAttribute(parts[2]));
                args.add(codec.decodeAgentAttributeArray(parts[3]));
                args.add(codec.decodeWayAttributeArray(parts[4]));
                // The int cast gives back the Integer type that encode expected at this position,
                // while the next part stays a full long.
                args.add(new java.lang.Integer((int)codec.decodeLong(parts[5])));
                args.add(new java.lang.Long(codec.decodeLong(parts[6])));
                break;
            default:
                throw new CodecException("Unknown Agent action(" + actionId + ").");
            }
            // Only ids 1 to 10 reach this point, so the byte returned is always one of those.
            return (byte)actionId;
        }

        // Runs before the first use of the class, so getInstance and both methods always see
        // instance and codec set. The cast requires AbstractCodec.getInstance to return an
        // AbstractCodec.
        static AbstractInstitutionCodec() {
            instance = new AbstractInstitutionCodec();
            codec = (AbstractCodec)AbstractCodec.getInstance();
        }
    }
}
