/*
 * Receives list changes either as one string item added or as a full clear.
 */
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	public interface ListChangeListener
	{
	    void addItem(String str);
		void clear();
	}
}
