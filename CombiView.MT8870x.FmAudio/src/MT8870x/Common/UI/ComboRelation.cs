/*
 * A bindable segment holding three strings: a remote file list, a parent combo value and a child
 * combo value. All three are hidden from display and raise change notification only when a new
 * value differs from the stored one.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
	#region *** ComboRelation ***
	public class ComboRelation : BaseSegment
	{
		string _ComboRemoteFileList;
		string _ComboParent;
		string _ComboChild;
		
		public ComboRelation() : base("Test")
		{
			// All three start as empty strings rather than null.
			_ComboRemoteFileList = "";
            _ComboParent = "";
            _ComboChild = "";
		}
		
		[DoNotDisplay]
		public string ComboRemoteFileList
		{
			get => _ComboRemoteFileList;
			set
			{
				// If the same text is assigned again, nothing is stored and no notification is
				// raised.
				if (_ComboRemoteFileList.Equals(value) == false)
				{
					_ComboRemoteFileList = value;
					OnPropertyChanged(() => ComboRemoteFileList);
				}
			}
		}
		
		[DoNotDisplay]
		public string ComboParent
		{
			get => _ComboParent;
			set { if (_ComboParent != value) {
                  _ComboParent = value;
                   OnPropertyChanged(() => ComboParent);
                }
            }
		}
		
		[DoNotDisplay]
		public string ComboChild
		{
			get => _ComboChild;
			set { if (_ComboChild != value) {
                  _ComboChild = value;
                   OnPropertyChanged(() => ComboChild);
                }
            }
		}
	}
	#endregion
}
