/*
 * Verification message for checks at the institution level, adding two optional strings, df and
 * ps, to the base name, level and code. Both stay null until setDF or setPS is called, and
 * toString appends them to the base text.
 */
using System;
using System.Text;
using IKVM.Attributes;
using IKVM.Runtime;
using cli = System;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
    public class EInstitutionVM:VerificationMessage
    {
        
        protected internal string df;
        
        protected internal string ps;
        
        /// <summary>
        /// Constructors
        /// </summary>
        public EInstitutionVM(String name, int level, int code)
            : base(name, level, code)
        {
            this.df = null;
            ps = null;
        }
        
        public virtual void  setDF(string df)
        {
            this.df = df;
        }
        
        public virtual void  setPS(string ps)
        {
            this.ps = ps;
        }
        
        /// <summary>
        /// Only clears df and ps; the base fields come from the base class's parameterless
        /// constructor.
        /// </summary>
        public EInstitutionVM()
        {
            df = null;
            this.ps = null;
        }
        
        public virtual string getDF()
        {
            return df;
        }
        
        public virtual string getPS()
        {
            return ps;
        }
        
        /// <summary>
        /// With df set to Main and ps never set, the base text is followed by "(df,Main)(ps,null)".
        /// </summary>
        public override string toString()
        {
            string s = base.toString();
            s = new java.lang.StringBuilder().append(s).append("(df,").append(df).append(")").toString();
            s = new java.lang.StringBuilder().append(s).append("(ps,").append(ps).append(")").toString();
            return s;
        }
    }
}
