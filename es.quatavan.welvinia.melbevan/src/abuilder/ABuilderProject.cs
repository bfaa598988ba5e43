/*
 * Keeps a project's platforms, agent types and experiments in three synchronized lists, with
 * methods to add to them, look items up by name and compare projects by value. Add methods reject
 * null. Lookups lock a list and return the first item whose name matches. Equality first checks
 * the name and description in the base class, then compares each list without regard to element
 * order. The hash sorts copies of the lists, so it does not depend on element order either.
 */
using System;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.abuilder
{

    public class ABuilderProject : DefaultNamedAndDescribable
    {


        /// <summary>
        /// Platforms in the project.
        /// </summary>
        protected internal List platforms;

        /// <summary>
        /// Agent types in the project.
        /// </summary>
        protected internal List agentTypes;

        /// <summary>
        /// Experiments in the project.
        /// </summary>
        protected internal List experiments;

        public ABuilderProject(string name, string description)
            : base(name, description)
        {
            
            // Synchronized wrappers make single add, get and size calls thread-safe, but a loop
            // over several calls must lock the wrapper itself, as the lookups do.
            platforms = Collections.synchronizedList(new ArrayList(0));
            agentTypes = Collections.synchronizedList(new ArrayList(0));
            experiments = Collections.synchronizedList(new ArrayList(0));
        }

        /// <summary>
        /// Ignores order: true when both lists are null, or when the sizes match and removing every
        /// element of the other list from a copy of this one leaves nothing. Example: [a,b] against
        /// [b,a] leaves [] and gives true; [a,b] against [a,c] leaves [b] and gives false.
        /// </summary>
        public virtual bool equalsAgentTypes(ABuilderProject project)
        {
            if (project == null)
            {
                return false;
            }

            if (agentTypes == null)
            {
                return (project.getAgentTypes() == null);
            }
            else
            {
                List list =project.getAgentTypes() ;
                bool equal;
                if (list != null && agentTypes.size() == list.size())
                {
                    // Works on a copy so removeAll cannot change this project's own list; elements
                    // are matched through their equals.
                    ArrayList arrayList = new ArrayList(agentTypes);
                    arrayList.removeAll(list);
                    equal = arrayList.isEmpty();
                }
                else
                {
                    equal = false;
                }
                return equal;
            }
        }

        /// <summary>
        /// Same size check and copy-and-removeAll test as equalsAgentTypes, applied to the
        /// experiment lists.
        /// </summary>
        public virtual bool equalsExperiments(ABuilderProject project)
        {
            if (project == null)
            {
                return false;
            }
            if (experiments == null)
            {
                return (project.getExperiments() == null);
            }
            else
            {
                List list = project.getExperiments();
                bool equal;
                if (list != null && experiments.size() == list.size())
                {
                    ArrayList arrayList = new ArrayList(experiments);
                    arrayList.removeAll(list);
                    equal = arrayList.isEmpty();
                }
                else
                {
                    equal = false;
                }
                return equal;
            }
        }

        /// <summary>
        /// Same size check and copy-and-removeAll test as equalsAgentTypes, applied to the platform
        /// lists.
        /// </summary>
        public virtual bool equalsPlatforms(ABuilderProject project)
        {
            if (project == null)
            {
                return false;
            }
            if (platforms == null)
            {
                return (project.getPlatforms() == null);
            }
            else
            {
                List list = project.getPlatforms();
                bool equal;
                if (list != null && platforms.size() == list.size())
                {
                    ArrayList arrayList = new ArrayList(platforms);
                    arrayList.removeAll(list);
                    equal = arrayList.isEmpty();
                }
                else
                {
                    equal = false;
                }
                return equal;
            }
        }

        /// <summary>
        /// Returns the live synchronized list, not a copy, so changes made through it alter this
        /// project's equality and hash.
        /// </summary>
        public virtual List getPlatforms()
        {
            return platforms;
        }

        public virtual List getExperiments()
        {
            return experiments;
        }

        public virtual List getAgentTypes()
        {
            return agentTypes;
        }

        /// <summary>
        /// Chains through the two-argument constructor, so the three lists are always created even
        /// with no name.
        /// </summary>
        public ABuilderProject()
            : this(null, null)
        {
        }

        public ABuilderProject(string name)
            : this(name, null)
        {
        }

        /// <summary>
        /// A null platform returns false before the list is touched. Otherwise the result is the
        /// list's add result, and duplicate or same-named platforms are accepted.
        /// </summary>
        public virtual bool addPlatform(PlatformProperties platform)
        {
            return (platform!=null && platforms.add(platform));
        }

        public virtual PlatformProperties getPlatform(string name)
        {
            // Locking the synchronized wrapper keeps other threads from adding between the size
            // read and the get calls.
            lock (platforms)
            {
                int size = platforms.size();
                for (int i = 0; i < size; i++)
                {
                    PlatformProperties platformProperties = (PlatformProperties)platforms.get(i);
                    string platformName = platformProperties.getName();
                    // The reference test lets a null name match an item whose name is null;
                    // otherwise string equality decides. When names repeat, the earliest added
                    // item wins.
                    if (name == platformName || (name != null && name.Equals(platformName)))
                    {
                        return platformProperties;
                    }
                }
            }
            return null;
        }

        public virtual bool addAgentType(ABuilderAgentType agentType)
        {
            return (agentType !=null && agentTypes.add(agentType));
        }

        public virtual ABuilderAgentType getAgentType(string name)
        {
            lock (agentTypes)
            {
                int size = agentTypes.size();
                for (int i = 0; i < size; i++)
                {
                    ABuilderAgentType aBuilderAgentType = (ABuilderAgentType)agentTypes.get(i);
                    string agentTypeName = aBuilderAgentType.getName();
                    if (name == agentTypeName || (name != null && name.Equals(agentTypeName)))
                    {
                        return aBuilderAgentType;
                    }
                }
            }
            return null;
        }

        public virtual bool addExperiment(ABuilderExperiment experiment)
        {
            return (experiment !=null && experiments.add(experiment));
        }

        public virtual ABuilderExperiment getExperiment(string name)
        {
            lock (experiments)
            {
                int size = experiments.size();
                for (int i = 0; i < size; i++)
                {
                    ABuilderExperiment aBuilderExperiment = (ABuilderExperiment)experiments.get(i);
                    string experimentName = aBuilderExperiment.getName();
                    if (name == experimentName || (name != null && name.Equals(experimentName)))
                    {
                        return aBuilderExperiment;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Another project equals this one only when the base class's equals holds and all three
        /// lists match under the order-insensitive checks.
        /// </summary>
        public override bool equals(object @object)
        {
            if (this == @object)
            {
                return true;
            }
            if (@object is ABuilderProject && base.equals(@object))
            {
                ABuilderProject aBuilderProject = (ABuilderProject)@object;
                return this.equalsAgentTypes(aBuilderProject) && this.equalsExperiments(aBuilderProject) && this.equalsPlatforms(aBuilderProject);
            }
            return false;
        }

        /// <summary>
        /// Multiplies by 31 before adding each list's hash, in the fixed order agent types,
        /// experiments, platforms; a null list adds nothing, but the multiply still happens.
        /// Sorting makes the result match the order-insensitive equals, but the elements must be
        /// mutually comparable or Collections.sort throws. Example: a base hash of 1 with all lists
        /// empty gives ((31+1)*31+1)*31+1 = 30784, since an empty list hashes to 1.
        /// </summary>
        public override int hashCode()
        {
            int hash = base.hashCode();
            hash *= 31;
            ArrayList arrayList;
            if (agentTypes != null)
            {
                arrayList = new ArrayList(agentTypes);
                Collections.sort(arrayList);
                hash += java.lang.Object.instancehelper_hashCode(arrayList);
            }
            hash *= 31;
            if (experiments != null)
            {
                arrayList = new ArrayList(experiments);
                Collections.sort(arrayList);
                hash += java.lang.Object.instancehelper_hashCode(arrayList);
            }
            hash *= 31;
            if (platforms != null)
            {
                arrayList = new ArrayList(platforms);
                Collections.sort(arrayList);
                hash += java.lang.Object.instancehelper_hashCode(arrayList);
            }
            return hash;

        }
    }

}
