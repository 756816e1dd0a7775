/*
 * Signals JSON errors; the internal constructors build an invalid-token or invalid-character
 * message, optionally wrapping the exception that caused it.
 */
using System;


namespace LitJson {
	public class JsonException : ApplicationException {
		public JsonException() :
			base() { }

		internal JsonException (ParserToken token) :
		  base (String.Format (
					"Invalid token '{0}' in input string", token))
		{ }

		internal JsonException(ParserToken token,
							   Exception inner_exception) :
		  base (String.Format (
					"Invalid token '{0}' in input string", token),
				inner_exception)
		{ }


		/// <summary>
		/// The character code is cast to char for the message, so 65 shows as 'A'.
		/// </summary>
		internal JsonException(int c) :
			base(String.Format(
					 "Invalid character '{0}' in input string", (char) c))
		{ }

		internal JsonException(int c, Exception inner_exception) :
			base(String.Format(
					 "Invalid character '{0}' in input string", (char) c),
				 inner_exception)
		{ }


		public JsonException(string message) :
			base(message) { }

		public JsonException(string message, Exception inner_exception) :
			base(message, inner_exception) { }
	}
}
