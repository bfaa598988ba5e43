/*
 * Writes the source state, target state and agent names of a ChangeSceneStateEvent as child
 * elements of a JDOM element, and reads them back. The add methods append children to a root
 * supplied by the caller and return that same root, or null when either argument is null, so calls
 * can be chained and a null result signals bad input. The set methods do the reverse: they look up
 * children by the same tag names and store their trimmed text in the event, returning false only
 * when an argument is null. A round trip restores the event only while each add method and its set
 * counterpart use identical tag names.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using IKVM.Attributes;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
    
    public class ChangeSceneStateEventXml : Object
    {
        /// <summary>
        /// Tag name shared by addSource and setSource; renaming it means elements written under the
        /// old name are no longer found when reading.
        /// </summary>
        public const string SOURCE_STATE_TAG = "SourceState";
        public const string TARGET_STATE_TAG = "TargetState";
        [LineNumberTable(61)]
[MethodImpl(MethodImplOptions.NoInlining)]
        public ChangeSceneStateEventXml()
        {
        }

        [LineNumberTable(new byte[]
        {
            55, 134, 194, 103, 99, 139, 104, 136
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static Element addSource(ChangeSceneStateEvent @event, Element root)
        {
            Element result;
            // Null inputs produce a null result rather than an exception, so callers find out
            // about failure by checking the returned element.
            if (@event == null || root == null)
            {
                result = null;
            }
            else
            {
                string source = @event.getSource();
                // A null source adds no child but still returns the root; setSource later reads
                // that missing child back as null.
                if (source != null)
                {
                    Element content = new Element("SourceState");
                    content.setText(source);
                    root.addContent(content);
                }

                result = root;
            }
            return result;
        }

        [LineNumberTable(new byte[]
        {
            87, 134, 194, 103, 99, 139, 104, 136
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static Element addTarget(ChangeSceneStateEvent @event, Element root)
        {
            Element result;
            if (@event == null || root == null)
            {
                result = null;
            }
            else
            {
                string target = @event.getTarget();
                // Same rule as for the source: a null target writes nothing, and the root is still
                // returned.
                if (target != null)
                {
                    Element content = new Element("TargetState");
                    content.setText(target);
                    root.addContent(content);
                }

                result = root;
            }
            return result;
        }

        [LineNumberTable(new byte[]
        {
            118, 134, 194, 103, 99, 103, 139, 106,
            232, 60, 230, 71
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static Element addAgents(ChangeSceneStateEvent @event, Element root)
        {
            Element result;
            if (@event == null || root == null)
            {
                result = null;
            }
            else
            {
                string[] agents = @event.getAgents();
                if (agents != null)
                {
                    // Appends one AgentName element per array entry, in array order; for example,
                    // {"a","b"} appends two sibling AgentName children. An empty array appends
                    // nothing, the same as a null array.
                    for (int i = 0; i < agents.Length; i++)
                    {
                        Element content = new Element("AgentName");
                        content.setText(agents[i]);
                        root.addContent(content);
                    }

                }

                result = root;
            }
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 88, 134, 194, 145
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool setSource(Element root, ChangeSceneStateEvent @event)
        {
            bool result;
            if (root == null || @event == null)
            {
                result = false;
            }
            else
            {
                // getChildTextTrim returns null when no SourceState child exists, so a missing tag
                // overwrites any source already on the event with null. Leading and trailing
                // whitespace in the text is removed.
                @event.setSource(root.getChildTextTrim("SourceState"));
                result = true;
            }
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 115, 134, 194, 145
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool setTarget(Element root, ChangeSceneStateEvent @event)
        {
            bool result;
            if (root == null || @event == null)
            {
                result = false;
            }
            else
            {
                // As with the source, a missing TargetState child sets the target to null.
                @event.setTarget(root.getChildTextTrim("TargetState"));
                result = true;
            }
            return result;
        }

        [LineNumberTable(new byte[]
        {
            160, 143, 134, 194, 98, 140, 104, 108,
            103, 52, 198, 103
        })]
[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool setAgents(Element root, ChangeSceneStateEvent @event)
        {
            bool result;
            if (root == null || @event == null)
            {
                result = false;
            }
            else
            {
                string[] agents = null;
                // Collects every direct AgentName child in document order, which matches the order
                // in which addAgents wrote them.
                List children = root.getChildren("AgentName");
                // With no AgentName children, agents stays null rather than becoming an empty
                // array, so an event written with an empty or null array reads back as null.
                if (!children.isEmpty())
                {
                    agents = new string[children.size()];
                    for (int i = 0; i < agents.Length; i++)
                    {
                        // The cast is needed because the JDOM child list is untyped; each name is
                        // trimmed.
                        agents[i] = ((Element) children.get(i)).getTextTrim();
                    }

                }
                @event.setAgents(agents);
                result = true;
            }
            return result;
        }
    }
}
