/*
 * Holds one named binding, a variable name paired with an expression string. Both parts can be
 * read and replaced through getters and setters, and the pair can be rendered as text.
 */
using System;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using java.lang;
    public class Binding : java.lang.Object
    {
        protected internal string varName;

        protected internal string expression;

        public virtual string getVarName()
        {
            return varName;
        }

        public virtual void setVarName(string varName)
        {
            this.varName = varName;
        }


        public virtual string getExpression()
        {
            return expression;
        }

        public virtual void setExpression(string expression)
        {
            this.expression = expression;
        }


        public Binding(string varName, string expression) : base()
        {
            this.varName = varName;
            this.expression = expression;
        }


        /// <summary>
        /// Builds the text piece by piece, and a null field is appended as the word null. For
        /// example, Binding("X", "a+1") prints (Binding VarName: X, expression: a+1).
        /// </summary>
        public override string toString()
        {
            StringBuffer buf = new StringBuffer();
            buf.append("(Binding ");
            buf.append("VarName: ");
            buf.append(varName);
            buf.append(", expression: ");
            buf.append(expression);
            buf.append(")");
            return buf.toString();
        }


    }

}
