/*
 * Stands in for the VISA session behind the applets' NIVISA singleton, so tests run with no
 * instrument. Install swaps the session into NIVISA's private visa field. After that, every Write
 * is logged in Sent, and every Query is logged and answered from Replies. A test calls Install
 * first, then fills Replies keyed by the exact command text with its line ending trimmed, and then
 * drives the applet code. DismissingBoxes runs code that shows modal message boxes, collecting
 * their texts instead of blocking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using visa32cs;

namespace CombiView.Tests.Cellular
{
    /// <summary>
    /// The VISA session the applets' NIVISA talks through, recording what is sent and answering each
    /// query from the replies the test writes ("0" otherwise, as *ESR? wants).
    /// </summary>
    internal class RecordingSession : visa32
    {
        public readonly List<string> Sent = new List<string>();
        public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();

        public static RecordingSession Install()
        {
            var session = new RecordingSession();
            NIVISA.Instatnce.SimulationFlg = false;
            typeof(NIVISA).GetField("visa", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(NIVISA.Instatnce, session);
            return session;
        }

        public override void Open(string resource) { Sent.Add("open " + resource); }
        public override int Clear() { return 0; }
        public override bool TerminationCharacterEnabled { get; set; } = true;
        public override uint Timeout { get; set; }

        public override int Write(string cmd)
        {
            Sent.Add(cmd.TrimEnd('\r', '\n'));
            return 0;
        }

        public override int Query(string cmd, out string result)
        {
            Write(cmd);
            string reply;
            // A query with no entry in Replies gets "0", which *ESR? reads as no error bits set.
            // The added newline stands for the reply's line terminator.
            result = (Replies.TryGetValue(cmd.TrimEnd('\r', '\n'), out reply) ? reply : "0") + "\n";
            return 0;
        }

        public override string Query(string cmd, int countToRead)
        {
            string result;
            // countToRead is not used; the whole reply comes from the other overload.
            Query(cmd, out result);
            return result;
        }

        protected override void Dispose(bool disposing) { }

        /// <summary>
        /// Runs the action and closes every message box it shows, returning their texts.
        /// </summary>
        public static List<string> DismissingBoxes(Action action)
        {
            var texts = new List<string>();
            // A WinForms timer ticks on the UI thread whenever messages are pumped, which includes
            // the modal loop of a box the action shows.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The list is a snapshot, because closing a form removes it from
                // Application.OpenForms while it is being enumerated.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Forms that carry a private msgbox_text field report that field; any other
                    // open form reports its title. Either way it is closed.
                    texts.Add(field != null ? (string)field.GetValue(form) : form.Text);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing in finally stops the ticks even when the action throws.
                timer.Dispose();
            }
            return texts;
        }
    }
}
