/*
 * Base for log outputs. Announce applies the source filters and passes surviving events to the
 * subclass's Process. Filters match Source.ToString() exactly against list entries.
 */
using System.Collections.Generic;

namespace SLog
{
    public abstract class TargetBase
    {
        List<string> _filterOut;
        List<string> _filterIn;
        protected abstract void Process(LogEventInfo item);
        public List<string> FilterOut
        {
            get
            {
                // Lists are created only on first access, so a filter nobody touched stays null
                // and Announce skips it.
                if (_filterOut == null) _filterOut = new List<string>();
                return _filterOut;
            }
        }
        public List<string> FilterIn
        {
            get
            {
                if (_filterIn == null) _filterIn = new List<string>();
                return _filterIn;
            }
        }
        public void Announce(LogEventInfo item)
        {
            // Exclusion is checked first, so a source named in both lists is dropped.
            if (_filterOut != null && _filterOut.IndexOf(item.Source.ToString()) > -1) return;
            // Once FilterIn has been read, even if it is left empty, only sources listed in it get
            // through.
            if (_filterIn != null && _filterIn.IndexOf(item.Source.ToString()) == -1) return;
            Process(item);
        }
    }
}
