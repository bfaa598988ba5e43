/*
 * Extends the base verification message with two optional strings, a role name and an ontology
 * name, both null until their setters are called. DialogicalFrameworkV fills role for a badly
 * formed role name and ontology for an ontology mismatch. The text from toString gets both values
 * appended.
 */
using System;
using System.Text;
using IKVM.Attributes;
using IKVM.Runtime;
using cli = System;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
    public class DialogicalFrameworkVM:VerificationMessage
    {
        
        protected internal string role;
        
        protected internal string ontology;

        public DialogicalFrameworkVM(String name, int level, int code)
            : base(name, level, code)
        {
            this.role = null;
            ontology = null;
        }

        public virtual void  setRole(string role)
        {
            this.role = role;
        }

        public virtual void  setOntology(string ontology)
        {
            this.ontology = ontology;
        }
        
        /// <summary>
        /// Leaves name, level and code to the base class's parameterless constructor and only
        /// clears the two extra fields.
        /// </summary>
        public DialogicalFrameworkVM()
        {
            this.role = null;
            ontology = null;
        }
        
        public virtual string getRole()
        {
            return role;
        }
        
        public virtual string getOntology()
        {
            return ontology;
        }
        
        /// <summary>
        /// With role set to Buyer and ontology never set, the base text is followed by
        /// "(role,Buyer)(ontology,null)", because Java's StringBuilder writes a null string as
        /// null.
        /// </summary>
        public override string toString()
        {
            string s = base.toString();
            s = new java.lang.StringBuilder().append(s).append("(role,").append(role).append(")").toString();
            s = new java.lang.StringBuilder().append(s).append("(ontology,").append(ontology).append(")").toString();
            return s;
        }
    }
}
