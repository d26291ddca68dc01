/*
 * Marks a failure raised with a message for a version attribute check, and it can be carried
 * through runtime serialization.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace CertifiedVersionEngine.DataModel.Exceptions
{
    [Serializable]
    public class ValidateVersionAttributeException : Exception
    {
        public ValidateVersionAttributeException(string message) : base(message)
        {}

        /// <summary>
        /// Called by runtime serialization to rebuild the exception from stored data.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected ValidateVersionAttributeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {}
    }
}
