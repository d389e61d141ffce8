/*
 * Defines an exception type that adds no state of its own, and each constructor passes its
 * arguments unchanged to the matching Exception constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Paloma
{
    /// <summary>
    /// Custom exception type and methods for Paloma application exceptions.
    /// </summary>
    [Serializable]
    public class PalomaException : Exception
    {
        /// <summary>
        /// Supplies a fixed message instead of the base class default.
        /// </summary>
        public PalomaException() : base("LLCryptoLib General Exception") { }
        public PalomaException(string message) : base(message) { }
        public PalomaException(string message, Exception innerException) 
            : base(message, innerException) { }
        /// <summary>
        /// The serialization formatter calls this when deserializing; the base class restores the
        /// message and inner exception.
        /// </summary>
        protected PalomaException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
	}
}
