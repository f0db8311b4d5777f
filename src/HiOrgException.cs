/*
 * Defines a library-specific exception with no members of its own; each constructor, including the
 * protected serialization one, passes its arguments straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace WELVENO.Net.Api.HiOrgServer
{
	public class HiOrgException : Exception
    {
        public HiOrgException() : base() { }

        public HiOrgException(string message) : base(message) { }

        public HiOrgException(string message, Exception innerException) : base(message, innerException) { }

        protected HiOrgException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
