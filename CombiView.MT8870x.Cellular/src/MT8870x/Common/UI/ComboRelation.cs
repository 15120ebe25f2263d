/*
 * Holds three string values (a remote file list, a parent and a child) on a segment titled "Test".
 * Each value starts as an empty string. Each raises a property-changed notification only when it
 * is assigned a value different from the one it holds.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboRelation : BaseSegment
    {
        /// <summary>
        /// Starting every field at "" means the getters return an empty string, not null, before
        /// anything is assigned.
        /// </summary>
        public ComboRelation()
            : base("Test")
        {
            _ComboRemoteFileList = "";
            _ComboParent = "";
            _ComboChild = "";
        }

        private string _ComboRemoteFileList;
        [DoNotDisplay]
        public string ComboRemoteFileList
        {
            get { return this._ComboRemoteFileList; }
            set
            {
                // String inequality compares contents, so assigning the same text again changes
                // nothing and raises no notification.
                if (_ComboRemoteFileList != value)
                {
                    this._ComboRemoteFileList = value;
                    // The property is passed as an expression lambda, so renaming the property
                    // with a refactoring tool also updates this notification.
                    OnPropertyChanged(() => this.ComboRemoteFileList);
                }
            }
        }

        private string _ComboParent;
        [DoNotDisplay]
        public string ComboParent
        {
            get { return this._ComboParent; }
            set
            {
                if (_ComboParent != value)
                {
                    this._ComboParent = value;
                    OnPropertyChanged(() => this.ComboParent);
                }
            }
        }

        private string _ComboChild;
        [DoNotDisplay]
        public string ComboChild
        {
            get { return this._ComboChild; }
            set
            {
                if (_ComboChild != value)
                {
                    this._ComboChild = value;
                    OnPropertyChanged(() => this.ComboChild);
                }
            }
        }
    }
}
