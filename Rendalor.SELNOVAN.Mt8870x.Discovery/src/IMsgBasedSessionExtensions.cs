using System;

using NationalInstruments.VisaNS;

namespace Rendalor.SELNOVAN.Mt8870x.Discovery
{
	/// <summary>
	/// Message based session helpers that terminate each command with a line ending
	/// </summary>
	internal static class IMsgBasedSessionExtensions
	{
		public static void WriteWithEOL(this IMessageBasedSession session, string data)
		{
			// Environment.NewLine is "\r\n" on Windows, so the instrument receives a CR LF
			// terminator after the command text.
			session.Write(data + Environment.NewLine);
		}

		public static string QueryWithEOL(this IMessageBasedSession session, string data)
		{
			// The terminator goes on the query text only; the reply is returned as read, with any
			// trailing line ending kept.
			return session.Query(data + Environment.NewLine);
		}
	}
}
