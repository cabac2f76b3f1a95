using System;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ZeroconfService
{
	/// <summary>
	/// Message and ToString both return the same text. The string-only constructor leaves Function
	/// null and ErrorType at its default.
	/// </summary>
	public class DNSServiceException : Exception
	{
		string s;
		string f;
		DNSServiceErrorType e;

		internal DNSServiceException(string s)
		{
			this.s = s;
		}

        internal DNSServiceException(string function, DNSServiceErrorType error)
		{
			this.e = error;
			this.f = function;
			this.s = String.Format("An error occured in the function '{0}': {1}", function, error);
		}

		public override string ToString()
		{
			return s;
		}

		public override string Message
		{
			get { return s; }
		}

		public string Function
		{
			get { return f; }
		}

        public DNSServiceErrorType ErrorType
		{
			get { return e; }
		}
	}
}
