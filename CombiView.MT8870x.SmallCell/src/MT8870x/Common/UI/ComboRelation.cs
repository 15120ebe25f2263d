/*
 * Holds three string settings (a remote file list, a parent and a child), each hidden from the
 * generated panel by DoNotDisplay and raising a change notice only when its value actually
 * changes.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using UI = Rendalor.SELNOVAN.CombiView.UI;

    public class ComboRelation : BaseSegment
    {
        private string _ComboRemoteFileList;
        [UI.DoNotDisplay]
        public string ComboRemoteFileList
        {
            get { return _ComboRemoteFileList; }
            set
            {
                // String != compares the text itself, so assigning the same text again raises no
                // notification.
                if (_ComboRemoteFileList != value)
                {
                    _ComboRemoteFileList = value;
                    OnPropertyChanged(() => ComboRemoteFileList);
                }
            }
        }

        private string _ComboParent;
        [UI.DoNotDisplay]
        public string ComboParent
        {
            get { return _ComboParent; }
            set
            {
                if (_ComboParent != value)
                {
                    _ComboParent = value;
                    OnPropertyChanged(() => ComboParent);
                }
            }
        }

        private string _ComboChild;
        [UI.DoNotDisplay]
        public string ComboChild
        {
            get { return _ComboChild; }
            set
            {
                if (_ComboChild != value)
                {
                    _ComboChild = value;
                    OnPropertyChanged(() => ComboChild);
                }
            }
        }

        public ComboRelation()
            : base("Test")
        {
            // Fields are set directly rather than through the properties, so construction raises
            // no change notifications and each value starts as empty text instead of null.
            _ComboRemoteFileList = "";
            _ComboParent = "";
            _ComboChild = "";
        }
    }
}
