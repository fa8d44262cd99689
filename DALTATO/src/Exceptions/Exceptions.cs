using System;

namespace DALTATO.Exceptions
{
    /// <summary>
    /// A rule of the request was broken; its message is shown to the user.
    /// </summary>
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message) { }
    }

    /// <summary>
    /// The record asked for does not exist.
    /// </summary>
    public class NotExistException : Exception
    {
        public NotExistException(string message) : base(message) { }
    }

    /// <summary>
    /// The change clashes with the record's state (e.g. someone already acted on it).
    /// </summary>
    public class ConflictException : Exception
    {
        public ConflictException(string message) : base(message) { }
    }
}
