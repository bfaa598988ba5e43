/*
 * Evaluates a parsed expression given as a list of instructions, keeping intermediate values in
 * pila, whose last element is the top. executar walks the list once: value instructions push,
 * operators pop their operands and push the result, and AND, OR and data constructors evaluate
 * nested instruction lists, in place or in a fresh evaluator. avaluar stores the bindings and
 * history in fields that valor, entreEstats and construir read later, so one instance serves one
 * evaluation at a time.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints
{
	using java.lang;
	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
	using es.quatavan.welvinia.melbevan.common.model;
	using es.quatavan.welvinia.melbevan.common.model.impl;

	/// <summary>
	/// The stack machine that runs the instruction lists of the parsers. Values are pushed by the
	/// value instructions (constants, variables, bounds, properties, functions, constructors) and
	/// combined by the operator instructions; the result of an expression is the value left on top.
	/// A variable's value is its binding in the list given to avaluar when it has one, else its
	/// own (property) value or last value.
	/// </summary>
	public class ExpressioAvaluar : java.lang.Object
	{
		/// <summary>
		/// Codes 29 to 40 have no name here and are matched by number in executar; a code reaching
		/// operar without a case there raises ExceptionAvaluar.
		/// </summary>
		public const int NOP = 0, CONSTANT = 1, VARIABLE = 3, COMPTADOR = 12, AND = 13, OR = 14, FUNCIO = 26, BOUND = 27, MULTIBOUND = 28,
			ASSIGNAR = 42, PROPIETAT = 43, POLIFUNCIO = 41, CONSTRUCTOR_ESTES = 45, ENTER = 46, CONSTRUCTOR_DADES = 47,
			SUMA = 50, RESTA = 51, PRODUCTE = 52, DIVISIO = 53, MODUL = 54, NEGATIU = 55, IGUAL = 56, DIFERENT = 57, MENOR = 58,
			MENOR_IGUAL = 59, MAJOR = 60, MAJOR_IGUAL = 61, NOT = 62, CONCATENAR = 63, CONJUNT = 64, PERTANY = 65, UNIO = 66, INTERSECCIO = 67;

		protected internal string name;

		protected internal LinkedList pila = new LinkedList();

		protected internal List bindings;

		protected internal Historia historia;

		public ExpressioAvaluar() : this(null)
		{
		}

		public ExpressioAvaluar(string name)
		{
			this.name = name;
		}

		public virtual void reset()
		{
			pila.clear();
		}

		public virtual object avaluar(List instructions, List bindings, Historia historia)
		{
			this.bindings = bindings;
			this.historia = historia;
			executar(instructions);
			// pila isn't cleared between calls, so without reset a value left by an earlier run
			// stays below this one's; an empty pila gives null.
			return pila.isEmpty() ? null : pila.getLast();
		}

		protected internal virtual void push(object valor) { pila.addLast(valor); }

		protected internal virtual object pop()
		{
			if (pila.isEmpty()) throw new ExceptionAvaluar("The expression '" + name + "' needs a value that isn't on the stack.");
			return pila.removeLast();
		}

		protected internal virtual List pop(int n)
		{
			LinkedList valors = new LinkedList();
			// addFirst undoes the reversal of popping, so the values come back in push order:
			// after pushing 1, 2, 3, pop(3) returns [1, 2, 3].
			for (int i = 0; i < n; i++) valors.addFirst(pop());
			return new ArrayList(valors);
		}

		protected internal virtual void executar(List instructions)
		{
			for (Iterator it = instructions.iterator(); it.hasNext(); )
			{
				ExpressioInstruccio ins = (ExpressioInstruccio) it.next();
				object arg = ins.getArguments();
				switch (ins.getTipus())
				{
					case NOP: break;
					case CONSTANT: case COMPTADOR: push(arg); break;
					case VARIABLE: case BOUND: case PROPIETAT: push(valor((Variable) arg)); break;
					case MULTIBOUND:
					{
						ArrayList valors = new ArrayList();
						for (Iterator v = ((List) arg).iterator(); v.hasNext(); ) valors.add(valor((Variable) v.next()));
						push(valors);
						break;
					}
					// One integer is popped as the lower bound and -1 is passed as the upper one.
					case 29: case 30: push(ultims(arg, enter(pop()), -1)); break;
					// The upper bound was pushed last, so it is popped first: with 2 and then 5 on
					// top, max is 5 and the lower bound 2.
					case 31: case 32: { int max = enter(pop()); push(ultims(arg, enter(pop()), max)); break; }
					case 33: case 34: case 37: case 38: { int max = enter(pop()); push(entreEstats((List) arg, enter(pop()), max)); break; }
					case 35: case 36: case 39: case 40: push(entreEstats((List) arg, enter(pop()), -1)); break;
					case FUNCIO: case POLIFUNCIO:
					{
						List f = (List) arg;
						object top = pop();
						// A numeric top is the argument count and that many values are popped in
						// push order; any other top is dropped and the function gets no arguments.
						List args = top is Number ? pop(((Number) top).intValue()) : new ArrayList();
						// The first element of arg is the function code and the last the
						// ExpressioFuncio; POLIFUNCIO also passes the second element as a number.
						ExpressioFuncio funcio = (ExpressioFuncio) f.get(f.size() - 1);
						int codi = ((Number) f.get(0)).intValue();
						push(ins.getTipus() == FUNCIO ? funcio.executar(codi, args) : funcio.executar(codi, ((Number) f.get(1)).intValue(), args));
						break;
					}
					case ASSIGNAR: ((PropertyVariable) arg).setValue(pop()); break;
					// A list type pops a count and then that many values into one list; any other
					// type pops one value and pushes it back unchanged.
					case CONSTRUCTOR_ESTES: push(((ExtendedType) arg).isList() ? pop(enter(pop())) : pop()); break;
					// longValue truncates toward zero: 3.7 becomes 3 and -3.7 becomes -3.
					case ENTER: push(new Long(((Number) pop()).longValue())); break;
					case CONSTRUCTOR_DADES: push(construir((object[]) arg)); break;
					// Short-circuit: arg holds the right operand's instructions, run only when the
					// left is true so their result becomes the answer; a non-Boolean left counts
					// as false.
					case AND: if (cert(pop())) executar((List) arg); else push(Boolean.FALSE); break;
					case OR: if (cert(pop())) push(Boolean.TRUE); else executar((List) arg); break;
					case NOT: push(Boolean.valueOf(!cert(pop()))); break;
					// numero keeps the kind of the operand: 5 gives the long -5, 2.5 gives the
					// double -2.5.
					case NEGATIU: { object a = pop(); push(numero(a, -((Number) a).doubleValue())); break; }
					case CONJUNT: push(pop(((Number) arg).intValue())); break;
					// b is popped first because the right operand was pushed last.
					default: { object b = pop(), a = pop(); push(operar(ins.getTipus(), a, b)); break; }
				}
			}
		}

		protected internal virtual object operar(int codi, object a, object b)
		{
			switch (codi)
			{
				case SUMA: case RESTA: case PRODUCTE: case DIVISIO: case MODUL:
				{
					Number x = (Number) a, y = (Number) b;
					// Two integral operands give long arithmetic and anything else double: 7 / 2
					// is 3 and 7 % 2 is 1, while 7 / 2.0 is 3.5.
					if (integral(x) && integral(y))
					{
						long l = x.longValue(), r = y.longValue();
						return new Long(codi == SUMA ? l + r : codi == RESTA ? l - r : codi == PRODUCTE ? l * r : codi == DIVISIO ? l / r : l % r);
					}
					double dl = x.doubleValue(), dr = y.doubleValue();
					return new Double(codi == SUMA ? dl + dr : codi == RESTA ? dl - dr : codi == PRODUCTE ? dl * dr : codi == DIVISIO ? dl / dr : dl % dr);
				}
				case IGUAL: return Boolean.valueOf(iguals(a, b));
				case DIFERENT: return Boolean.valueOf(!iguals(a, b));
				case MENOR: return Boolean.valueOf(comparar(a, b) < 0);
				case MENOR_IGUAL: return Boolean.valueOf(comparar(a, b) <= 0);
				case MAJOR: return Boolean.valueOf(comparar(a, b) > 0);
				case MAJOR_IGUAL: return Boolean.valueOf(comparar(a, b) >= 0);
				case CONCATENAR: return String.valueOf(a) + String.valueOf(b);
				// b is the collection and a the element, tested with iguals, so 2 belongs to
				// [2.0].
				case PERTANY: return Boolean.valueOf(conte((Collection) b, a));
				case UNIO: case INTERSECCIO:
				{
					ArrayList retorn = new ArrayList();
					for (Iterator it = ((Collection) a).iterator(); it.hasNext(); )
					{
						object e = it.next();
						// Union keeps every element of a, then those of b not already there;
						// intersection keeps the elements of a found in b. With a = [1, 2] and b =
						// [2, 3]: union [1, 2, 3], intersection [2].
						if (codi == UNIO || conte((Collection) b, e)) retorn.add(e);
					}
					if (codi == UNIO)
						for (Iterator it = ((Collection) b).iterator(); it.hasNext(); )
						{
							object e = it.next();
							if (!conte(retorn, e)) retorn.add(e);
						}
					return retorn;
				}
			}
			throw new ExceptionAvaluar("Unknown instruction " + codi + " in the expression '" + name + "'.");
		}

		/// <summary>The value of a variable: its binding, else its property value, else its last value.</summary>
		protected internal virtual object valor(Variable variable)
		{
			if (bindings != null)
			{
				for (Iterator it = bindings.iterator(); it.hasNext(); )
				{
					Binding b = (Binding) it.next();
					// The first binding whose variable is the same object or has the same name
					// wins.
					if (b.getVariable() == variable || String.instancehelper_equals(b.getVariable().getName(), variable.getName())) return b.getValor();
				}
			}
			return variable is PropertyVariable ? ((PropertyVariable) variable).getValue() : variable.getUltimValor();
		}

		/// <summary>Earlier values of one variable, or of each of a list of variables.</summary>
		protected internal virtual object ultims(object arg, int minim, int maxim)
		{
			if (arg is Variable) return ((Variable) arg).getUltimsValors(minim, maxim);
			ArrayList retorn = new ArrayList();
			for (Iterator it = ((List) arg).iterator(); it.hasNext(); ) retorn.add(((Variable) it.next()).getUltimsValors(minim, maxim));
			return retorn;
		}

		/// <summary>
		/// Values bound in the transitions of the history from the first state to the second,
		/// newest first, from the minim-th to the maxim-th (-1: all); with a condition (arguments
		/// [from, to, variables, condition, variable(s)]) only the transitions whose bindings
		/// satisfy it count.
		/// </summary>
		protected internal virtual List entreEstats(List arg, int minim, int maxim)
		{
			ArrayList retorn = new ArrayList();
			if (historia == null) return retorn;
			object variables = arg.get(arg.size() - 1);
			// Only the five-argument form carries a condition, at index 3; the variables are
			// always the last argument.
			List condicio = arg.size() == 5 ? (List) arg.get(3) : null;
			int n = 0;
			for (Iterator it = historia.getTransicions((Estat) arg.get(0), (Estat) arg.get(1)).iterator(); it.hasNext(); )
			{
				Transicio t = (Transicio) it.next();
				// The condition runs in a fresh evaluator on the transition's own bindings,
				// leaving this pila untouched; transitions failing it aren't counted.
				if (condicio != null && !cert(new ExpressioAvaluar(name).avaluar(condicio, t.getBindings(), historia))) continue;
				n++;
				// n counts from 1 over the counted transitions, so minim 2 and maxim 3 keep the
				// second and third; maxim -1 sets no upper limit.
				if (n < minim) continue;
				if (maxim != -1 && n > maxim) break;
				if (variables is Variable)
				{
					retorn.add(t.buscarBinding((Variable) variables));
				}
				else
				{
					ArrayList tupla = new ArrayList();
					for (Iterator v = ((List) variables).iterator(); v.hasNext(); ) tupla.add(t.buscarBinding((Variable) v.next()));
					retorn.add(tupla);
				}
			}
			return retorn;
		}

		protected internal virtual object construir(object[] arg)
		{
			DataTypeInstance model = (DataTypeInstance) arg[0];
			Set keys = (Set) arg[1];
			DataTypeInstance instance = InstanceFactoryImpl.getInstanceFactory().buildDataTypeInstance(model.getName());
			string[] elements = model.getElementKeys();
			for (int i = 0; i < elements.Length; i++)
			{
				object v = model.getElementValue(elements[i]);
				if (keys.contains(elements[i]) && v is List)
				{
					// Only elements named in keys whose value is a List are evaluated, in a fresh
					// evaluator with the same bindings and history; other values are copied as
					// they are.
					v = new ExpressioAvaluar(name).avaluar((List) v, bindings, historia);
				}
				instance.setElementValue(elements[i], v);
			}
			return instance;
		}

		protected internal static bool cert(object valor)
		{
			// Only a Boolean true is true; null, numbers and strings count as false.
			return valor is Boolean && ((Boolean) valor).booleanValue();
		}

		protected internal static int enter(object valor)
		{
			return ((Number) valor).intValue();
		}

		protected internal static bool integral(Number n)
		{
			return n is Long || n is Integer || n is Short || n is Byte;
		}

		/// <summary>A number of the kind of the model: a long stays a long.</summary>
		public static Number numero(object model, double valor)
		{
			// With an integral model, -3.0 becomes the long -3 and a fractional 2.5 is truncated
			// to 2.
			return model is Number && integral((Number) model) ? new Long((long) valor) : new Double(valor);
		}

		/// <summary>Numbers compare by value (10 = 10.0), anything else by equals.</summary>
		protected internal static bool iguals(object a, object b)
		{
			if (a is Number && b is Number) return ((Number) a).doubleValue() == ((Number) b).doubleValue();
			return a == null ? b == null : java.lang.Object.instancehelper_equals(a, b);
		}

		/// <summary>Numbers compare as numbers (9 &lt; 10), strings and other comparables by their order ("10" &lt; "9").</summary>
		protected internal static int comparar(object a, object b)
		{
			if (a is Number && b is Number) return Double.compare(((Number) a).doubleValue(), ((Number) b).doubleValue());
			return Comparable.__Helper.compareTo(a, b);
		}

		protected internal static bool conte(Collection set, object e)
		{
			for (Iterator it = set.iterator(); it.hasNext(); )
			{
				if (iguals(it.next(), e)) return true;
			}
			return false;
		}
	}
}
