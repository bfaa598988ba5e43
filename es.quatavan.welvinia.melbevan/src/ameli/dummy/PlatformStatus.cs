/*
 * Tracks a platform's state for a dummy agent: besides the playing flag and name from Status, it
 * holds a helper, a link to the dummy agent and a list of FederationStatus entries.
 * setFederationNames brings that list in line with a set of names, while getFederation and
 * getFederationNames read it. Every method here that walks the list locks the list object, so a
 * rebuild and a lookup never interleave. reset returns the object to its starting values, except
 * that the dummy link is kept.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.dummy {

	public class PlatformStatus : Status {
		
		protected internal PlatformHelper helper;
		
		/// <summary>
		/// A synchronized wrapper holding FederationStatus entries. It is created empty and not
		/// reassigned by this class, so it stays a stable object to lock on.
		/// </summary>
		protected internal java.util.List federations;
		
		protected internal DummyAgent dummy;
		 
		//*****************************************************
		//***EXTRAS
		//*****************************************************
		
		virtual public DummyAgent getDummy()
		{
			return this.dummy;
		}
		
		//*****************************************************
		//***CONSTRUCTORS
		//*****************************************************
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			55, 168, 103, 113, 135
		})]
		protected internal PlatformStatus()
		{
			this.helper = null;
			this.federations = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			this.dummy = null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			71, 104, 135
		})]
		protected internal PlatformStatus(DummyAgent dummy)
			: this()
		{
			setDummy(dummy);
		}
		
	    //*****************************************************
	    //***METHODS
	    //*****************************************************

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 180, 103, 103, 103, 
			135
		})]
		virtual public void reset()
		{
			this.helper = null;
			this.playing = false;
			this.name = null;
			// Passing null empties the list and calls setPlatform(null) on each entry it removes.
			setFederationNames(null);
		}
		
		virtual public void setDummy(DummyAgent dummy)
		{
			this.dummy = dummy;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 92, 98, 103, 168, 
			204, 141, 108, 136, 108, 
			159, 9, 102, 167, 130, 
			126, 137, 159, 16, 238, 
			60, 232, 72, 143
		})]
		virtual public void setFederationNames(string[] names)
		{
			// The names are copied into a new list because matched names are struck from it while
			// the loop below runs.
			java.util.List newNames;
			// Null and empty input both mean no names, so every current entry is removed and
			// detached.
			if (names == null || names.Length == 0)
				newNames = java.util.Collections.EMPTY_LIST;
			else
				newNames = new java.util.ArrayList(java.util.Arrays.asList(names));
			lock (this.federations)
			{
				java.util.Iterator it = this.federations.iterator();
				while (it.hasNext())
				{
					FederationStatus fed = (FederationStatus) it.next();
					// Example: with entries [a, b] and names [b, c], a is not found, so it is
					// removed and detached. b is found and struck from newNames, which leaves only
					// c for the adding loop.
					if (!newNames.remove(fed.getName()))
					{
						// The entry is removed through the iterator so that the walk over the list
						// stays valid.
						it.remove();
						fed.setPlatform(null);
					}
				}
				for (int n = newNames.size(), i = 0; i < n; i++)
				{
					// Each new entry gets this platform as its owner. New entries go after the
					// kept ones, and the kept ones stay in their old order.
					this.federations.add(new FederationStatus((string) newNames.get(i), this));
				}
			}
		}
		
	    //*****************************************************
	    //***GETTERS
	    //*****************************************************

		virtual public PlatformHelper getHelper()
		{
			return this.helper;
		}
		
		virtual public void setHelper(PlatformHelper helper)
		{
			this.helper = helper;
		}
		
		virtual public java.util.List getFederations()
		{
			// Returns the live list rather than a copy. Code that iterates it should lock it, as
			// the methods here do.
			return this.federations;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			119, 144, 194, 141, 108, 
			147, 146, 142, 255, 4, 
			58, 244, 75, 181
		})]
		virtual public FederationStatus getFederation(string name)
		{
		    // Returns null for a null name or an empty list. Otherwise it returns the first entry
		    // whose name matches exactly, with case counting.
		    if (name == null || this.federations.isEmpty()) return null;
		    lock (this.federations)
		    {
		        for (int n = this.federations.size(), i = 0; i < n; i++)
		        {
		            FederationStatus fed = (FederationStatus) this.federations.get(i);
		            if (name.Equals(fed.getName())) return fed;
		        }
		    }
		    return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 137, 162, 141, 108, 
			103, 134, 147, 234, 60, 
			230, 72, 143
		})]
		virtual public string[] getFederationNames()
		{
			// The array is sized and filled under one lock, so it matches the list at a single
			// moment. With no entries it is an empty array, not null.
			lock (this.federations)
			{
				int n = this.federations.size();
				string[] names = new string[n];
				for (int i = 0; i < n; i++)
				{
					FederationStatus fed = (FederationStatus) this.federations.get(i);
					names[i] = fed.getName();
				}
				return names;
			}
		}
		
	} // class PlatformStatus
}
