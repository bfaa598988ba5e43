/*
 * Holds the context of one scene-type finding as plain strings. Each one is set after construction
 * and stays null until its setter is called, and toString adds all seven to the base text as
 * "(key,value)" pairs in a fixed order.
 */
namespace es.quatavan.welvinia.melbevan.islander.verification
{
	/// <summary>
	/// Verification message for a scene type, carrying the dialogical framework, role, state,
	/// arc ends, action label and illocution involved when they apply.
	/// </summary>
	public class SceneVM : VerificationMessage
	{
		protected internal string df;
		protected internal string role;
		protected internal string state;
		protected internal string source;
		protected internal string target;
		protected internal string label;
		protected internal string illocution;

		/// <summary>
		/// Passes name, level and code straight to the base message; the context fields start out
		/// null.
		/// </summary>
		public SceneVM(string name, int level, int code) : base(name, level, code)
		{
		}

		/// <summary>
		/// Leaves the base message at its defaults and every context field null.
		/// </summary>
		public SceneVM()
		{
		}

		public virtual void setDF(string df)
		{
			this.df = df;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		public virtual void setState(string state)
		{
			this.state = state;
		}

		public virtual void setSource(string source)
		{
			this.source = source;
		}

		public virtual void setTarget(string target)
		{
			this.target = target;
		}

		public virtual void setLabel(string label)
		{
			this.label = label;
		}

		public virtual void setIllocution(string illocution)
		{
			this.illocution = illocution;
		}

		public virtual string getDF()
		{
			return df;
		}

		public virtual string getRole()
		{
			return role;
		}

		public virtual string getState()
		{
			return state;
		}

		public virtual string getSource()
		{
			return source;
		}

		public virtual string getTarget()
		{
			return target;
		}

		public virtual string getLabel()
		{
			return label;
		}

		public virtual string getIllocution()
		{
			return illocution;
		}

		public override string toString()
		{
			// Java's StringBuilder writes an unset field as "null", so every key appears each
			// time. With only df set to "d1", the text goes on "(df,d1)(role,null)(state,null)"
			// and so on to illocution.
			return new java.lang.StringBuilder().append(base.toString()).append("(df,").append(df).append(")(role,").append(role).append(")(state,").append(state).append(")(source,").append(source).append(")(target,").append(target).append(")(label,").append(label).append(")(illocution,").append(illocution).append(")").toString();
		}
	}
}
