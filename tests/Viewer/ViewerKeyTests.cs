/*
 * Checks ViewerKey equality. Two keys built from applets with the same Guid and identities with
 * the same identification string compare equal with == and find the same dictionary entry. A
 * different applet Guid or a different serial number gives a different key. FakeApplet supplies
 * only the Guid that matters; its other members return constants.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Viewer;
using Rendalor.SELNOVAN.Instrument;
using Xunit;

namespace CombiView.Tests.Viewer
{
    public class ViewerKeyTests
    {
        /// <summary>
        /// A fixed Guid makes every Key call for this applet carry the same applet identity;
        /// Guid.NewGuid gives a different one.
        /// </summary>
        private static readonly Guid AppletId = new Guid("E4D984A2-0000-0000-0000-000000000001");

        private static ViewerKey Key(Guid applet, string idn)
        {
            // Each call builds a new FakeApplet and Identity, so key equality must come from their
            // values, not from reference identity.
            return new ViewerKey(new FakeApplet(applet), Identity.Create(idn));
        }

        [Fact]
        public void AKeyBuiltAgainForTheSameAppletAndInstrumentFindsTheOpenViewer()
        {
            var openViewers = new Dictionary<ViewerKey, string> { { Key(AppletId, "Rendalor,MT8870A,6200000001,1.0"), "open window" } };

            ViewerKey again = Key(AppletId, "Rendalor,MT8870A,6200000001,1.0");

            Assert.True(again == Key(AppletId, "Rendalor,MT8870A,6200000001,1.0"));
            // The lookup with a separately built key succeeds only if ViewerKey's hash code and
            // Equals agree.
            Assert.Equal("open window", openViewers[again]);
        }

        [Fact]
        public void AnotherAppletOrAnotherInstrumentGivesAnotherKey()
        {
            ViewerKey key = Key(AppletId, "Rendalor,MT8870A,6200000001,1.0");

            Assert.True(key != Key(Guid.NewGuid(), "Rendalor,MT8870A,6200000001,1.0"));
            Assert.True(key != Key(AppletId, "Rendalor,MT8870A,6200000002,1.0"));
            // A string holding the same identification is not equal to the key.
            Assert.False(key.Equals("Rendalor,MT8870A,6200000001,1.0"));
        }

        [Fact]
        public void ANullKeyEqualsOnlyAnotherNullKey()
        {
            ViewerKey none = null;

            Assert.False(Key(AppletId, "Rendalor,MT8870A,6200000001,1.0") == none);
            // A null left operand compares without throwing: null equals null, and != gives false.
            Assert.True(none == null);
            Assert.False(none != null);
        }

        private sealed class FakeApplet : IAppletInfo
        {
            public FakeApplet(Guid identity)
            {
                this.Identity = identity;
            }

            public string Name
            {
                get { return "Fake"; }
            }

            public string Description
            {
                get { return string.Empty; }
            }

            public Guid Identity { get; private set; }

            public bool CanBeLaunched
            {
                get { return true; }
            }

            public IViewer GetViewer(Identity instrument)
            {
                return null;
            }
        }
    }
}
