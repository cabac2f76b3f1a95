/*
 * Base exception for the application, derived from ApplicationException, whose four constructors,
 * including the serialization one, only forward to the base.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public class AppException : ApplicationException
{
	protected AppException(SerializationInfo info, StreamingContext context) : base(info, context) { }

	public AppException() : base() { }

	public AppException(string message) : base(message) { }

	public AppException(string message, Exception innerException) : base(message, innerException) { }
}
