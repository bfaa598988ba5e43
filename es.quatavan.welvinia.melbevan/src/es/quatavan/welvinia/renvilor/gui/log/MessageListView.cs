using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;
using java.awt;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.@event;
using Runtime = System.Runtime;

namespace es.quatavan.welvinia.renvilor.gui.log
{
	/// <summary>
	/// The view of the MessageListController to show a list of messages.
	/// </summary>
	[Serializable]
	public class MessageListView : JPanel
	{
		/// <summary>
		/// Fixed serial version, kept constant across builds for serialization compatibility.
		/// </summary>
		private const long serialVersionUID = 1L;

		/// <summary>
		/// The controller of this view.
		/// </summary>
		protected internal MessageListController controller;

		/// <summary>
		/// List of the message.
		/// </summary>
		protected internal JList messageList;

		/// <summary>
		/// Return the message list of this view.
		/// Used by the controller to update the list of messages.
		/// </summary>
		/// <returns> the message list.
		/// 
		/// @since 1.6.0
		/// </returns>
		public virtual JList getMessageList()
		{
			return messageList;
		}

		/// <summary>
		/// Create the view whit the given controller and locale.
		/// </summary>
		/// <param name="Locale">locale the initial locale of this view.
		/// </param>
		/// <param name="MessageListController">controller the controller of this view.
		/// 
		/// @since 1.6.0
		/// </param>
		[LineNumberTable(new byte[]
		{
			61,
			109,
			103,
			103,
			102,
			134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MessageListView(MessageListController controller, Locale locale)
			: base(new java.awt.BorderLayout())
		{
			// Sets the locale through the base class, because the override here would call
			// upDateProperties before messageList exists.
			base.setLocale(locale);
			this.controller = controller;
			// Components must exist before upDateProperties, which sets the tooltip on
			// messageList.
			buildViewComponents();
			upDateProperties();
		}

		/// <summary>
		/// Returns the list model of the message list.
		/// </summary>
		/// <returns> the list model.
		/// 
		/// @since 1.6.0
		/// </returns>
		[LineNumberTable(141)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DefaultListModel getMessageListModel()
		{
			// The cast holds only while the model installed by buildViewComponents is a
			// DefaultListModel; replacing it would make this throw.
			return (DefaultListModel)(object)messageList.getModel();
		}

		/// <summary>
		/// Build the components of this view.
		/// 
		/// @since 1.6.0
		/// </summary>
		/// <seealso cref="MessageListView(MessageListController, Locale)"/>
		/// <seealso cref="setLocale(Locale)"/>
		/// <seealso cref="upDateProperties()"/>
		/// <seealso cref="getLocaleProperties()"/>
		[LineNumberTable(new byte[]
		{
			160,
			76,
			117,
			112,
			113,
			136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildViewComponents()
		{
			// The model starts empty; the controller appends to it through getMessageListModel.
			messageList = new JList(new DefaultListModel());
			messageList.setCellRenderer(new MessageListCellRenderer());
			JScrollPane scrollPane = new JScrollPane(messageList);
			// With the BorderLayout from the constructor, add without a constraint places the
			// scroll pane in the center.
			this.add(scrollPane);
		}

		/// <summary>
		/// Update the label names with the language specified in this view.
		/// 
		/// @since 1.6.0
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160,
			88,
			135,
			182
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void upDateProperties()
		{
			// The bundle is rebuilt on each call, so the tooltip follows the current locale.
			DoubleResourceBundle localeProperties = getLocaleProperties();
			messageList.setToolTipText(
				localeProperties.getValue("MESSAGE_LIST_TOOL_TIP_TEXT"));
		}

		/// <summary>
		/// Returns the locale properties.
		/// </summary>
		/// <returns> the locale properties.
		/// 
		/// @since 1.6.0
		/// </returns>
		[LineNumberTable(new byte[]
		{
			125,
			159,
			5,
			129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DoubleResourceBundle getLocaleProperties()
		{
			// Falls back to the bundle without a locale when none exists for this view's locale.
			try
			{
				return new DoubleResourceBundle(ClassLiteral<MessageListView>.Value, this.getLocale());
			}
			catch (MissingResourceException ex)
			{
			}
			return new DoubleResourceBundle(ClassLiteral<MessageListView>.Value);
		}

		/// <summary>
		/// Create the view with the given controller and with the default locale.
		/// </summary>
		/// <param name="MessageListController">controller the controller of this view.
		/// 
		/// @since 1.6.0
		/// </param>
		[LineNumberTable(new byte[]
		{
			47,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MessageListView(MessageListController controller)
			: this(controller, Locale.getDefault())
		{
		}

		/// <summary>
		/// Change the locale of this view.
		/// </summary>
		/// <param name="Locale">locale the new locale.
		/// </param>
		/// <param name="MissingResourceException">                   if not exists the messages for the new locale.
		/// 
		/// @since 1.6.0
		/// </param>
		[LineNumberTable(new byte[]
		{
			104,
			142,
			103,
			166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setLocale(Locale locale)
		{
			// Skips the tooltip update when the locale is unchanged; a null argument throws here
			// because equals is called on the current locale.
			if (!this.getLocale().equals(locale))
			{
				base.setLocale(locale);
				upDateProperties();
			}
		}

		[HideFromJava]
		protected MessageListView(SerializationInfo _param1, StreamingContext _param2)
			: base(_param1, _param2)
		{
		}
	}
}
