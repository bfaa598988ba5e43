/*
 * An action listener that brings up a help browser window maximized and loads a configured index
 * page each time it fires. The frame is created and packed in the constructor, rebuilt in showHelp
 * if it was set to null, and cleared before each page is shown. changeLocale is passed on to the
 * frame only when one exists.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.awt;
using java.awt.@event;
using java.util;

namespace es.quatavan.welvinia.renvilor.gui
{
	[Implements(new string[]
	{
		"java.awt.event.ActionListener"
	})]
	public class ShowHelpWindowListener : java.lang.Object, ActionListener, EventListener
	{
		protected internal BrowserFrame browserFrame;

		protected internal string indexPage;

		[LineNumberTable(new byte[]
		{
			29,
			136,
			107,
			107,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShowHelpWindowListener()
		{
			this.browserFrame = new BrowserFrame();
			this.browserFrame.pack();
			// indexPage starts as null, so until setIndexPage is called, showHelp passes null to
			// showPage.
			this.indexPage = null;
		}

		public virtual void setIndexPage(string page)
		{
			this.indexPage = page;
		}

		[LineNumberTable(new byte[]
		{
			46,
			136,
			108,
			206,
			107,
			107,
			108,
			172,
			107,
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void showHelp()
		{
			// A frame removed through setBrowserFrame(null) is rebuilt here, so the help window
			// can still be opened.
			if (this.browserFrame != null)
			{
				this.browserFrame.setExtendedState(Frame.MAXIMIZED_BOTH);
				this.browserFrame.setVisible(true);
			}
			else
			{
				this.browserFrame = new BrowserFrame();
				this.browserFrame.pack();
				this.browserFrame.setExtendedState(Frame.MAXIMIZED_BOTH);
				this.browserFrame.setVisible(true);
			}
			// On every call the frame is cleared and then given the index page, after it has been
			// made visible.
			this.browserFrame.clear();
			this.browserFrame.showPage(this.indexPage);
		}

		[LineNumberTable(new byte[]
		{
			73,
			102
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void actionPerformed(ActionEvent actionEvent)
		{
			this.showHelp();
		}

		[LineNumberTable(new byte[]
		{
			88,
			104,
			172
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.util.MissingResourceException"
		})]
		public virtual void changeLocale(Locale locale)
		{
			// With no frame, the locale change is dropped and nothing is kept for a frame created
			// later.
			if (this.browserFrame != null)
			{
				this.browserFrame.changeLocale(locale);
			}
		}

		public virtual BrowserFrame getBrowserFrame()
		{
			return this.browserFrame;
		}

		public virtual void setBrowserFrame(BrowserFrame browserFrame)
		{
			this.browserFrame = browserFrame;
		}

		public virtual string getIndexPage()
		{
			return this.indexPage;
		}
	}
}
