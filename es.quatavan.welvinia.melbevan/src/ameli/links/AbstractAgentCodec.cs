/*
 * Turns one agent action, identified by a small numeric id, plus its positional arguments into a
 * single string, and turns such a string back into the id and an argument list. Both directions go
 * through the one shared AbstractCodec obtained at class load, which encodes and decodes each
 * argument type and packs or splits the outer string array. In `encode`, slot 0 of the outer array
 * holds the action id as decimal text and each later slot holds one encoded argument. `decode`
 * reads that id back and rebuilds the arguments in the same order. The two switches must list the
 * same ids with the same argument types in the same order, or values written by one side will not
 * read back on the other.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.norms;
using ikvm.@internal;
using java.lang;
using java.util;
namespace es.quatavan.welvinia.melbevan.ameli.links{
/// <summary>
/// Stateless singleton codec: all work is delegated to the shared `codec` field, and the only
/// per-call state is the arrays and lists passed in, so one instance can serve every caller.
/// </summary>
public class AbstractAgentCodec : java.lang.Object, AgentCodec
{
        /// <summary>
        /// Single instance handed out by `getInstance`; set once by the static constructor.
        /// </summary>
        protected internal static AgentCodec instance;

        /// <summary>
        /// Shared per-type codec used for every argument and for packing or splitting the outer
        /// string array; both `encode` and `decode` depend on it being set.
        /// </summary>
        protected internal static AbstractCodec codec;

        /// <summary>
        /// Runs before any static member is used, so `getInstance` never returns an unset instance
        /// and `codec` is ready before the first encode or decode.
        /// </summary>
        static AbstractAgentCodec()
        {
            instance = new AbstractAgentCodec();
            // The result of `AbstractCodec.getInstance()` is cast to `AbstractCodec` because the
            // typed per-argument methods called below are reached through that class.
            codec = (AbstractCodec)(object)AbstractCodec.getInstance();
        }

        /// <summary>
        /// Protected rather than public so that outside code goes through `getInstance`, while
        /// subclasses can still be constructed.
        /// </summary>
        protected internal AbstractAgentCodec()
        {
        }

        /// <summary>
        /// Returns the instance built by the static constructor; every call yields the same object.
        /// </summary>
        public static AgentCodec getInstance()
        {
            return instance;
        }

                //@throws CodecException
                protected internal virtual void checkArrayClasses(object[] array, java.lang.Class[] classes)
        {
            // Null `classes` means the action takes no parameters, so any non-null array is
            // rejected, even an empty one. Null for both is accepted and falls through with no
            // further checks.
            if (classes == null && array != null) {
                throw new CodecException("It doesn't need parameters.");
            }
            // The reverse case: parameters are expected but none were supplied.
            if (classes != null && array == null) {
                throw new CodecException("It need parameters.");
            }
            if (classes != null && array != null) {
                // Counts must match exactly. For example, two expected classes and three values
                // give "It wait for '2' and received '3'".
                if (array.Length != classes.Length) {
                    throw new CodecException(new java.lang.StringBuilder()
                        .append("Unexpected number of values. It wait for '").append(classes.Length)
                        .append("' and received '").append(array.Length)
                        .append("'.").toString());
                }
                // Checks each slot against the class at the same index; the first mismatch throws
                // and later slots are not examined.
                for (int position = 0; position < classes.Length; position++) {
                    // A non-null class constrains the value at the same index, and a null class
                    // slot means that position must hold null.
                    if ((object)classes[position] != null) {
                        // A null value passes this check whatever the expected class is, so a null
                        // argument reaches the per-type encoder unchanged.
                        if (array[position] != null && !classes[position].isInstance(array[position])) {
                            throw new CodecException(new java.lang.StringBuilder()
                                .append("Unexpected type of value at position '").append(position)
                                .append("', it wait for '").append(classes[position].getName())
                                .append("'.").toString());
                        }
                    } else if (array[position] != null) {
                        // Reached only when the expected class is null but a value was supplied,
                        // so the message names the position without a type.
                        throw new CodecException(new java.lang.StringBuilder()
                            .append("Unexpected type of value at position '").append(position)
                            .append("'.").toString());
                    }
                }
            }
        }

                //@throws CodecException
                //@Override
                public virtual string encode(byte action, object[] args)
        {
            // Casting to sbyte makes bytes above 127 negative, for example 200 becomes -56.
            // Negative ids match no case and end in the "Unknown Agent action" error.
            int actionId = (sbyte)action;
            // Rejected before the switch, so even action 5, which takes no arguments, needs an
            // empty array rather than null.
            if (args == null) {
                throw new CodecException(new java.lang.StringBuilder()
                    .append("Too less parameters for the action(").append(actionId)
                    .append(").").toString());
            }
            // One slot per argument plus slot 0 for the id. `checkArrayClasses` enforces the exact
            // argument count per action, so every slot is filled by the time the array is packed.
            string[] encoded = new string[args.Length + 1];
            // Writes the id as decimal text, such as "16" for action 16; `decode` parses it back
            // with `Byte.parseByte`.
            encoded[0] = new java.lang.StringBuilder().append("").append(actionId).toString();
            // Each case lists the expected argument types in order, checks them, then encodes each
            // argument into the slot after its index. Every action except 5, 27 and 28 starts with
            // a ConversationAttribute.
            switch (actionId) {
                // Argument `args[i]` always goes to `encoded[i + 1]`. Changing a layout here needs
                // the matching change in the same case of `decode`.
                case 1:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<WayAttribute[]>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((WayAttribute[])args[1]);
                    break;
                case 2:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute[]>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((ConversationAttribute[])args[1]);
                    break;
                // Several ids share one argument layout and differ only in the id stored in slot
                // 0.
                case 6:
                case 7:
                case 25:
                    checkArrayClasses(args, new java.lang.Class[] {ClassLiteral<ConversationAttribute>.Value});
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    break;
                case 3:
                case 4:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<AgentAttribute>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((AgentAttribute)args[1]);
                    break;
                case 5:
                    // An explicit length check is used because `checkArrayClasses` with null
                    // classes would reject even an empty array. With zero arguments, `encoded`
                    // holds only the id.
                    if (args.Length != 0) {
                        throw new CodecException(new java.lang.StringBuilder()
                            .append("Unexpected number of arguments.It wait for '0' and received '").append(args.Length)
                            .append("'.").toString());
                    }
                    break;
                // Two strings sit between the two conversation attributes and the agent attribute
                // array; their order is significant on decode.
                case 8:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<string>.Value,
                                                ClassLiteral<string>.Value,
                                                ClassLiteral<AgentAttribute[]>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((ConversationAttribute)args[1]);
                    encoded[3] = codec.encode((string)args[2]);
                    encoded[4] = codec.encode((string)args[3]);
                    encoded[5] = codec.encode((AgentAttribute[])args[4]);
                    break;
                // Shares one layout: two conversation attributes followed by an agent attribute
                // array.
                case 9:
                case 20:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<AgentAttribute[]>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((ConversationAttribute)args[1]);
                    encoded[3] = codec.encode((AgentAttribute[])args[2]);
                    break;
                case 10:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<WayAttribute[]>.Value,
                                                ClassLiteral<Reason>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((WayAttribute[])args[1]);
                    encoded[3] = codec.encode((Reason)args[2]);
                    break;
                case 11:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<string>.Value,
                                                ClassLiteral<AgentAttribute[]>.Value,
                                                ClassLiteral<Reason>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((string)args[1]);
                    encoded[3] = codec.encode((AgentAttribute[])args[2]);
                    encoded[4] = codec.encode((Reason)args[3]);
                    break;
                case 21:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<AgentAttribute[]>.Value,
                                                ClassLiteral<Reason>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((ConversationAttribute)args[1]);
                    encoded[3] = codec.encode((AgentAttribute[])args[2]);
                    encoded[4] = codec.encode((Reason)args[3]);
                    break;
                // Shares one layout: a conversation attribute, a scene message, then two strings.
                case 12:
                case 13:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<SceneMessage>.Value,
                                                ClassLiteral<string>.Value,
                                                ClassLiteral<string>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((SceneMessage)args[1]);
                    encoded[3] = codec.encode((string)args[2]);
                    encoded[4] = codec.encode((string)args[3]);
                    break;
                case 14:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<SceneMessage>.Value,
                                                ClassLiteral<Reason>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((SceneMessage)args[1]);
                    encoded[3] = codec.encode((Reason)args[2]);
                    break;
                case 15:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<string>.Value,
                                                ClassLiteral<string>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((string)args[1]);
                    encoded[3] = codec.encode((string)args[2]);
                    break;
                case 16:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<string>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((string)args[1]);
                    break;
                case 17:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<Reason>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((Reason)args[1]);
                    break;
                case 18:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((ConversationAttribute)args[1]);
                    break;
                // Same layout as action 17; only the id in slot 0 tells them apart on decode.
                case 19:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<Reason>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((Reason)args[1]);
                    break;
                case 22:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<SceneMessage[]>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((SceneMessage[])args[1]);
                    break;
                case 23:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<string>.Value,
                                                ClassLiteral<AgentAttribute[]>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((ConversationAttribute)args[1]);
                    encoded[3] = codec.encode((ConversationAttribute)args[2]);
                    encoded[4] = codec.encode((string)args[3]);
                    encoded[5] = codec.encode((AgentAttribute[])args[4]);
                    break;
                case 24:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<string>.Value,
                                                ClassLiteral<AgentAttribute[]>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((ConversationAttribute)args[1]);
                    encoded[3] = codec.encode((string)args[2]);
                    encoded[4] = codec.encode((AgentAttribute[])args[3]);
                    break;
                // Same layout as action 16.
                case 26:
                    checkArrayClasses(args, new java.lang.Class[] {
                                                ClassLiteral<ConversationAttribute>.Value,
                                                ClassLiteral<string>.Value
                                            });
                    encoded[1] = codec.encode((ConversationAttribute)args[0]);
                    encoded[2] = codec.encode((string)args[1]);
                    break;
                // The only layout not led by a ConversationAttribute; it carries a single
                // NormativePosition.
                case 27:
                case 28:
                    checkArrayClasses(args, new java.lang.Class[] {ClassLiteral<NormativePosition>.Value});
                    encoded[1] = codec.encode((NormativePosition)args[0]);
                    break;
                default:
                    // Any id not listed above, including every negative id from the sbyte cast,
                    // ends here, so no string is produced for it.
                    throw new CodecException(new java.lang.StringBuilder()
                        .append("Unknown Agent action(").append(actionId)
                        .append(").").toString());
            }
            // Packs the id slot and the encoded arguments into one string, which `decode` splits
            // again with `decodeStringArray`. For example, action 16 with a conversation and "x"
            // packs the array of the id "16" and the two encoded arguments.
            return codec.encode(encoded);
        }

                //@throws CodecException
                private static void checkValueCount(string[] values, int expected)
        {
            // `values` includes the id in slot 0, so `expected` counts arguments only. For
            // example, `expected` 2 needs three values, and a four-value array is reported as
            // "received '3'".
            if (values.Length != expected + 1) {
                throw new CodecException(new java.lang.StringBuilder()
                    .append("Unexpected number of values. It wait for '").append(expected)
                    .append("' and received '").append(values.Length - 1)
                    .append("'.").toString());
            }
        }

                //@throws CodecException
                //@Override
                public virtual byte decode(string value, java.util.List args)
        {
            // Checked first, before `value`, because decoded arguments are appended to this
            // caller-supplied list.
            if ((object)args == null) {
                throw new CodecException("It need an args list for put the found arguments.");
            }
            if (value == null) {
                throw new CodecException("It need a value to decode.");
            }
            // Splits the packed string back into the id slot and one string per encoded argument,
            // reversing the final step of `encode`.
            string[] values = codec.decodeStringArray(value);
            int actionId;
            try {
                // Parses the id in the signed byte range -128 to 127. "16" gives 16, while "200"
                // or "abc" throws NumberFormatException, which is rewrapped just below.
                actionId = (sbyte)java.lang.Byte.parseByte(values[0]);
            }
            catch (java.lang.NumberFormatException exception) {
                // Rewraps the parse failure as a CodecException and keeps its message text.
                throw new CodecException(new java.lang.StringBuilder()
                    .append("Unexpected action identifier. It throw :").append(exception.getMessage())
                    .toString());
            }
            // Each case mirrors the `encode` case with the same id: the value count is checked,
            // then each argument is decoded with the matching per-type method and appended in the
            // original argument order.
            switch (actionId) {
                case 1:
                    checkValueCount(values, 2);
                    // Items are appended with `add`; the list is not cleared, so anything it held
                    // before the call stays ahead of the decoded arguments.
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeWayAttributeArray(values[2]));
                    break;
                case 2:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeConversationAttributeArray(values[2]));
                    break;
                case 6:
                case 7:
                case 25:
                    checkValueCount(values, 1);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    break;
                case 3:
                case 4:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeAgentAttribute(values[2]));
                    break;
                case 5:
                    // Action 5 carries only the id, so nothing is added to `args`.
                    checkValueCount(values, 0);
                    break;
                case 8:
                    // Five arguments, read in the same order `encode` wrote them: two conversation
                    // attributes, two strings, then an agent attribute array.
                    checkValueCount(values, 5);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeConversationAttribute(values[2]));
                    args.add(codec.decodeString(values[3]));
                    args.add(codec.decodeString(values[4]));
                    args.add(codec.decodeAgentAttributeArray(values[5]));
                    break;
                case 9:
                case 20:
                    checkValueCount(values, 3);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeConversationAttribute(values[2]));
                    args.add(codec.decodeAgentAttributeArray(values[3]));
                    break;
                case 10:
                    checkValueCount(values, 3);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeWayAttributeArray(values[2]));
                    args.add(codec.decodeReason(values[3]));
                    break;
                case 11:
                    checkValueCount(values, 4);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeString(values[2]));
                    args.add(codec.decodeAgentAttributeArray(values[3]));
                    args.add(codec.decodeReason(values[4]));
                    break;
                case 21:
                    checkValueCount(values, 4);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeConversationAttribute(values[2]));
                    args.add(codec.decodeAgentAttributeArray(values[3]));
                    args.add(codec.decodeReason(values[4]));
                    break;
                case 12:
                case 13:
                    checkValueCount(values, 4);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeSceneMessage(values[2]));
                    args.add(codec.decodeString(values[3]));
                    args.add(codec.decodeString(values[4]));
                    break;
                case 14:
                    checkValueCount(values, 3);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeSceneMessage(values[2]));
                    args.add(codec.decodeReason(values[3]));
                    break;
                case 15:
                    checkValueCount(values, 3);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeString(values[2]));
                    args.add(codec.decodeString(values[3]));
                    break;
                case 16:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeString(values[2]));
                    break;
                case 17:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeReason(values[2]));
                    break;
                case 18:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeConversationAttribute(values[2]));
                    break;
                case 19:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeReason(values[2]));
                    break;
                case 22:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeSceneMessageArray(values[2]));
                    break;
                case 23:
                    checkValueCount(values, 5);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeConversationAttribute(values[2]));
                    args.add(codec.decodeConversationAttribute(values[3]));
                    args.add(codec.decodeString(values[4]));
                    args.add(codec.decodeAgentAttributeArray(values[5]));
                    break;
                case 24:
                    checkValueCount(values, 4);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeConversationAttribute(values[2]));
                    args.add(codec.decodeString(values[3]));
                    args.add(codec.decodeAgentAttributeArray(values[4]));
                    break;
                case 26:
                    checkValueCount(values, 2);
                    args.add(codec.decodeConversationAttribute(values[1]));
                    args.add(codec.decodeString(values[2]));
                    break;
                case 27:
                case 28:
                    checkValueCount(values, 1);
                    // Decoded with the NormativePosition reader, matching the single argument
                    // `encode` writes for these ids.
                    args.add(codec.decodeNormativePosition(values[1]));
                    break;
                default:
                    // Unknown ids, including negative values that `Byte.parseByte` accepts, are
                    // rejected here after the id itself has parsed.
                    throw new CodecException(new java.lang.StringBuilder()
                        .append("Unknown Agent action(").append(actionId)
                        .append(").").toString());
            }
            // Only ids 1 to 28 reach this return, so the cast back to byte keeps the value
            // unchanged.
            return (byte)actionId;
        }
    }
}
