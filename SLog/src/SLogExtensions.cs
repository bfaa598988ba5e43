/*
 * Follows InnerException links to the deepest exception, or returns the exception itself.
 */
using System;
namespace SLog
{
    public static class SLogExtensions
    {
        public static Exception MostInnerException(this Exception ex)
        {
            var ret = ex;
            while (ret.InnerException != null)
            {
                ret = ret.InnerException;
            }
            return ret;
        }
    }
}
