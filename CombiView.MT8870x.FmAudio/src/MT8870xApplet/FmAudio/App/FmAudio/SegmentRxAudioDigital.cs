/*
 * Segment titled "RX-Audio(Digital)" with hidden left and right digital channels and two status
 * strings that raise change notifications. It offers a button command that opens a tone-setting
 * form filled from this segment. It also exposes a sampling rate held in a selector control, which
 * the constructor creates from UiUtil with 48.0. SamplingRate does not store a value of its own:
 * it reads and writes through that selector.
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
    class SegmentRxAudioDigital : BaseSegment
    {
        [DoNotDisplay]
        public SegmentRxDigitalChannel LeftChannel { get; set; }

        [DoNotDisplay]
        public SegmentRxDigitalChannel RightChannel { get; set; }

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
                // Raises the change notification so bound views show the new left status.
                OnPropertyChanged(() => AfToneLevelStatusLeft);
            }
        }

        /// <summary>
        /// Public route to the protected setter, so the notification is still raised.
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
                // Raises the change notification so bound views show the new right status.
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
            form.CreateList(this);
            // Modal: execution waits here until the form is closed.
            form.ShowDialog();
        }

        [DoNotDisplay]
        public double SamplingRate
        {
            get
            {
                // Converts the selector's chosen value to text and parses it with double.Parse,
                // which uses the current culture and throws FormatException on non-numeric text.
                return double.Parse(ExSpecificAnalysisControl.SelectedValue(SamplingRateSelector).ToString());
            }
            set
            {
                // Selection is delegated to ExSpecificAnalysisControl, which picks the item
                // matching the given value.
                ExSpecificAnalysisControl.SelectItemByValue(SamplingRateSelector, value);
            }
        }
        /// <summary>
        /// Unlike SamplingRate, this selector has no DoNotDisplay attribute.
        /// </summary>
        public SpecificAnalysisControl SamplingRateSelector { get; set; }


        public SegmentRxAudioDigital() : base("RX-Audio(Digital)")
        {
            LeftChannel = new SegmentRxDigitalChannel();
            RightChannel = new SegmentRxDigitalChannel();
            // The selector must be created here, because the SamplingRate getter and setter both
            // go through it.
            SamplingRateSelector = UiUtil.CreateSamplingRateSelector(48.0);
        }
    }
}
