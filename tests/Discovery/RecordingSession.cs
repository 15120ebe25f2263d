using System;
using System.Collections.Generic;
using System.Text;
using visa32cs;

namespace CombiView.Tests.Discovery
{
    /// <summary>
    /// A visa32 session with no instrument behind it: it records every command (line ending
    /// trimmed) and answers queries through Reply, or from the bytes queued in ReadBuffer.
    /// </summary>
    internal class RecordingSession : visa32
    {
        public readonly List<string> Sent = new List<string>();
        public readonly Queue<byte> ReadBuffer = new Queue<byte>();
        public Func<string, string> Reply = command => command == "*OPC?" ? "1" : "0";

        public override uint Timeout { get; set; }

        public override bool TerminationCharacterEnabled { get; set; }

        public override int Write(string cmd)
        {
            Sent.Add(cmd.TrimEnd('\r', '\n'));
            return 0;
        }

        public override int Write(byte[] data)
        {
            return Write(Encoding.ASCII.GetString(data));
        }

        public override string Query(string cmd)
        {
            Write(cmd);
            return Reply(Sent[Sent.Count - 1]) + "\n";
        }

        public override string ReadString(int countToRead)
        {
            return Encoding.ASCII.GetString(ReadByteArray(countToRead));
        }

        public override byte[] ReadByteArray(int countToRead)
        {
            byte[] data = new byte[countToRead];
            for (int i = 0; i < countToRead; i++)
            {
                data[i] = ReadBuffer.Dequeue();
            }

            return data;
        }
    }
}
