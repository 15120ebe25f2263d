/*
 * Appends the host's newline to each command before passing it to a visa32 session's Write or
 * Query.
 */
using Rendalor.SELNOVAN.Extensions;

namespace Rendalor.SELNOVAN.Extensions
{
    public static class IMsgBasedSessionExtensions
    {
        public static void WriteWithEOL(this visa32cs.visa32 session, string data)
        {
            // The terminator follows the host operating system: "\r\n" on Windows and "\n"
            // elsewhere.
            session.Write(data + System.Environment.NewLine);
        }

        public static string QueryWithEOL(this visa32cs.visa32 session, string data)
        {
            return session.Query(data + System.Environment.NewLine);
        }
    }
}
