/*
 * Sealed AppException subtype that PathSanitizer.Decode throws when the path it produces is empty;
 * its constructors only forward to the base.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
public sealed class EmptyPathException : AppException
{
	protected EmptyPathException(SerializationInfo info, StreamingContext context) : base (info, context) { }

	public EmptyPathException() : base () { }

	public EmptyPathException(string message) : base (message) { }

	public EmptyPathException(string message, Exception innerException) : base (message, innerException) { }
}
