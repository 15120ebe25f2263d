/*
 * A "Base Station Identity" segment for NBiot holding the NCell ID and Delta SS integers, which
 * LoadInstrumentInfo reads from the instrument. Setters notify only on change, and two state flags
 * are passed to SetPropertyStateColor.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
	public class SegmentBaseStationIdentity : BaseSegment
	{
		private int _NCellId;
		private int _DeltaSs;
		
		//property status
		public bool NCellIdState = true;
		public bool DeltaSsState = true;
		
		public SegmentBaseStationIdentity()
			: base("Base Station Identity")
		{
		}
		
		#region NCellId Property.
		[ReNaming(DisplayedText = "NCell ID")]
		public int NCellId
		{
			get { return this._NCellId; }
			set { if (this._NCellId != value) { this._NCellId = value; this.OnPropertyChanged(() => this.NCellId); } }
		}
		
		[ReNaming(DisplayedText = "Delta SS")]
		public int DeltaSs
		{
			get { return this._DeltaSs; }
			set { if (this._DeltaSs != value) { this._DeltaSs = value; this.OnPropertyChanged(() => this.DeltaSs); } }
		}
		#endregion
		
		public override void SetPropertyStateColor()
		{
			this.SetPropertyStateColor(() => this.NCellId, NCellIdState);
			this.SetPropertyStateColor(() => this.DeltaSs, DeltaSsState);
		}
		
		public override void InitPropertyState()
		{
			NCellIdState = true;
			DeltaSsState = true;
		}
		
		public void LoadSettings()
		{
		}
		
		public void LoadInstrumentInfo() 
		{
			// Each VisaNBiot reply is converted with ToInt before assignment. The setter raises a
			// change notification only when the converted number differs from the stored one.
			NCellId = VisaNBiot.GetNCellId().ToInt();
			DeltaSs = VisaNBiot.GetDeltaSs().ToInt();
		}
	}
}
