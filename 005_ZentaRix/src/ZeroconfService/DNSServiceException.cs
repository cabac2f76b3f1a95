/*
 * An exception type for the Zeroconf wrapper that stores its own message text and, when created
 * for a failing native call, the function name and error code; Message and ToString both return
 * that stored text.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ZeroconfService
{
	public class DNSServiceException : Exception
	{
		string message;
		string function;
		DNSServiceErrorType errorType;

		internal DNSServiceException(string message)
		{
			this.message = message;
		}

        internal DNSServiceException(string function, DNSServiceErrorType error)
		{
			this.errorType = error;
			this.function = function;
			this.message = String.Format("An error occured in the function '{0}': {1}", function, error);
		}

		public override string ToString()
		{
			return message;
		}

		public override string Message
		{
			get { return message; }
		}

		public string Function
		{
			get { return function; }
		}

        public DNSServiceErrorType ErrorType
		{
			get { return errorType; }
		}
	}
}
