/*
 * A preference that can turn itself into a JDOM Element and be restored from one.
 */
using org.jdom;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	public interface UserPreference
	{
	    Element toElement();
		void setPreference(Element e);
	}
}
