/*
 * Answers a scene-instances query with a sorted array of long instance identifiers for each scene
 * the query asked about, held in a map keyed by scene name. The constructors keep a
 * caller-supplied map and run setUpInstances. That method empties the map and re-inserts each
 * entry through putInstances, so only scenes named by the query remain and every stored array is
 * sorted. equals and hashCode then walk the query's scene list, while toString walks the map, with
 * the helpers hashCode(string) and toString(string) handling one scene each. The parameterless
 * constructor leaves the map null.
 */
using System.Text;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
    public class DefaultCurrentSceneInstancesEvent
        : DefaultReplyEvent, CurrentSceneInstancesEvent, ReplyEvent, EInstitutionEvent, MELBEVANEvent, SystemEvent
    {
        /// <summary>
        /// Keys are scene names and values are long[] arrays. The map passed to a constructor is
        /// kept and changed in place, not copied.
        /// </summary>
        protected internal java.util.Map instances;

        public DefaultCurrentSceneInstancesEvent(long timeStamp, SceneInstancesEvent query, java.util.Map instances)
            : base(timeStamp, query)
        {
            this.instances = instances;
            setUpInstances();
        }

        protected internal virtual void setUpInstances()
        {
            if (instances != null && !instances.isEmpty())
            {
                // The keys are copied into a list first because entries are removed from the map
                // inside the loop. Removing before putInstances also clears its containsKey check.
                // Example: query scenes {a} and map {a=[3,1], b=[2]} end as {a=[1,3]}.
                java.util.Iterator iterator = new java.util.ArrayList(instances.keySet()).iterator();
                while (iterator.hasNext())
                {
                    string scene = (string)iterator.next();
                    putInstances(scene, (long[])instances.remove(scene));
                }
            }
        }

        public virtual long[] getInstances(string scene)
        {
            return scene == null || instances == null || instances.isEmpty() ? null : (long[])instances.get(scene);
        }

        /// <summary>
        /// Adds then multiplies by 31 for each id. For ids {5}: (1+5)*31 = 186, since Long's hash
        /// of a small non-negative value is the value itself. A scene with no entry gives 0.
        /// </summary>
        protected internal virtual int hashCode(string scene)
        {
            long[] ids = (long[])instances.get(scene);
            if (ids == null)
                return 0;
            int hash = 1;
            for (int index = 0; index < ids.Length; ++index)
            {
                int num1 = hash;
                int num2 = num1 + new java.lang.Long(ids[index]).hashCode();
                hash = num2*31;
            }
            return hash;
        }

        protected internal virtual string toString(string scene)
        {
            long[] ids = (long[])instances.get(scene);
            if (ids.Length == 0)
                return "[]";
            string text = new java.lang.StringBuilder().append("[").append(ids[0]).toString();
            for (int index = 1; index < ids.Length; ++index)
                text = new java.lang.StringBuilder().append(text).append(", ").append(ids[index]).toString();
            return new java.lang.StringBuilder().append(text).append("]").toString();
        }

        /// <summary>
        /// Returns false and stores nothing in any of these cases: a null scene or array, a query
        /// that is missing or not a SceneInstancesEvent, a scene already present, or a scene the
        /// query did not list.
        /// </summary>
        public virtual bool putInstances(string scene, long[] instances)
        {
            if (scene == null
                || instances == null
                || query == null
                || !(query is SceneInstancesEvent)
                || this.instances.containsKey(scene))
                return false;
            string[] scenes = ((SceneInstancesEvent)query).getScenes();
            if (scenes == null || !java.util.Arrays.asList(scenes).contains(scene))
                return false;
            // Sorting happens in place on the caller's array, so equals can compare arrays element
            // by element whatever order the ids arrived in.
            java.util.Arrays.sort(instances);
            this.instances.put(scene, instances);
            return true;
        }

        public DefaultCurrentSceneInstancesEvent()
        {
            instances = null;
        }

        public DefaultCurrentSceneInstancesEvent(SceneInstancesEvent query, java.util.Map instances)
            : base(query)
        {
            this.instances = instances;
            setUpInstances();
        }

        /// <summary>
        /// Gives null for a null scene or a null or empty map; otherwise it removes and returns
        /// that scene's array, or null if the scene is absent.
        /// </summary>
        public virtual long[] removeInstances(string scene)
        {
            return scene == null || instances == null || instances.isEmpty() ? null : (long[])instances.remove(scene);
        }

        /// <summary>
        /// Only scenes named by this event's query are compared, each through getInstances on both
        /// sides. Arrays.equals treats two null arrays as equal, so a scene missing from both maps
        /// still matches.
        /// </summary>
        public override bool equals(object @object)
        {
            if (!(@object is CurrentSceneInstancesEvent) || !base.equals(@object))
                return false;
            CurrentSceneInstancesEvent sceneInstancesEvent = (CurrentSceneInstancesEvent)@object;
            string[] scenes = ((SceneInstancesEvent)query).getScenes();
            if (scenes != null)
            {
                for (int index = 0; index < scenes.Length; ++index)
                {
                    long[] instances = getInstances(scenes[index]);
                    if (!java.util.Arrays.equals(instances, sceneInstancesEvent.getInstances(scenes[index])))
                        return false;
                }
            }
            return true;
        }

        public override int hashCode()
        {
            int number = base.hashCode();
            if (instances != null)
            {
                // The loop runs over the query's scene list, not the map keys. It multiplies by 31
                // even for a null scene name, so a scene's position in the list affects the
                // result.
                string[] scenes = ((SceneInstancesEvent)getQuery()).getScenes();
                for (int index = 0; index < scenes.Length; ++index)
                {
                    if (scenes[index] != null)
                    {
                        number += java.lang.String.instancehelper_hashCode(scenes[index]);
                        number *= 31;
                        number += hashCode(scenes[index]);
                    }
                    number *= 31;
                }
            }
            number *= 31;
            return number;
        }

        public override string toString()
        {
            string str1 = new java.lang.StringBuilder().append("CurrentSceneInstancesEvent(query:").append(query).toString();
            string str2 = new java.lang.StringBuilder().append(str1).append(",instances:").toString();
            // A non-empty map prints as {scene=[1, 2], ...} in the map's iteration order; a null
            // or empty map is appended as the map's own text.
            if (instances != null && !instances.isEmpty())
            {
                string str3 = new java.lang.StringBuilder().append(str2).append("{").toString();
                java.util.Iterator iterator = instances.keySet().iterator();
                string str4 = (string)iterator.next();
                string str5 = new java.lang.StringBuilder().append(str3).append(str4).append("=").append(toString(str4)).toString();
                while (iterator.hasNext())
                {
                    str4 = (string)iterator.next();
                    str5 = new java.lang.StringBuilder().append(str5).append(", ").append(str4).append("=").append(toString(str4)).toString();
                }
                str2 = new java.lang.StringBuilder().append(str5).append("}").toString();
            }
            else
                str2 = new java.lang.StringBuilder().append(str2).append(instances).toString();
            return new java.lang.StringBuilder().append(str2).append(", timeStamp: ").append(timeStamp).append(")").toString();
        }
    }
}
