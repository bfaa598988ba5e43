/*
 * Keeps a platform's side of registration: register adds a federation to the platform and then to
 * a SaferList whose add returns the String key, and unregister uses that key to find the
 * federation and remove it from the platform. buildHelper hands out a DefaultPlatformHelper only
 * while the platform is running and keeps each one in a synchronized list. reset uses that list to
 * detach every helper, and stop makes each helper exit the platform; both empty the list
 * afterwards.
 */
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using SaferList = es.quatavan.welvinia.melbevan.common.SaferList;
    
    [Implements(new System.String[] { "es.quatavan.welvinia.melbevan.ameli.PlatformProfile" })]
    public class DefaultPlatformProfile : System.Object, PlatformProfile
    {
        protected internal Platform platform;
        // Holds the federations added by register under the keys it returned, so only those can be
        // unregistered by key.
        protected internal SaferList registered;
        
        [Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/DefaultPlatformHelper;>;")]
        protected internal java.util.List helpers;
        
        [LineNumberTable(new byte[] { 48, 168, 103, 107, 177 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DefaultPlatformProfile(Platform platform)
            : base()
        {
            // Profile initialization
            this.platform = platform;
            this.registered = new SaferList();
            // Wrapped so single add calls from buildHelper are synchronized; the loops in reset
            // and stop also lock the list while they walk it.
            this.helpers = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
        }
        
        [LineNumberTable(new byte[] { 78, 131, 130, 142, 194 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual System.String register(Federation federation)
        {
            if (federation == null)
            {
                return null;
            }
            else
            {
                // Add the federation to the platform
                if (!platform.add(federation))
                {
                    return null;
                }
                
                // Register the federation
                return registered.add(federation);
            }
        }
        
        [LineNumberTable(new byte[] { 110, 114, 131, 194 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool unregister(System.String key)
        {
            // An unknown key gives null and false is returned without touching the platform; a
            // known entry leaves registered before platform.remove runs, even if that call then
            // returns false.
            Federation federation = (Federation)registered.remove(key);
            if (federation == null)
            {
                return false;
            }
            else
            {
                // Remove the federation from the platform
                return platform.remove(federation);
            }
        }
        
        [LineNumberTable(new byte[] { 160, 69, 141, 194, 108, 109 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PlatformHelper buildHelper()
        {
            // Trying to create a helper?
            if (!platform.isRunning())
            {
                return null;
            }
            else
            {
                // Create a new helper
                DefaultPlatformHelper helper = new DefaultPlatformHelper(platform);
                // Kept so that reset or stop can later reach this helper.
                helpers.add(helper);
                return helper;
            }
        }
        
        [LineNumberTable(new byte[] { 160, 87, 112, 141, 108, 134, 22, 198, 139, 175 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void reset()
        {
            // Skips taking the lock when no helper was ever built or the list was already cleared.
            if (!helpers.isEmpty())
            {
                lock (helpers)
                {
                    // Each helper's reset nulls its platform and name, so a caller still holding
                    // one gets only null or false from its methods afterwards.
                    int size = helpers.size();
                    for (int i = 0; i < size; ++i)
                    {
                        ((DefaultPlatformHelper)helpers.get(i)).reset();
                    }
                    
                    // Clear the list.
                    helpers.clear();
                }
            }
        }
        
        [LineNumberTable(new byte[] { 160, 107, 141, 108, 134, 23, 198, 139, 143 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void stop()
        {
            lock (helpers)
            {
                int size = helpers.size();
                // The result of exitPlatform is ignored; a helper that never entered returns false
                // and is cleared from the list all the same.
                for (int i = 0; i < size; ++i)
                {
                    ((DefaultPlatformHelper)helpers.get(i)).exitPlatform();
                }
                
                // Clear the list.
                helpers.clear();
            }
        }
    }
}
