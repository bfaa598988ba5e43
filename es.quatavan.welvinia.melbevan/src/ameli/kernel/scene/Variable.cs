namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.util;
	using Comparable = java.lang.Comparable;
	using es.quatavan.welvinia.melbevan.common.model;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;

	/// <summary>
	/// A named, typed variable of a scene (those of its message patterns). Its values are the bindings of the transitions (said
	/// messages) that bound it, oldest first; "the last value" is that of the newest transition.
	/// Type identifiers as the parsers use them: 1 string, 2 numeric, 3 boolean, 4 set (list),
	/// 5 data type, 6 any element.
	/// </summary>
	public class Variable : java.lang.Object, Named, Comparable
	{
		protected internal string name;

		protected internal Type type;

		protected internal List transicions = new ArrayList();

		protected internal Variable()
		{
		}

		public Variable(string name, Type type)
		{
			this.name = name;
			this.type = type;
		}

		public virtual string getName() { return name; }

		public virtual void setName(string name) { this.name = name; }

		public virtual Type getType() { return type; }

		/// <summary>The type without its non-list wrappers (a property of type Integer gives the Integer type).</summary>
		public virtual Type getBaseType()
		{
			Type t = type;
			while (t is ListableType && !((ListableType) t).isList() && ((ListableType) t).getType() != null)
			{
				t = ((ListableType) t).getType();
			}
			return t;
		}

		public virtual int getTypeIdentifier() { return toTypeIdentifier(type); }

		/// <summary>True when the variable's values are of the expression type asked for (6 accepts any).</summary>
		public virtual bool isType(byte tipus)
		{
			return tipus == 6 || getTypeIdentifier() == tipus;
		}

		public static int toTypeIdentifier(Type type)
		{
			if (type is ListableType)
			{
				ListableType lt = (ListableType) type;
				if (lt.isList()) return 4;
				if (lt.getType() != null) return toTypeIdentifier(lt.getType());
			}
			if (type is StringType || type is AgentType || type is IdentifierType || type is RoleType || type is EnumerationType) return 1;
			if (type is IntegerType || type is FloatType || type is TimeType) return 2;
			if (type is BooleanType) return 3;
			if (type is DataType || type is FunctionType) return 5;
			return 6;
		}

		public virtual void resetTransicions() { transicions.clear(); }

		public virtual object getUltimValor()
		{
			return transicions.isEmpty() ? null : ((Transicio) transicions.get(transicions.size() - 1)).buscarBinding(this);
		}

		/// <summary>The value of the newest transition that also binds every variable of the list.</summary>
		public virtual object getUltimValor(List variables)
		{
			List l = getUltimsValors(1, 1, variables);
			return l.isEmpty() ? null : l.get(0);
		}

		/// <summary>Values of the newest transitions, from the minim-th to the maxim-th newest (1 = newest; maxim -1 = all).</summary>
		public virtual List getUltimsValors(int minim, int maxim) { return getUltimsValors(minim, maxim, null); }

		public virtual List getUltimsValors(int minim) { return getUltimsValors(minim, -1, null); }

		public virtual List getUltimsValors(int minim, List variables) { return getUltimsValors(minim, -1, variables); }

		public virtual List getUltimsValors(int minim, int maxim, List variables)
		{
			ArrayList retorn = new ArrayList();
			int n = 0;
			for (int i = transicions.size() - 1; i >= 0; i--)
			{
				Transicio t = (Transicio) transicions.get(i);
				if (variables != null && !t.bindsAll(variables)) continue;
				n++;
				if (n < minim) continue;
				if (maxim != -1 && n > maxim) break;
				retorn.add(t.buscarBinding(this));
			}
			return retorn;
		}

		/// <summary>Values of the transitions with positions inici to fi (inclusive, oldest = 0).</summary>
		public virtual List getValorsTransicio(int inici, int fi)
		{
			ArrayList retorn = new ArrayList();
			for (Iterator it = getTransicions(inici, fi).iterator(); it.hasNext(); )
			{
				retorn.add(((Transicio) it.next()).buscarBinding(this));
			}
			return retorn;
		}

		public virtual List getTransicions(int inici, int fi)
		{
			ArrayList retorn = new ArrayList();
			for (int i = java.lang.Math.max(0, inici); i <= fi && i < transicions.size(); i++) retorn.add(transicions.get(i));
			return retorn;
		}

		/// <summary>Position of the transition with the identifier, or -1.</summary>
		public virtual int buscarTransicio(int id)
		{
			for (int i = 0; i < transicions.size(); i++)
			{
				if (((Transicio) transicions.get(i)).getId() == id) return i;
			}
			return -1;
		}

		public virtual int numeroTransicions() { return transicions.size(); }

		public virtual void addTransicio(Transicio transicio) { transicions.add(transicio); }

		public virtual ListIterator getTransicions() { return transicions.listIterator(); }

		public virtual int compareTo(object obj)
		{
			return java.lang.String.instancehelper_compareTo(name, ((Named) obj).getName());
		}

		int global::System.IComparable.CompareTo(object obj) { return compareTo(obj); }

		public override string toString() { return name; }
	}
}
