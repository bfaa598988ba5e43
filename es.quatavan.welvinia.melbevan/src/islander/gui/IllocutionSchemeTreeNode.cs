/*
 * Leaf tree node that holds an IllocutionScheme; it only adds a typed getter over the inherited
 * user object.
 */
using System;

using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.lang;

using es.quatavan.welvinia.melbevan.common.model;
using java.io;
using java.lang;
using java.util;


namespace es.quatavan.welvinia.melbevan.islander.gui
{
	[Serializable]
	public class IllocutionSchemeTreeNode : LeafProjectTreeNode
	{
		public IllocutionSchemeTreeNode(IllocutionScheme illocutionScheme)
			: base(illocutionScheme)
		{
		}

		public virtual IllocutionScheme getIllocutionScheme()
		{
			// Casts the stored user object, which the constructor sets to the given scheme.
			return (IllocutionScheme)userObject;
		}
	}
}
