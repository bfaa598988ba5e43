using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using IKVM.Runtime;
using java.awt.@event;
using java.io;
using java.lang;
using java.net;
using java.util;
using javax.swing;
using org.apache.log4j;
using Runtime = System.Runtime;
using Exception = System.Exception;

namespace es.quatavan.welvinia.renvilor.i18n
{
	/// <summary>
	/// An extension of
	/// <code>javax.swing.AbstractAction</code> that localizes its name,
	/// short description and small icon from a resource bundle.
	/// 
	/// @since 1.6.0
	/// </summary>
	[System.Serializable]
	public abstract class AbstractLocalizableAction : AbstractAction
	{
		/// <summary>
		/// Fixed serial version kept constant for serialization compatibility.
		/// </summary>
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Constructor for an abstract localizable action without invoke the
		/// localize method for the given locale.
		/// </summary>
		/// <seealso cref="AbstractAction()"/>
		[LineNumberTable(new byte[]
		{
			28,
			134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractLocalizableAction()
		{
		}

		/// <summary>
		/// Localize this action whit the given resource bundle.
		/// </summary>
		/// <param name="DoubleResourceBundle">l10n the resource bundle whit the messages of the localization.
		/// 
		/// @since 1.5.7
		/// </param>
		/// <seealso cref="BasicLocalizationSupport.getLocalization()"/>
		[LineNumberTable(new byte[]
		{
			49,
			118,
			150,
			108,
			198,
			255,
			4,
			75,
			226,
			55,
			129,
			108,
			141,
			140,
			140,
			194,
			172
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void localize(DoubleResourceBundle l10n)
		{
			// Name and ShortDescription are replaced on every call, so switching bundles
			// relocalizes the action.
			putValue("Name", l10n.getValue("Name"));
			putValue("ShortDescription", l10n.getValue("ShortDescription"));
			// A missing SmallIcon resource clears any icon left from an earlier localization.
			URL resource = l10n.getResource("SmallIcon");
			if (resource != null)
			{
				try
				{
					putValue("SmallIcon", new global::javax.swing.ImageIcon(resource));
				}
				catch (Exception t)
				{
					// Any failure building the icon is logged as a warning only; the action stays
					// usable without an icon.
					Exception ex = ByteCodeHelper.MapException<Exception>(t, ByteCodeHelper.MapFlags.None);
					Logger logger = Logger.getLogger(Object.instancehelper_getClass(this));
					if (logger.isEnabledFor(global::org.apache.log4j.Level.WARN))
					{
						logger.warn("Can not load the icon of the action.", ex);
					}
					// Clears the icon so a failed load does not leave the icon of the previous
					// language.
					putValue("SmallIcon", null);
				}
			}
			else
			{
				putValue("SmallIcon", null);
			}
		}

		[HideFromJava]
		protected AbstractLocalizableAction(SerializationInfo _param1, StreamingContext _param2)
			: base(_param1, _param2)
		{
		}
	}
}
