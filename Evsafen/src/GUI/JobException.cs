using System;

namespace Evsafen.GUI
{
    /// <summary>
    /// Exception used as base for job exceptions.
    /// </summary>
    public class JobException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception error message.</param>
        public JobException(string message) : base(message) { }
    } // class JobException
} // namespace evsafen.GUI
