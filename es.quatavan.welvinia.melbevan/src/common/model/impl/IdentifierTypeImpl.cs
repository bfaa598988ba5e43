/*
 * Provides one shared type whose values are identifier strings, checked character by character
 * against Java identifier rules. valueOf returns the string unchanged when it is non-null and
 * non-empty, starts with an identifier-start character and continues with identifier-part
 * characters. Otherwise it throws a TypeFormatException whose message comes from the localized
 * properties. isValidValue reuses valueOf and turns any failure into false.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
    public class IdentifierTypeImpl : es.quatavan.welvinia.renvilor.i18n.DefaultLocalable, es.quatavan.welvinia.melbevan.common.model.IdentifierType
    {
        static IdentifierTypeImpl instance;

        /// <summary> Returns the unique instance for this type.</summary>
        public static IdentifierTypeImpl getInstance()
        {
            // The instance is created on the first call and the same object is returned
            // afterwards.
            if (instance == null)
            {
                instance = new IdentifierTypeImpl();
            }
            return instance;
        }

        public virtual System.Object valueOf(System.String @string)
        {
            if (@string == null)
            {
                String message = properties.getValue("NULL_STRING");
                throw new es.quatavan.welvinia.melbevan.common.model.TypeFormatException(message);
            }
            int length = @string.Length;
            if (length == 0)
            {
                String message = properties.getValue("EMPTY_STRING");
                throw new es.quatavan.welvinia.melbevan.common.model.TypeFormatException(message);
            }
            // Example: "x1" passes this check, while "1x" fails here because a digit cannot start
            // an identifier.
            if (!java.lang.Character.isJavaIdentifierStart(@string[0]))
            {
                String message = properties.getValue("INVALID_START_CHARACTER", new System.Object[] { new java.lang.Character(@string[0]), @string });
                throw new es.quatavan.welvinia.melbevan.common.model.TypeFormatException(message);
            }
            // Index 0 was already checked, so the scan starts at 1, and the message reports the
            // index of the first offending character.
            for (int i = 1; i < length; i++)
            {
                int c = @string[i];
                if (!java.lang.Character.isJavaIdentifierPart((char)c))
                {
                    String message = properties.getValue("INVALID_CHARACTER", new System.Object[] { new java.lang.Integer(i), new java.lang.Character((char)c), @string });
                    throw new es.quatavan.welvinia.melbevan.common.model.TypeFormatException(message);
                }
            }
            return @string;
        }

		/// <summary> Identifier types cannot be directly instantiated by
		/// user code. Use the <code>getInstance()</code> method instead.
		/// </summary>
		protected internal IdentifierTypeImpl()
		{
		}
		
		public virtual bool isValidValue(System.Object value)
		{
			try
			{
				// A null value, a non-string value that fails the cast and a string that valueOf
				// rejects all throw and end in the catch, giving false; an accepted string comes
				// back as the same object, so Equals holds.
				return value.Equals(valueOf((System.String) value));
			}
			catch (System.Exception e)
			{
			}
			return false;
		}
    }
	
}
