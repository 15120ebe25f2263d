/*
 * Holds three strings for a segment as bindable properties: ComboRemoteFileList, ComboParent and
 * ComboChild. Each setter raises a change notification only when the new value differs from the
 * stored one, so writing the same text again notifies nothing.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboRelation : BaseSegment
    {
        /// <summary>
        /// All three start as empty strings, so reading any of them before it is set returns an
        /// empty string, not null.
        /// </summary>
        private String _ComboRemoteFileList = "";
        private String _ComboParent = "";
        private String _ComboChild = "";

        public ComboRelation()
            : base("Test")
        { }

        [DoNotDisplay]
        public String ComboRemoteFileList
        {
            get { return _ComboRemoteFileList; }
            set
            {
                // This setter compares with Equals on the stored value, while the other two
                // setters use the != operator.
                if (!_ComboRemoteFileList.Equals(value))
                {
                    _ComboRemoteFileList = value;
                    this.OnPropertyChanged(() => ComboRemoteFileList);
                }
            }
        }

        [DoNotDisplay]
        public String ComboParent
        {
            get { return _ComboParent; }
            set
            {
                if (_ComboParent != value)
                {
                    _ComboParent = value;
                    this.OnPropertyChanged(() => ComboParent);
                }
            }
        }

        [DoNotDisplay]
        public String ComboChild
        {
            get { return _ComboChild; }
            set
            {
                if (_ComboChild != value)
                {
                    _ComboChild = value;
                    this.OnPropertyChanged(() => ComboChild);
                }
            }
        }
    }
}
