/*
 * Identifies one participant in a transition by three parts: the base class's named identity (the
 * agent name passed to the constructor), a numeric transition id and an optional variable name.
 * Equality, compatibility and hashing all combine these three parts, and equalsVariableName
 * compares the variable name so that a null name is handled.
 */
using System;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition {
    public class TransitionPlayer : DefaultNamed {
        protected internal long transitionId;

        protected internal string variableName;

        protected internal List restJoinArcs;

        public TransitionPlayer(string agentName, long transitionId, string variableName)
            : base(agentName) {
            this.transitionId = transitionId;
            this.variableName = variableName;
            this.restJoinArcs = null;
        }

        public virtual long getTransitionId() {
            return this.transitionId;
        }

        public virtual string getVariableName() {
            return this.variableName;
        }

        /// <summary>
        /// Applies the same test as equals but takes a TransitionPlayer directly, so no type check
        /// runs before the base comparison.
        /// </summary>
        public virtual bool isCompatible(TransitionPlayer player) {
            if (!base.equals(player))
                return false;
            return this.transitionId == player.getTransitionId() && this.equalsVariableName(player);
        }

        /// <summary>
        /// Two null variable names count as equal, and a null player never matches. Otherwise the
        /// names are compared by content with String.equals.
        /// </summary>
        public virtual bool equalsVariableName(TransitionPlayer player) {
            if (player == null)
                return false;
            if (this.variableName == null)
                return player.getVariableName() == null;
            return java.lang.String.instancehelper_equals(this.variableName, player.getVariableName());
        }

        public virtual void setTransitionId(long transitionId) {
            this.transitionId = transitionId;
        }

        public virtual void setVariableName(string variableName) {
            this.variableName = variableName;
        }

        /// <summary>
        /// Two objects are equal only when the base comparison, the transition id and the variable
        /// name all agree. Any object that is not a TransitionPlayer is unequal.
        /// </summary>
        public override bool equals(object @object) {
            if (!(@object is TransitionPlayer))
                return false;
            if (!base.equals(@object))
                return false;
            TransitionPlayer transitionPlayer = (TransitionPlayer)@object;
            return this.transitionId == transitionPlayer.getTransitionId() && this.equalsVariableName(transitionPlayer);
        }

        /// <summary>
        /// Mixes the parts in the same order equals checks them, multiplying by 31 between steps,
        /// and a null variable name adds nothing. For example, a base hash h, transitionId 5 and a
        /// null name give (h*31+5)*31, because Long(5).hashCode() is 5.
        /// </summary>
        public override int hashCode() {
            int num1 = base.hashCode();
            int num2 = num1 * 31;
            int num3 = num2 + new Long(this.transitionId).hashCode();
            int num4 = num3 * 31;
            if (this.variableName != null)
                num4 += java.lang.String.instancehelper_hashCode(this.variableName);
            return num4;
        }

        public override string toString() {
            StringBuffer stringBuffer = new StringBuffer();
            stringBuffer.append("TransitionPlayer(agentName:");
            stringBuffer.append(this.name);
            stringBuffer.append(", transitionId:");
            stringBuffer.append(this.transitionId);
            stringBuffer.append(", variableName:");
            stringBuffer.append(this.variableName);
            stringBuffer.append(")");
            return stringBuffer.toString();
        }
    }
}
