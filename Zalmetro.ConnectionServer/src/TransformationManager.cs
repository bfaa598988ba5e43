/*
 * Keeps one compiled XSLT per TransformationId for the whole process.
 */
using System;
using System.Collections.Generic;
using System.Xml.Xsl;
using SLog;
using Zalmetro.ConnectionServer.AmeliMessages;

namespace Zalmetro.ConnectionServer {
    /// <summary>
    ///     Caches the compiled transformations per transformation id.
    /// </summary>
    public static class TransformationManager {
        private static Logger Log = LogManager.GetCurrentClassLogger();
        private static readonly Dictionary<string, XslCompiledTransform> Transformations = new Dictionary<string, XslCompiledTransform>();

        /// <summary>
        /// Loading and compiling happen inside the lock, so concurrent first requests wait on one
        /// another and each id is compiled once it succeeds. Transformation is evaluated before
        /// Add, so a failed load adds nothing and the next call retries; the error is logged and
        /// rethrown.
        /// </summary>
        public static XslCompiledTransform GetTransform(MessageBase message) {
            try {
                lock (Transformations) {
                    if (!Transformations.ContainsKey(message.TransformationId)) {
                        Transformations.Add(message.TransformationId, message.Transformation);
                    }
                    return Transformations[message.TransformationId];
                }
            }
            catch (Exception ex) {
                Log.ErrorException(ex, "Error opening transformation '{0}': '{1}' ", message.TransformationId, ex.Message);
                throw;
            }
        }
    }
}
