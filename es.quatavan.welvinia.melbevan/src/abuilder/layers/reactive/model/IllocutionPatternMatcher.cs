/*
 * Decides whether a given pattern, used as a template, matches a stored illocution pattern that
 * holds the concrete values. matching(Pattern) splits an illocution template into particle,
 * sender, receiver and content checks, or compares a bare type template with the stored content.
 * Content goes through the two-argument matching, which dispatches on the template's runtime type
 * and requires the value to be of the same kind. It recurses into data, function and list
 * patterns, and uses the helper equals for null-tolerant comparison of leaf values.
 */
using System;
using System.Collections.Generic;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using SceneMessagePattern = es.quatavan.welvinia.melbevan.ameli.kernel.scene.SceneMessagePattern;
    using AgentPattern = es.quatavan.welvinia.melbevan.common.model.AgentPattern;
    using BoundPattern = es.quatavan.welvinia.melbevan.common.model.BoundPattern;
    using DataTypePattern = es.quatavan.welvinia.melbevan.common.model.DataTypePattern;
    using FunctionTypePattern = es.quatavan.welvinia.melbevan.common.model.FunctionTypePattern;
    using IllocutionPattern = es.quatavan.welvinia.melbevan.common.model.IllocutionPattern;
    using InstancePattern = es.quatavan.welvinia.melbevan.common.model.InstancePattern;
    using ListPattern = es.quatavan.welvinia.melbevan.common.model.ListPattern;
    using Pattern = es.quatavan.welvinia.melbevan.common.model.Pattern;
    using TypePattern = es.quatavan.welvinia.melbevan.common.model.TypePattern;
    using VariablePattern = es.quatavan.welvinia.melbevan.common.model.VariablePattern;
    using IllocutionPatternImpl = es.quatavan.welvinia.melbevan.common.model.impl.IllocutionPatternImpl;
    public class IllocutionPatternMatcher : java.lang.Object
    {
        /// <summary>
        /// The concrete side of each comparison. It must be set before matching is given an
        /// illocution or type pattern, because those paths read its parts without a null check.
        /// </summary>
        protected internal IllocutionPattern pattern;

        /// <summary>
        /// The scene message pattern must be non-null, since its getPattern is called before this
        /// constructor's body runs.
        /// </summary>
        public IllocutionPatternMatcher(SceneMessagePattern pattern) : this(pattern.getPattern())
        {
        }


        public virtual bool matching(Pattern otherPattern)
        {
            // A null argument is a wildcard and matches without consulting the stored pattern.
            if (otherPattern == null)
            {
                return true;
            }
            if (otherPattern is IllocutionPattern)
            {
                IllocutionPattern other = (IllocutionPattern) otherPattern;
                string illocutionParticle = other.getIllocutionParticle();
                // A particle given in the argument must equal the stored one, which may be unset.
                if (illocutionParticle != null && !illocutionParticle.Equals(this.pattern.getIllocutionParticle()))
                {
                    return false;
                }
                // The && chain stops at the first failing check, so content is compared only after
                // the sender and receiver pass.
                if (!(matchingSender(other.getSender()) && matchingReceiver(other.getReceiver()) && matching(other.getContent(), this.pattern.getContent())))
                {
                    return false;
                }
                return true;
            }
            else if (otherPattern is TypePattern)
            {
                // A bare type pattern is matched against the stored content alone, ignoring
                // particle, sender and receiver.
                return matching((TypePattern) otherPattern, pattern.getContent());
            }
            // Any other kind of pattern does not match.
            return false;
        }


        public virtual void setPattern(IllocutionPattern pattern)
        {
            this.pattern = pattern;
        }


        public IllocutionPatternMatcher(IllocutionPattern pattern) : base()
        {
            setPattern(pattern);
        }


        protected internal virtual bool matchingSender(AgentPattern sender)
        {
            // An unset sender in the argument accepts any stored sender. A set one fails against a
            // stored pattern with no sender; otherwise agent name and role must both match.
            if (sender == null)
            {
                return true;
            }
            if (pattern.getSender() == null)
            {
                return false;
            }
            if (!(matching(sender.getAgentName(), this.pattern.getSender().getAgentName()) && matching(sender.getAgentRole(),this.pattern.getSender().getAgentRole())))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Follows the same rules as matchingSender, applied to the receiver.
        /// </summary>
        protected internal virtual bool matchingReceiver(AgentPattern receiver)
        {
            if (receiver == null)
            {
                return true;
            }
            if (pattern.getReceiver() == null)
            {
                return false;
            }
            if (!(matching(receiver.getAgentName(), this.pattern.getReceiver().getAgentName()) && matching(receiver.getAgentRole(), this.pattern.getReceiver().getAgentRole())))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// The template's runtime type picks the branch, tested in this order, so an object fitting
        /// two of these types takes the first branch it fits. The value must be of the same kind,
        /// and a null value fails every typed branch because an is test on null is false. For
        /// example, two VariablePatterns named X match, but a VariablePattern X does not match a
        /// BoundPattern X.
        /// </summary>
        protected internal virtual bool matching(TypePattern typePattern, TypePattern value)
        {
            if (typePattern is BoundPattern)
            {
                return value is BoundPattern && equals(((BoundPattern) typePattern).getVariableName(), ((BoundPattern) value).getVariableName());
            }
            else if (typePattern is DataTypePattern)
            {
                return value is DataTypePattern && matching((DataTypePattern) typePattern, (DataTypePattern) value);
            }
            else if (typePattern is FunctionTypePattern)
            {
                return value is FunctionTypePattern && matching((FunctionTypePattern) typePattern, (FunctionTypePattern) value);
            }
            else if (typePattern is InstancePattern)
            {
                return value is InstancePattern && equals(((InstancePattern) typePattern).getInstance(), ((InstancePattern) value).getInstance());
            }
            else if (typePattern is ListPattern)
            {
                return value is ListPattern && matching((ListPattern) typePattern, (ListPattern) value);
            }
            else if (typePattern is VariablePattern)
            {
                return value is VariablePattern && equals(((VariablePattern) typePattern).getVariableName(), ((VariablePattern) value).getVariableName());
            }
            else if (typePattern == null)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Treats the same reference, including two nulls, as equal, and a null first argument
        /// against a non-null second as unequal. Otherwise the first argument's Equals decides, so
        /// equals("a", null) is false.
        /// </summary>
        protected internal virtual bool equals(object object1, object object2)
        {
            if (object1 == object2)
            {
                return true;
            }
            if (object1 == null)
            {
                return false;
            }
            return object1.Equals(object2);
        }


        protected internal virtual bool matching(DataTypePattern dataType, DataTypePattern pattern)
        {
            // The constructor is compared only when the template sets one.
            if (dataType.getConstructor() != null)
            {
                if (!equals(dataType.getConstructor(), pattern.getConstructor()))
                {
                    return false;
                }
            }
            // Only keys listed by the template with a non-null element pattern are checked, so the
            // value may hold extra elements. A template element facing a null value element fails.
            string[] keys = dataType.getElementKeys();
            if (keys != null)
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    TypePattern element = dataType.getElementPattern(keys[i]);
                    if (element != null)
                    {
                        TypePattern value = pattern.getElementPattern(keys[i]);
                        if (!matching(element, value))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        protected internal virtual bool matching(FunctionTypePattern functionType, FunctionTypePattern instance)
        {
            if (functionType.getFunctionName() != null && !equals(functionType.getFunctionName(), instance.getFunctionName()))
            {
                return false;
            }
            // Both argument lists must be non-null, because their sizes are read directly.
            java.util.List patterns = functionType.getArgumentPatterns();
            java.util.List values = instance.getArgumentPatterns();
            int numPatterns = patterns.size();
            for (int i = 0; i < numPatterns; i++)
            {
                // The value needs at least as many arguments as the template, and extra value
                // arguments are ignored. This size check runs before the null skip, so template
                // [A, null] fails against value [A'] but succeeds against [A', B', C'] when A
                // matches A'.
                if (values.size() <= i)
                {
                    return false;
                }
                TypePattern patternTerm = (TypePattern) patterns.get(i);
                if (patternTerm != null)
                {
                    TypePattern valueTerm = (TypePattern) values.get(i);
                    if (!matching(patternTerm, valueTerm))
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        protected internal virtual bool matching(ListPattern patterns, ListPattern values)
        {
            java.util.List patternTerms = patterns.getElementPatterns();
            java.util.List valueTerms = values.getElementPatterns();
            int numPatterns = patternTerms.size();
            // Uses the same prefix rule as function arguments: template [X] matches value [X, Y],
            // while template [X, Y] fails on value [X] at index 1. A null template term passes
            // through the general matching as a wildcard.
            for (int i = 0; i < numPatterns; i++)
            {
                if (valueTerms.size() <= i)
                {
                    return false;
                }
                TypePattern patternTerm = (TypePattern) patternTerms.get(i);
                TypePattern valueTerm = (TypePattern) valueTerms.get(i);
                if (!matching(patternTerm, valueTerm))
                {
                    return false;
                }
            }
            return true;
        }


        public virtual IllocutionPattern getPattern()
        {
            return pattern;
        }


    }

}
