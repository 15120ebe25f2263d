/*
 * Segment titled "RX-Audio(Analog)" holding left and right channel objects, which are hidden from
 * display. It shows two status strings under renamed captions and offers a button command that
 * opens a tone-setting form. The status setters are protected, so outside code changes them
 * through the public Set methods. Each change raises a property-change notification so bound views
 * refresh.
 */
using System.ComponentModel.Composition;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    class SegmentRxAudioAnalog : BaseSegment
    {
        [DoNotDisplay]
        public SegmentRxAudioChannel LeftChannel { get; set; }

        [DoNotDisplay]
        public SegmentRxAudioChannel RightChannel { get; set; }

        private string _AfToneLevelStatusLeft;

        [ReNaming(DisplayedText = "AF Tone Level Status(Left)")]
        public string AfToneLevelStatusLeft
        {
            get
            {
                return _AfToneLevelStatusLeft;
            }
            protected set
            {
                _AfToneLevelStatusLeft = value;
                // Notifies with the property's name so a view bound to AfToneLevelStatusLeft
                // refreshes.
                OnPropertyChanged(() => AfToneLevelStatusLeft);
            }
        }

        /// <summary>
        /// Public entry point for the protected setter, so the change notification still fires.
        /// </summary>
        public void SetAFToneLevelStatusLeft(string status)
        {
            AfToneLevelStatusLeft = status;
        }

        private string _AfToneLevelStatusRight;

        [ReNaming(DisplayedText = "AF Tone Level Status(Right)")]
        public string AfToneLevelStatusRight
        {
            get
            {
                return _AfToneLevelStatusRight;
            }
            protected set
            {
                _AfToneLevelStatusRight = value;
                OnPropertyChanged(() => AfToneLevelStatusRight);
            }
        }

        public void SetAFToneLevelStatusRight(string status)
        {
            AfToneLevelStatusRight = status;
        }

        [ReNaming(DisplayedText = "AF Tone Setting Window")]
        public ICommand AfToneSetting { get { return new GeneralButtonCommand(_AfToneSetting); } }

        private void _AfToneSetting()
        {
            var form = new FormAfToneSetting();
            // The form is filled from this segment before it is shown.
            form.CreateList(this);
            // ShowDialog is modal, so the call returns only after the form closes.
            form.ShowDialog();
        }


        /// <summary>
        /// Both channels are created here, so they are non-null until someone replaces them through
        /// their public setters.
        /// </summary>
        public SegmentRxAudioAnalog() : base("RX-Audio(Analog)")
        {
            LeftChannel = new SegmentRxAudioChannel();
            RightChannel = new SegmentRxAudioChannel();
        }
    }
}
