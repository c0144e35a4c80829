using System;
namespace Evsafen.GUI
{
    /// <summary>
    /// Exception used as base for job exceptions.
    /// </summary>
    public class TaskException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Exception error message.</param>
        public TaskException(string message) : base(message) { }
    } // class TaskException
} // namespace evsafen.GUI
