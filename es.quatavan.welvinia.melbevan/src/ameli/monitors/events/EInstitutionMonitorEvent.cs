/*
 * Adds an e-institution name to the federation-level monitor event. The name is set by a
 * constructor, copied from another event or assigned through the setter. It is folded into equals,
 * hashCode and the property text after the base class has handled its own fields, which keeps
 * equality and hashing consistent.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    public class EInstitutionMonitorEvent : FederationMonitorEvent
    {
        [LineNumberTable(new byte[] {25, 168, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EInstitutionMonitorEvent()
        {
            eInstitution = null;
        }

        [LineNumberTable(new byte[] {45, 171, 136})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EInstitutionMonitorEvent(long timeStamp, string platform, string federation, string eInstitution) : base(timeStamp, platform, federation)
        {
            
            this.eInstitution = eInstitution;
        }

        [LineNumberTable(new byte[] {65, 170, 135})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EInstitutionMonitorEvent(string platform, string federation, string eInstitution) : base(platform, federation)
        {
            
            this.eInstitution = eInstitution;
        }

        [LineNumberTable(new byte[] {80, 169, 99, 172})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EInstitutionMonitorEvent(EInstitutionMonitorEvent @event) : base(@event)
        {
            
            // With a null source no name is read here and eInstitution keeps its default.
            if (@event != null)
            {
                eInstitution = @event.getEInstitution();
            }
        }

        [LineNumberTable(new byte[] {123, 209, 103, 104, 173, 244, 69})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool equals(object @object)
        {
            // The base class's own equality must hold first, and the type test guards the cast
            // that follows.
            if (base.equals(@object) && @object is EInstitutionMonitorEvent)
            {
                EInstitutionMonitorEvent eInstitutionMonitorEvent = (EInstitutionMonitorEvent) @object;
                if (eInstitution == null)
                {
                    // Both names null counts as equal; one null and one set does not.
                    return (eInstitutionMonitorEvent.getEInstitution() != null ? 0 : 1) != 0;
                }
                // Compares by string content, case included, not by reference.
                return java.lang.String.instancehelper_equals(eInstitution, eInstitutionMonitorEvent.getEInstitution());
            }
            return false;
        }

        [LineNumberTable(new byte[] {160, 85, 135, 101, 104, 174})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int hashCode()
        {
            int hash = base.hashCode();
            // Computes base hash times 31 plus the name's Java string hash, adding nothing for a
            // null name, so equal events hash alike. For example, base 3 and name hash 7 give
            // 3*31+7 = 100.
            int result = hash * 31;
            if (eInstitution != null)
            {
                result += java.lang.String.instancehelper_hashCode(eInstitution);
            }
            return result;
        }

        [LineNumberTable(new byte[] {160, 106, 103, 108, 141})]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void appendProperties(java.lang.StringBuffer buffer)
        {
            base.appendProperties(buffer);
            // Each property goes on its own indented, tab-separated line after the base class's
            // lines.
            buffer.append("\n  eInstitution:\t");
            buffer.append(eInstitution);
        }

        public virtual string getEInstitution()
        {
            return eInstitution;
        }

        public virtual void setEInstitution(string eInstitution)
        {
            this.eInstitution = eInstitution;
        }
        
        protected internal string eInstitution;
    }
}
