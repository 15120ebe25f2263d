/*
 * Holds three hidden string properties for a segment named "Test". All three start empty and raise
 * a property-change notification only when a new value differs from the stored one.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboRelation : BaseSegment
    {
        public ComboRelation()
            : base("Test")
        {
            // Starting from empty strings gives the Equals call in ComboRemoteFileList's setter a
            // non-null receiver. If null is stored, the next set of that property calls Equals on
            // null and throws.
            _ComboRemoteFileList = "";
            _ComboParent = "";
            _ComboChild = "";
        }

        private string _ComboRemoteFileList;
        [DoNotDisplay]
        public string ComboRemoteFileList
        {
            get { return _ComboRemoteFileList; }
            set
            {
                // Equals is called on the stored string, so it compares by value; the other two
                // setters use the string != operator, which also compares by value.
                if (!_ComboRemoteFileList.Equals(value))
                {
                    _ComboRemoteFileList = value;
                    OnPropertyChanged(() => ComboRemoteFileList);
                }
            }
        }

        private string _ComboParent;
        [DoNotDisplay]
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
        [DoNotDisplay]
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

    }
}
