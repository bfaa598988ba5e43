/*
 * Supplies one shared value type for roles, created lazily by getInstance. valueOf hands the
 * parsing to the identifier type's shared instance. On a format error it rethrows with a localized
 * BAD_ROLE message built from the input and the original error. isValidValue uses valueOf to test
 * a candidate value.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{

	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.common.model.RoleType" })]
	public  class RoleTypeImpl : es.quatavan.welvinia.renvilor.i18n.DefaultLocalable, es.quatavan.welvinia.melbevan.common.model.RoleType
	{
		private static global::es.quatavan.welvinia.melbevan.common.model.impl.RoleTypeImpl instance;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 54, 135, 138 })]
		public static global::es.quatavan.welvinia.melbevan.common.model.impl.RoleTypeImpl getInstance()
		{
			if (RoleTypeImpl.instance == null)
			{
				RoleTypeImpl.instance = new global::es.quatavan.welvinia.melbevan.common.model.impl.RoleTypeImpl();
			}
			return RoleTypeImpl.instance;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 105, 159, 9, 129 })]
		public virtual bool isValidValue(object value)
		{
			bool result;
			try
			{
				result = (value == this.valueOf((string)value));
			}
			catch (global::System.Exception ex)
			{
				global::IKVM.Runtime.ByteCodeHelper.MapException<global::System.Exception>(ex, global::IKVM.Runtime.ByteCodeHelper.MapFlags.NullException);
				return false;
			}
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 40, 134 })]
		protected internal RoleTypeImpl()
			: base()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "es.quatavan.welvinia.melbevan.common.model.TypeFormatException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 78, 159, 2, 129 })]
		public virtual object valueOf(string @string)
		{
			try
			{
				return IdentifierTypeImpl.getInstance().valueOf(@string);
			}
			catch (TypeFormatException ex)
			{
				// The message is built from the input string and the caught exception, and the new
				// exception keeps the original as its cause.
				string message = this.properties.getValue("BAD_ROLE", new object[]
				{
					@string,
					ex
				});
				throw new TypeFormatException(message, ex);
			}
		}


	}
}
