/*
 * Ends the session. Both the menu command and the islander window's close button lead to
 * actionPerformed, which first closes any open project through FileCloseAction. Only when no
 * project remains are the view settings copied into the user preferences and stored. After that
 * the process exits, or, when exitWhenClose is false, the window is only hidden.
 */
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.islander.action
{
    [Implements(new string[] { "java.awt.event.WindowListener" }), Serializable()]
    public class FileExitAction : AbstractIslanderAction, java.awt.@event.WindowListener
    {
        #region Delegations
        #region WindowListener Members
        public virtual void windowActivated(java.awt.@event.WindowEvent @event)
		{
		}

		public virtual void windowClosed(java.awt.@event.WindowEvent @event)
		{
		}

		public virtual void windowDeactivated(java.awt.@event.WindowEvent @event)
		{
		}

		public virtual void windowDeiconified(java.awt.@event.WindowEvent @event)
		{
		}

		public virtual void windowIconified(java.awt.@event.WindowEvent @event)
		{
		}

		public virtual void windowOpened(java.awt.@event.WindowEvent @event)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void windowClosing(java.awt.@event.WindowEvent @event)
		{
            // Closing the window is turned into an action event so that it follows the same
            // confirm-and-close path as the menu command.
            this.actionPerformed(new java.awt.@event.ActionEvent(@event.getSource(), @event.getID(), "windowClosing"));
		}
		#endregion
		#endregion
		#region Fields
		// Chooses between ending the process and hiding the window; the constructor sets it to
		// true.
		protected internal bool exitWhenClose;
		#endregion

		#region Properties


		public virtual void setExitWhenClose(bool exitWhenClose)
		{
			this.exitWhenClose = exitWhenClose;
		}
		#endregion

		#region Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileExitAction(Islander islander) : 
			base(islander)
		{
			this.setExitWhenClose(true);
            // Registers for the window's events so that its close button reaches windowClosing.
            islander.addWindowListener(this);
        }
		#endregion

		#region ActionListener Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (this.islander.getIslanderProject() != null)
			{
				FileCloseAction fileCloseAction = (FileCloseAction)this.islander.getIslanderAction(global::ikvm.@internal.ClassLiteral<FileCloseAction>.Value);
				fileCloseAction.actionPerformed(@event);
			}
			// Checked again because the user may have cancelled the close and kept the project; in
			// that case nothing is stored and the window stays open.
			if (this.islander.getIslanderProject() == null)
			{
				this.islander.upDatePreferencesWithView();
				this.islander.getUserPreferneces().store();
				if (this.exitWhenClose)
				{
					java.lang.System.exit(0);
				}
				else
				{
				    islander.setVisible(false);
				}
			}
		}
		#endregion

		#region Other Methods
		public virtual bool isExitWhenClose()
		{
			return this.exitWhenClose;
		}
		#endregion
		#region Serialization Support
		[HideFromJava]
		protected FileExitAction(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion
    }
}
