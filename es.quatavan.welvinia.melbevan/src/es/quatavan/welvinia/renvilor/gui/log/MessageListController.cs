using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.runtime;
using java.awt;
using java.awt.@event;
using java.io;
using java.lang;
using java.util;
using javax.swing;
using Runtime = System.Runtime;

namespace es.quatavan.welvinia.renvilor.gui.log
{
	/// <summary>
	/// Runnable queued by addMessage so the list model is changed only on the Swing event thread.
	/// </summary>
	[InnerClass(null, default(Modifiers))]
	[Implements(new string[]
	{
		"java.lang.Runnable"
	})]
	[SourceFile("MessageListController.java")]
	[EnclosingMethod("es.quatavan.welvinia.renvilor.gui.log.MessageListController", "addMessage", "(Les.quatavan.welvinia.renvilor.gui.log.Message;)V")]
	[Modifiers(Modifiers.Synchronized)]
	sealed class MessageAdder : Object, Runnable
	{
		// The model is captured at construction, so a later setView on the controller does not
		// redirect a message already queued.
		internal DefaultListModel listModel;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal Message message;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal MessageListController controller;

		[LineNumberTable(new byte[]
		{
			111,
			150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MessageAdder(MessageListController controller, Message message)
		{
			this.controller = controller;
			this.message = message;
			// Reads the view's model on the calling thread; the controller's view must be set
			// before addMessage is called.
			listModel = this.controller.view.getMessageListModel();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			117,
			113
		})]
		public void run()
		{
			// Runs on the event dispatch thread; the message goes to the end of the model captured
			// at construction.
			listModel.addElement(message);
		}
	}

	/// <summary>
	/// Controller of the messages list.
	/// This controller create and maintain a list of messages.
	/// </summary>
	public class MessageListController : Object
	{

		/// <summary>
		/// The view of this controller.
		/// </summary>
		protected internal MessageListView view;

		/// <summary>
		/// Initialize the controller without locale for their view.
		/// </summary>
		/// <seealso cref="MessageListController()"/>
		[LineNumberTable(new byte[]
		{
			26,
			136,
			150
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MessageListController()
		{
			// The view is always built with the default locale; setView can replace it afterwards.
			view = new MessageListView(this, Locale.getDefault());
		}
		/// <summary>
		/// Returns the view of this controller.
		/// </summary>
		/// <returns> the view.
		/// </returns>
		public virtual MessageListView getView()
		{
			return view;
		}

		/// <summary>
		/// Crete an new Message with the given text and type, and add it in the
		/// last position of the list.
		/// </summary>
		/// <param name="String">messageText the text of the message.
		/// </param>
		/// <param name="MessageType">                   messageType the type of the message.
		/// 
		/// @since 1.6.0
		/// </param>
		[LineNumberTable(new byte[]
		{
			98,
			104,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addMessage(string messageText, int messageType)
		{
			// Builds the message and takes the same queued path as addMessage(Message), so both
			// overloads keep arrival order.
			Message message = new Message(messageText, messageType);
			addMessage(message);
		}
		/// <summary>
		/// Add the new message in the last position of the list.
		/// </summary>
		/// <param name="Message">message the message to show.
		/// 
		/// @since 1.6.0
		/// </param>
		[LineNumberTable(new byte[]
		{
			111,
			236,
			74
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addMessage(Message message)
		{
			// invokeLater keeps the call safe from any thread and returns before the message is
			// shown; messages queued from one thread appear in call order.
			SwingUtilities.invokeLater(new MessageAdder(this, message));
		}

		/// <summary>
		/// Change the view of this controller with the given view.
		/// </summary>
		/// <param name="MessageListView">view                   the new view.
		/// 
		/// @since 1.6.0
		/// </param>
		public virtual void setView(MessageListView view)
		{
			this.view = view;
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
			71,
			162,
			255,
			1,
			72,
			226,
			60,
			129,
			208
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual DoubleResourceBundle getLocaleProperties()
		{
			// Falls back to the bundle without a locale when the default locale has no resources,
			// so a missing translation never reaches the caller.
			try
			{
				return new DoubleResourceBundle(ClassLiteral<MessageListController>.Value, Locale.getDefault());
			}
			catch (MissingResourceException ex)
			{
			}
			return new DoubleResourceBundle(ClassLiteral<MessageListController>.Value);
		}

		/// <summary>
		/// Clear the entire message list.
		/// 
		/// @since 1.6.0
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160,
			64,
			144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void clearMessageList()
		{
			// Clears immediately on the calling thread, unlike addMessage, so call it from the
			// event thread or a queued add may land after it.
			view.getMessageListModel().clear();
		}
	}
}
