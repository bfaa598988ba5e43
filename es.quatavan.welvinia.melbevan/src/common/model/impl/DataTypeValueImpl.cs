/*
 * Holds a name plus a map of elements, and lets .NET sorting order instances through compareTo via
 * IComparable.
 */
using System;
using IKVM.Attributes;
using HashMap = java.util.HashMap;
using Map = java.util.Map;

namespace es.quatavan.welvinia.melbevan.common.model.impl{
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.DataTypeValue"})]
	public class DataTypeValueImpl:DefaultNamed, es.quatavan.welvinia.melbevan.common.model.DataTypeValue, System.IComparable {
		
		protected internal Map elements;
		
		[LineNumberTable(new byte[] {63, 105, 135})]
		public DataTypeValueImpl(String name, Map elements):base(name) {
			// The map reference is stored as given, without a copy, so later changes the caller
			// makes to it show through getElements.
			setElements(elements);
		}
		
		[LineNumberTable(new byte[] {40, 136})]
		public DataTypeValueImpl():this(null, null) {
		}
		
		[LineNumberTable(new byte[] {51, 136})]
		public DataTypeValueImpl(String name):this(name, null) {
		}
		
		public virtual void  setElements(Map elements) {
			this.elements = elements;
		}
		
		public virtual Map getElements() {
			return elements;
		}
		
		[HideFromJava]
		int System.IComparable.CompareTo(System.Object p0) {
			return this.compareTo(p0);
		}
	}
}
