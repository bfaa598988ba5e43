/*
 * Describes a task action that moves through scenes. It holds a through value, a flag for
 * accessing scenes and an array of way attribute patterns, on top of the location and scene
 * inherited from TaskAction. Constructors build it from a generator, from a location and scene,
 * empty, or as a copy whose pattern array is rebuilt element by element.
 */
using System.Text;
using IKVM.Attributes;
using StringBuilder = java.lang.StringBuilder;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using Arrays = java.util.Arrays;
    using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
    using WayAttributePattern = es.quatavan.welvinia.melbevan.abuilder.generators.performance.WayAttributePattern;
    public class GoScenesAction : TaskAction
    {
        protected internal string through;

        /// <summary>
        /// Defaults to true in the empty constructor, while the other fields default to null.
        /// </summary>
        protected internal bool accessScenes;

        protected internal WayAttributePattern[] wayPatterns;

        public GoScenesAction(TaskActionGenerator generator, string through, bool accessScenes, WayAttributePattern[] wayPatterns) : base(generator)
        {
            this.through = through;
            this.accessScenes = accessScenes;
            this.wayPatterns = wayPatterns;
        }


        public virtual bool getAccessScenes()
        {
            return accessScenes;
        }


        public virtual string getThrough()
        {
            return through;
        }


        public virtual WayAttributePattern[] getWayPatterns()
        {
            return wayPatterns;
        }


        public GoScenesAction() : base()
        {
            through = null;
            accessScenes = true;
            wayPatterns = null;
        }


        public GoScenesAction(string location, string scene, string through, bool accessScenes, WayAttributePattern[] wayPatterns) : base(location, scene)
        {
            this.through = through;
            this.accessScenes = accessScenes;
            this.wayPatterns = wayPatterns;
        }


        /// <summary>
        /// Starts from the empty defaults, so a null source yields through null, accessScenes true
        /// and no patterns.
        /// </summary>
        public GoScenesAction(GoScenesAction action) : this()
        {
            if (action != null)
            {
                through = action.getThrough();
                accessScenes = action.getAccessScenes();
                WayAttributePattern[] patterns = action.getWayPatterns();
                if (patterns != null)
                {
                    // The copy gets its own new array, filled with patterns built by
                    // WayAttributePattern's copy constructor, instead of sharing the source's
                    // array.
                    wayPatterns = new WayAttributePattern[patterns.Length];
                    for (int i = 0; i < wayPatterns.Length; i++)
                    {
                        wayPatterns[i] = new WayAttributePattern(patterns[i]);
                    }
                }
            }
        }


        public virtual void setThrough(string through)
        {
            this.through = through;
        }


        public virtual void setAccessScenes(bool accessScenes)
        {
            this.accessScenes = accessScenes;
        }


        /// <summary>
        /// Stores the array reference as given, without copying it, unlike the copy constructor.
        /// </summary>
        public virtual void setWayPatterns(WayAttributePattern[] wayPatterns)
        {
            this.wayPatterns = wayPatterns;
        }


        public override string toString()
        {
            string pattern = "null";
            // A null array prints as null. Otherwise the array is wrapped as a list, so that each
            // of its elements is printed.
            if (wayPatterns != null)
            {
                pattern = Arrays.asList(wayPatterns).ToString();
            }
            // location and scene are the fields inherited from TaskAction; any null field is
            // appended as the word null.
            return (new StringBuilder()).append("(GoScenesAction location: ").append(location).append(", ").append("scene: ").append(scene).append(", ").append("through: ").append(through).append(", ").append("accessScenes: ").append(accessScenes).append(",").append("wayPatterns: ").append(pattern).append(")").toString();
        }


    }

}
