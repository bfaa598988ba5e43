/*
 * Represents the outcome of an operation. A null message means success, and any message, even an
 * empty one, means failure. Static factories build results and can log them through SLog. The
 * append and insert methods change the instance in place and return it, so calls can be chained.
 * The + operator merges two outcomes into a new result, and equality compares messages only.
 */
using System;

namespace Zalmetro.ConnectionServer
{
    [Serializable]
    public class ActionResult
    {
        private static SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();
        private static ActionResult _ok = new ActionResult();
        private string _message = null;
        private Exception _exception;
        string _Result;

        public string Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// Creates ok message
        /// </summary>
        public static ActionResult OK
        {
            get
            {
                // Each read builds a fresh instance, so chaining AppendMessage on one OK result
                // never changes another.
                return new ActionResult();
            }
        }

        /// <summary>
        /// Creates error No-OK message
        /// </summary>
        public static ActionResult NotOk(string message, params object[] pars)
        {
            // The message is a String.Format pattern, so stray braces in it throw a
            // FormatException.
            string msg = String.Format(message, pars);
            return new ActionResult(msg);
        }

        /// <summary>
        /// Creates NoOK message and logs it as Error
        /// </summary>
        public static ActionResult NotOkError(string message, params object[] pars)
        {
            string msg = String.Format(message, pars);

            Log.Error(msg);
            return new ActionResult(msg);
        }

        /// <summary>
        /// Creates NoOK message and logs it as Warning
        /// </summary>
        public static ActionResult NotOkWarn(string message, params object[] pars)
        {
            string msg = String.Format(message, pars);

            Log.Warn(msg);
            return new ActionResult(msg);
        }

        public static ActionResult NotOkError(Exception ex, string message, params object[] pars)
        {
            string msg = String.Format(message, pars);

            Log.ErrorException(ex, msg);
            return new ActionResult(msg, ex);
        }

        public bool IsOk
        {
            get
            {
                // An OK result becomes a failure once AppendMessage or Insert runs, even with an
                // empty string.
                return _message == null;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        public ActionResult(string message = null, Exception ex = null)
        {
            _message = message;
            _exception = ex;
        }

        public ActionResult AppendMessage(string message)
        {
            Log.Error(message);

            // Example: null, then "a", then "b" gives "a" and then "a\nb".
            _message = _message == null ? string.Empty : _message + "\n";
            _message += message;

            return this;
        }

        public ActionResult InsertError(string message)
        {
            Log.Error(message);
            return Insert(message);
        }

        public ActionResult InsertWarning(string message)
        {
            Log.Warn(message);
            return Insert(message);
        }

        public ActionResult Insert(string message)
        {
            // Prepends instead: "x" followed by Insert("y") gives "y\nx".
            _message = _message == null ? string.Empty : "\n" + _message;
            _message = message + _message;

            return this;
        }

        public ActionResult Add(ActionResult movieScriptResult)
        {
            return this + movieScriptResult;
        }

        public static ActionResult operator +(ActionResult a, ActionResult b)
        {
            // This is the overloaded == below, so two results with equal messages, including two
            // OKs, yield b unmerged and the text is not repeated.
            if (a == b)
                return b;

            // Example: an OK a and a failing b with "q" give "q", while "p" and "q" give "p\nq".
            // The merged result carries neither exception.
            string msg = a.IsOk && b.IsOk ? null : (string.IsNullOrEmpty(a.Message) ? string.Empty : a.Message + "\n") + b.Message ?? string.Empty;

            return new ActionResult(msg);
        }

        public static bool operator ==(ActionResult a, ActionResult b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            // The stored exception plays no part in equality.
            return a.Message == b.Message;
        }

        public static bool operator !=(ActionResult a, ActionResult b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (obj is ActionResult)
                return this == (ActionResult)obj;

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
