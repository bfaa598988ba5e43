/*
 * Provides one lazily created, shared helper object for shaping Java names: it capitalises or
 * lowercases the first letter, turns camel-case text into an upper-case constant identifier and
 * hands out new empty lists. The constructor is private, so callers reach the helper only through
 * getJavaGeneratorUtilInstance. Every text method returns an empty string rather than null when
 * its input is null.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ArrayList = java.util.ArrayList;
using List = java.util.List;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{

	public class JavaGeneratorUtil : java.lang.Object
	{
		
		
		private static JavaGeneratorUtil instance = null;

		[LineNumberTable(new byte[]
		{
			159, 118, 108, 135, 170
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Synchronized)]
		public static JavaGeneratorUtil getJavaGeneratorUtilInstance()
		{
			// Locking on the class makes the null check and the creation one step, so concurrent
			// first calls still share a single instance.
			lock (ikvm.@internal.ClassLiteral<JavaGeneratorUtil>.Value)
			{
				if (instance == null)
				{
					instance = new JavaGeneratorUtil();
				}
				return instance;
			}
		}
		
		[LineNumberTable(new byte[]
		{
			65, 140, 223, 11
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string upperFirst(string name)
		{
			// Null or empty input gives "" rather than null.
			if (name != null && java.lang.String.instancehelper_length(name) > 0)
			{
				return new java.lang.StringBuilder().append(java.lang.Character.toUpperCase(java.lang.String.instancehelper_charAt(name, 0))).append(java.lang.String.instancehelper_substring(name, 1)).toString();
			}
			return "";
		}

		[LineNumberTable(31), MethodImpl(MethodImplOptions.NoInlining)]
		private JavaGeneratorUtil()
		{
			
		}
		
		[LineNumberTable(new byte[]
		{
			87, 131, 230, 69, 102, 98, 98, 103, 
			139, 106, 137, 105, 98, 135, 137, 134, 
			98, 140, 110, 196, 131, 98, 134, 172, 
			233, 35, 235, 98
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string constantId(string name)
		{
			// Null gives "", so callers never receive null.
			if (name == null)
			{
				return "";
			}
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			bool afterDigit = false;
			bool inWord = false;
			int length = java.lang.String.instancehelper_length(name);
			for (int i = 0; i < length; i++)
			{
				char current = java.lang.String.instancehelper_charAt(name, i);
				// A digit goes through unchanged and marks the word as started, and that it has
				// just seen a digit.
				if (java.lang.Character.isDigit(current))
				{
					buffer.append(current);
					afterDigit = true;
					inWord = true;
				}
				else if (java.lang.Character.isLowerCase(current))
				{
					// An underscore is placed only between a digit and a following lowercase
					// letter; for "myValue2x" the result is "MY_VALUE2_X".
					if (inWord && afterDigit)
					{
						afterDigit = false;
						buffer.append("_");
					}
					buffer.append(java.lang.Character.toUpperCase(current));
					inWord = true;
				}
				else
				{
					// Any other character that ends a word is preceded by an underscore, unless it
					// is an underscore itself, so "a_b" becomes "A_B", not "A__B". Runs of
					// capitals add no separators: "ABc" becomes "ABC".
					if (inWord)
					{
						inWord = false;
						if (current != '_')
						{
							buffer.append("_");
						}
					}
					buffer.append(current);
				}
			}
			
			return buffer.toString();
		}
		
		[LineNumberTable(new byte[]
		{
			160, 82, 140, 223, 11
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string lowerFirst(string name)
		{
			if (name != null && java.lang.String.instancehelper_length(name) > 0)
			{
				return new java.lang.StringBuilder().append(java.lang.Character.toLowerCase(java.lang.String.instancehelper_charAt(name, 0))).append(java.lang.String.instancehelper_substring(name, 1)).toString();
			}
			return "";
		}
		
		[LineNumberTable(214), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/List<Ljava/lang/Object;>;")]
		public virtual List buildObjectList()
		{
			// Each call builds a new empty ArrayList, so callers never share a list.
			return new ArrayList();
		}
	}
}
