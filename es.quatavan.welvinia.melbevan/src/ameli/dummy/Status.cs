/*
 * Base state shared by the status classes: a playing flag and a name, both plain fields read and
 * written through getters and setters.
 */
using System;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.dummy {

	public class Status : global::java.lang.Object {

	    protected internal bool playing;
	    protected internal string name;

	    //*****************************************************
	    //***CONSTRUCTORS
	    //*****************************************************

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			27, 136, 103, 135
		})]
		public Status()
		{
			// A new status starts out not playing and unnamed, and PlatformStatus.reset sets these
			// same values again.
			this.playing = false;
			this.name = null;
		}
		
		
		
		//*****************************************************
		//***METHODS
		//*****************************************************
		
		virtual public bool isPlaying()
		{
			return playing;
		}
		
		virtual public void setPlaying(bool playing)
		{
			this.playing = playing;
		}

		virtual public string getName()
		{
			return this.name;
		}

		virtual public void setName(string name)
		{
			this.name = name;
		}
	} // class Status
}
