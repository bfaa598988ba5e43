/*
 * A task action that carries a scene performance name alongside the location and scene inherited
 * from TaskAction. It can be built from a generator, from a location and scene, empty, or from
 * another LaunchSceneAction.
 */
using System.Text;
using StringBuilder=java.lang.StringBuilder;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
    using TaskActionGenerator = es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskActionGenerator;
    public class LaunchSceneAction : TaskAction
    {
        protected internal string scenePerf;

        public LaunchSceneAction(TaskActionGenerator generator, string scenePerf) : base(generator)
        {
            this.scenePerf = scenePerf;
        }


        public virtual string getScenePerf()
        {
            return scenePerf;
        }


        public virtual void setScenePerf(string scenePerf)
        {
            this.scenePerf = scenePerf;
        }


        public LaunchSceneAction() : base()
        {
            scenePerf = null;
        }


        public LaunchSceneAction(string location, string scene, string scenePerf) : base(location, scene)
        {
            this.scenePerf = scenePerf;
        }


        /// <summary>
        /// A null source leaves scenePerf at the null set by the empty constructor.
        /// </summary>
        public LaunchSceneAction(LaunchSceneAction action) : this()
        {
            if (action != null)
            {
                scenePerf = action.getScenePerf();
            }
        }


        /// <summary>
        /// Prints location, scene and scenePerf in one parenthesized line. Null fields show as the
        /// word null, since the Java StringBuilder appends them that way.
        /// </summary>
        public override string toString()
        {
            return (new StringBuilder()).append("(LaunchSceneAction location: ").append(location).append(", ").append("scene: ").append(scene).append(", ").append("scenPerf: ").append(scenePerf).append(")").toString();
        }


    }

}
