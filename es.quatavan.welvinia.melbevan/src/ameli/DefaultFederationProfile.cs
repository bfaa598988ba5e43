using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using SaferList = es.quatavan.welvinia.melbevan.common.SaferList;
    
    /// <summary>
    /// Federation side of the runtime. It keeps the eInstitutions it federated under keys and
    /// tracks every helper it issues.
    /// </summary>
    [Implements(new System.String[] { "es.quatavan.welvinia.melbevan.ameli.FederationProfile" })]
    public class DefaultFederationProfile : System.Object, FederationProfile
    {
        protected internal Federation federation;
        // Holds the keys returned by federate. Only eInstitutions added through this profile can
        // be unfederated with those keys.
        protected internal SaferList federated;
        
        [Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/DefaultFederationHelper;>;")]
        protected internal java.util.List helpers;
        
        /// <summary> Default constructor.</summary>
        [LineNumberTable(new byte[] { 46, 168, 103, 107, 177 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultFederationProfile(Federation federation)
            : base()
        {
            // Profile initialization
            this.federation = federation;
            this.federated = new SaferList();
            // The list is synchronized because helpers can be built concurrently. Multi-step walks
            // in reset and stop lock the list itself, as Collections.synchronizedList requires.
            this.helpers = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
        }
        
        /// <summary> Federates an eInstitution.
        /// 
        /// </summary>
        /// <param name="eInstitution">the eInstitution
        /// </param>
        /// <returns> the key of the eInstitution in the federation
        /// </returns>
        [LineNumberTable(new byte[] { 76, 131, 130, 142, 194 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String  federate(EInstitution eInstitution)
        {
            if (eInstitution == null)
            {
                return null;
            }
            else
            {
                // Add the eInstitution to the federation
                if (!federation.add(eInstitution))
                {
                    return null;
                }
                
                // Add the eInstitution to the list of federated
                return federated.add(eInstitution);
            }
        }
        
        /// <summary> Unfederates an eInstitution.
        /// 
        /// </summary>
        /// <param name="key">the key of the eInstitution in the federation
        /// </param>
        /// <returns> true or false.
        /// </returns>
        [LineNumberTable(new byte[] { 108, 114, 131, 194 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool unfederate(System.String key)
        {
            // An unknown key returns false without touching the federation.
            EInstitution eInstitution = (EInstitution)federated.remove(key);
            if (eInstitution == null)
            {
                return false;
            }
            else
            {
                // Remove the eInstitution from the federation
                return federation.remove(eInstitution);
            }
        }
        
        /// <summary> Builds a helper.
        /// 
        /// </summary>
        /// <returns> the helper of the profile.
        /// </returns>
        [LineNumberTable(new byte[] { 160, 67, 141, 194, 140, 109 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual FederationHelper buildHelper()
        {
            // Trying to create a helper?
            if (!federation.isRunning())
            {
                // Helpers are issued only while the federation is running. Each one is kept so
                // that reset and stop can reach it.
                return null;
            }
            else
            {
                // Create a new helper
                DefaultFederationHelper helper = new DefaultFederationHelper(federation);
                helpers.add(helper);
                return helper;
            }
        }
        
        /// <summary> Destroys the helpers.</summary>
        [LineNumberTable(new byte[] { 160, 86, 112, 141, 108, 134, 22, 198, 139, 175 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void reset()
        {
            // Unlocked early exit when no helpers have been issued.
            if (!helpers.isEmpty())
            {
                // Clears each helper's state without exiting the federation or platform, then
                // forgets all helpers.
                lock (helpers)
                {
                    int size = helpers.size();
                    for (int i = 0; i < size; ++i)
                    {
                        ((DefaultFederationHelper)helpers.get(i)).reset();
                    }
                    
                    // Clear the list.
                    helpers.clear();
                }
            }
        }
        
        /// <summary> Stops the helpers.</summary>
        [LineNumberTable(new byte[] { 160, 106, 141, 108, 134, 23, 198, 139, 143 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void stop()
        {
            // Each helper leaves its federation and platform. Individual results are ignored, and
            // the list is cleared regardless.
            lock (helpers)
            {
                int size = helpers.size();
                for (int i = 0; i < size; ++i)
                {
                    ((DefaultFederationHelper)helpers.get(i)).exitFederation();
                }
                
                // Clear the list.
                helpers.clear();
            }
        }
    }
}
