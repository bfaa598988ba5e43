/*
 * Interprets a template in one pass over its text, with a single cursor pos shared by every
 * parsing method: each helper starts where the last one stopped and leaves pos after what it read.
 * merge starts block on the whole text. block calls itself for each #if and #foreach body and
 * returns the name of the #else or #end that closed the body, so the caller checks nesting.
 * Skipped branches are still parsed with emit false, which keeps the cursor in step without
 * writing output or storing #set values. Names are looked up first in a local scope dictionary,
 * filled by #set and #foreach, and then in the Velocity context.
 */
using System.Text;
using G = System.Collections.Generic;

namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// Merges a template with the values of a context, in the forms the generator templates use:
	/// references <c>$name</c>, <c>${name}</c>, <c>$!name</c> (nothing when the value is null),
	/// properties <c>$a.b</c> (a map entry, else the getter getB/isB) and method calls
	/// <c>$util.method(args)</c> with string, number or reference arguments; directives
	/// <c>#if(ref) … #else … #end</c>, <c>#foreach($item in ref) … #end</c> and
	/// <c>#set($name = ref)</c>; <c>##</c> starts a comment to the end of the line. A reference
	/// without a value is written as it stands, as Velocity does.
	/// </summary>
	internal sealed class TemplateMerger
	{
		private readonly string text;
		/// <summary>
		/// Only moves forward, except that #foreach rewinds it to the body start for each item and
		/// name gives back a trailing hyphen.
		/// </summary>
		private int pos;

		private TemplateMerger(string text)
		{
			this.text = text;
		}

		public static string merge(string template, org.apache.velocity.context.Context context)
		{
			TemplateMerger merger = new TemplateMerger(template);
			// The scope starts empty on each merge, so #set values do not carry over between calls
			// and are never written into the context.
			var scope = new G.Dictionary<string, object>();
			StringBuilder output = new StringBuilder();
			string stop = merger.block(context, scope, output, true);
			// A non-null stop means an #else or #end appeared at the top level, with no directive
			// open to take it.
			if (stop != null)
			{
				throw new java.lang.IllegalArgumentException("#" + stop + " without #if or #foreach");
			}
			return output.ToString();
		}

		// Writes (when emit) until the end of the text or an #else/#end of the enclosing directive,
		// whose name it returns.
		private string block(org.apache.velocity.context.Context context, G.Dictionary<string, object> scope, StringBuilder output, bool emit)
		{
			while (pos < text.Length)
			{
				char c = text[pos];
				if (c == '#' && pos + 1 < text.Length && text[pos + 1] == '#')
				{
					// The comment runs through its newline, or to the end of the text when there
					// is none, so the line end goes too.
					int end = text.IndexOf('\n', pos);
					pos = end < 0 ? text.Length : end + 1;
				}
				else if (c == '#' && directiveAhead("else"))
				{
					pos += 5;
					return "else";
				}
				else if (c == '#' && directiveAhead("end"))
				{
					pos += 4;
					return "end";
				}
				else if (c == '#' && directiveAhead("if"))
				{
					pos += 3;
					bool condition = truth(expressionUntilParen(context, scope));
					skipLineEnd();
					// The true branch writes only if the enclosing block writes and the condition
					// holds; for example, a false outer #if keeps an inner true branch silent.
					string stop = block(context, scope, output, emit && condition);
					if (stop == "else")
					{
						skipLineEnd();
						stop = block(context, scope, output, emit && !condition);
					}
					// A second #else, or the end of the text, leaves stop other than "end" and
					// throws.
					if (stop != "end")
					{
						throw new java.lang.IllegalArgumentException("#if without #end");
					}
					skipLineEnd();
				}
				else if (c == '#' && directiveAhead("foreach"))
				{
					pos += 8;
					skipSpaces();
					expect('(');
					skipSpaces();
					expect('$');
					string variable = name();
					skipSpaces();
					// The keyword in is matched one character at a time, with optional spaces
					// around it.
					expect('i');
					expect('n');
					skipSpaces();
					object items = reference(context, scope);
					skipSpaces();
					expect(')');
					skipLineEnd();
					// The body start is kept so that each item can rewind pos and parse the body
					// again.
					int body = pos;
					string stop = null;
					// A silent enclosing block does not look at the items at all, so a skipped
					// loop never runs its body.
					G.List<object> list = emit ? toList(items) : new G.List<object>();
					object saved;
					// The loop variable shadows any outer value of the same name, which is put
					// back or removed afterwards, so nested loops over one name work.
					bool had = scope.TryGetValue(variable, out saved);
					foreach (object item in list)
					{
						pos = body;
						scope[variable] = item;
						// Each pass writes, because a non-empty list is only built when the
						// enclosing block writes.
						stop = block(context, scope, output, true);
					}
					if (had) scope[variable] = saved; else scope.Remove(variable);
					// With no items the body is still parsed once, silently, just to find its #end
					// and move pos past it.
					if (list.Count == 0)
					{
						pos = body;
						stop = block(context, scope, output, false);
					}
					// stop holds the closing name from the last pass; for three items, the #end
					// found by the third pass is checked.
					if (stop != "end")
					{
						throw new java.lang.IllegalArgumentException("#foreach without #end");
					}
					skipLineEnd();
				}
				else if (c == '#' && directiveAhead("set"))
				{
					pos += 4;
					skipSpaces();
					expect('(');
					skipSpaces();
					expect('$');
					string variable = name();
					skipSpaces();
					expect('=');
					skipSpaces();
					// The value is evaluated even when the block is silent, but it is stored only
					// when the block writes.
					object value = argument(context, scope);
					skipSpaces();
					expect(')');
					if (emit)
					{
						scope[variable] = value;
					}
					skipLineEnd();
				}
				else if (c == '$' && referenceAhead())
				{
					int start = pos;
					// $! makes a missing value print nothing instead of the reference text.
					bool quiet = pos + 1 < text.Length && text[pos + 1] == '!';
					object value = reference(context, scope);
					if (emit)
					{
						if (value != null)
						{
							output.Append(value is string ? (string) value : java.lang.Object.instancehelper_toString(value));
						}
						else if (!quiet)
						{
							// An unresolved reference is copied as written, braces included; e.g.
							// $user.name stays "$user.name" when user has no value.
							output.Append(text, start, pos - start);
						}
					}
				}
				else
				{
					if (emit)
					{
						output.Append(c);
					}
					pos++;
				}
			}
			return null;
		}

		private bool directiveAhead(string directive)
		{
			// #else and #end need a non-alphanumeric character or the end of the text after them,
			// so #endif is not #end; the other directives need '(' after optional spaces, so
			// "#iffy" is plain text.
			int p = pos + 1;
			if (string.CompareOrdinal(text, p, directive, 0, directive.Length) != 0)
			{
				return false;
			}
			p += directive.Length;
			if (directive == "else" || directive == "end")
			{
				return p >= text.Length || !char.IsLetterOrDigit(text[p]);
			}
			while (p < text.Length && text[p] == ' ') p++;
			return p < text.Length && text[p] == '(';
		}

		private bool referenceAhead()
		{
			int p = pos + 1;
			if (p < text.Length && text[p] == '!') p++;
			if (p < text.Length && text[p] == '{') p++;
			// A $ counts only when a letter or underscore follows, after an optional ! and {, so
			// "$5" or a lone "$" is copied as text.
			return p < text.Length && (char.IsLetter(text[p]) || text[p] == '_');
		}

		// #if( ... ): the condition is one reference, optionally negated with !
		private object expressionUntilParen(org.apache.velocity.context.Context context, G.Dictionary<string, object> scope)
		{
			while (text[pos] != '(') pos++;
			pos++;
			skipSpaces();
			bool negate = false;
			if (text[pos] == '!')
			{
				negate = true;
				pos++;
			}
			object value = argument(context, scope);
			skipSpaces();
			expect(')');
			// A negated condition becomes a Boolean; e.g. #if(!$list) holds when list is null or
			// false.
			return negate ? java.lang.Boolean.valueOf(!truth(value)) : value;
		}

		private static bool truth(object value)
		{
			// Only null and false are false, so zero, an empty string and an empty list all count
			// as true.
			if (value == null) return false;
			if (value is bool) return (bool) value;
			if (value is java.lang.Boolean) return ((java.lang.Boolean) value).booleanValue();
			return true;
		}

		// $name, ${name}, $!name, followed by .property and .method(args) parts
		private object reference(org.apache.velocity.context.Context context, G.Dictionary<string, object> scope)
		{
			expect('$');
			if (pos < text.Length && text[pos] == '!') pos++;
			bool braced = pos < text.Length && text[pos] == '{';
			if (braced) pos++;
			string first = name();
			object value;
			// Scope entries from #set or #foreach win over context values of the same name.
			if (!scope.TryGetValue(first, out value))
			{
				value = context.get(first);
			}
			// A dot joins a member only when a letter or underscore follows it, so a
			// sentence-ending period after $name stays text.
			while (pos + 1 < text.Length && text[pos] == '.' && (char.IsLetter(text[pos + 1]) || text[pos + 1] == '_'))
			{
				pos++;
				string member = name();
				if (pos < text.Length && text[pos] == '(')
				{
					pos++;
					var args = new G.List<object>();
					skipSpaces();
					while (text[pos] != ')')
					{
						args.Add(argument(context, scope));
						skipSpaces();
						if (text[pos] == ',') pos++;
						skipSpaces();
					}
					pos++;
					// After a null value the remaining members are still parsed, so pos moves past
					// them, but they give null.
					value = value == null ? null : call(value, member, args.ToArray());
				}
				else
				{
					value = value == null ? null : property(value, member);
				}
			}
			if (braced) expect('}');
			return value;
		}

		private object argument(org.apache.velocity.context.Context context, G.Dictionary<string, object> scope)
		{
			char c = text[pos];
			if (c == '"' || c == '\'')
			{
				// A quoted string runs to the next quote of the same kind, with no escapes.
				int end = text.IndexOf(c, pos + 1);
				string s = text.Substring(pos + 1, end - pos - 1);
				pos = end + 1;
				return s;
			}
			if (char.IsDigit(c) || c == '-')
			{
				int start = pos++;
				while (pos < text.Length && char.IsDigit(text[pos])) pos++;
				// An optional leading minus and then digits; e.g. "-12" gives -12.
				return int.Parse(text.Substring(start, pos - start), System.Globalization.CultureInfo.InvariantCulture);
			}
			if (string.CompareOrdinal(text, pos, "true", 0, 4) == 0) { pos += 4; return java.lang.Boolean.TRUE; }
			if (string.CompareOrdinal(text, pos, "false", 0, 5) == 0) { pos += 5; return java.lang.Boolean.FALSE; }
			return reference(context, scope);
		}

		/// <summary>
		/// A map entry with the key wins; otherwise getX and then isX are tried without parameters,
		/// e.g. "name" tries getName and then isName; if none matches, the result is null.
		/// </summary>
		private static object property(object target, string member)
		{
			if (target is java.util.Map)
			{
				java.util.Map map = (java.util.Map) target;
				if (map.containsKey(member))
				{
					return map.get(member);
				}
			}
			string suffix = char.ToUpperInvariant(member[0]) + member.Substring(1);
			foreach (string getter in new[] { "get" + suffix, "is" + suffix })
			{
				var method = target.GetType().GetMethod(getter, System.Type.EmptyTypes);
				if (method != null)
				{
					return method.Invoke(target, null);
				}
			}
			return null;
		}

		private static object call(object target, string member, object[] args)
		{
			// Takes the first public method with this name and argument count whose parameters
			// accept the arguments: null and instances pass, and a string parameter takes any
			// value through toString.
			foreach (var method in target.GetType().GetMethods())
			{
				if (method.Name != member || method.GetParameters().Length != args.Length)
				{
					continue;
				}
				var parameters = method.GetParameters();
				object[] converted = new object[args.Length];
				bool fits = true;
				for (int i = 0; i < args.Length && fits; i++)
				{
					System.Type type = parameters[i].ParameterType;
					if (args[i] == null || type.IsInstanceOfType(args[i]))
					{
						converted[i] = args[i];
					}
					else if (type == typeof(string))
					{
						converted[i] = java.lang.Object.instancehelper_toString(args[i]);
					}
					else if (type == typeof(int) && args[i] is int)
					{
						converted[i] = args[i];
					}
					else
					{
						fits = false;
					}
				}
				if (fits)
				{
					try
					{
						return method.Invoke(target, converted);
					}
					catch (System.Reflection.TargetInvocationException e)
					{
						// Rethrows the method's own exception instead of the reflection wrapper.
						throw e.InnerException;
					}
				}
			}
			// No fitting method gives null, which then prints the reference text.
			return null;
		}

		private static G.List<object> toList(object items)
		{
			// Java collections and arrays are copied item by item; anything else, null included,
			// gives an empty list.
			var list = new G.List<object>();
			if (items is java.util.Collection)
			{
				for (java.util.Iterator it = ((java.util.Collection) items).iterator(); it.hasNext(); )
				{
					list.Add(it.next());
				}
			}
			else if (items is System.Array)
			{
				foreach (object item in (System.Array) items)
				{
					list.Add(item);
				}
			}
			return list;
		}

		private string name()
		{
			int start = pos;
			while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '-'))
			{
				pos++;
			}
			// A trailing hyphen is given back, so "$count-" reads count and leaves the "-" as
			// text, while "$a-b" reads a-b.
			if (pos > start && text[pos - 1] == '-')
			{
				pos--;
			}
			return text.Substring(start, pos - start);
		}

		private void skipSpaces()
		{
			while (pos < text.Length && (text[pos] == ' ' || text[pos] == '\t')) pos++;
		}

		// A directive alone on its line takes its line end with it.
		private void skipLineEnd()
		{
			int p = pos;
			while (p < text.Length && (text[p] == ' ' || text[p] == '\t' || text[p] == '\r')) p++;
			// Trailing spaces, tabs and carriage returns are consumed only when a newline follows;
			// otherwise pos stays put and the rest of the line is kept.
			if (p < text.Length && text[p] == '\n')
			{
				pos = p + 1;
			}
		}

		private void expect(char c)
		{
			if (pos >= text.Length || text[pos] != c)
			{
				throw new java.lang.IllegalArgumentException("'" + c + "' expected at " + pos + " of the template");
			}
			pos++;
		}
	}
}
