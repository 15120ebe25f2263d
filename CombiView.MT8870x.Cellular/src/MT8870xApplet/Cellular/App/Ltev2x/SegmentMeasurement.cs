/*
 * Holds LTE-V2X measurement settings as five on/off switches (power, modulation analysis, ACLR,
 * OBW, SEM), each with an averaging count. LoadInstrumentInfo fills all ten properties from the
 * instrument through VisaLtev2x. Each property setter raises a change notification only when the
 * value actually changes. A boolean state flag per property is passed to SetPropertyStateColor,
 * and InitPropertyState sets every flag back to true.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
	public class SegmentMeasurement : BaseSegment
	{
		/// <summary>
		/// Backing fields come in pairs: each on/off selector is followed by the int average count
		/// for the same measurement.
		/// </summary>
		private OnOffSelector _PowerMeas;
		private int _PowerMeasAvg;
		private OnOffSelector _ModAnalysis;
		private int _ModAnalysisAvg;
		private OnOffSelector _AclrMeas;
		private int _AclrMeasAvg;
		private OnOffSelector _ObwMeas;
		private int _ObwMeasAvg;
		private OnOffSelector _SemMeas;
		private int _SemMeasAvg;
		
		//property status
		public bool PowerMeasState = true;
		public bool PowerMeasAvgState = true;
		public bool ModAnalysisState = true;
		public bool ModAnalysisAvgState = true;
		public bool AclrMeasState = true;
		public bool AclrMeasAvgState = true;
		public bool ObwMeasState = true;
		public bool ObwMeasAvgState = true;
		public bool SemMeasState = true;
		public bool SemMeasAvgState = true;
		
		public SegmentMeasurement()
			: base("Measurement")
		{
		}
		
		#region Property
		
		/// <summary>
		/// Every setter below follows one pattern: compare with the backing field, store, then call
		/// OnPropertyChanged with a lambda naming the property. Assigning the same value twice
		/// raises no notification.
		/// </summary>
		[ReNaming(DisplayedText = "Power Meas")]
		public OnOffSelector PowerMeas
		{
			get { return this._PowerMeas; }
			set { if (this._PowerMeas != value) { this._PowerMeas = value; this.OnPropertyChanged(() => this.PowerMeas); } }
		}
		
		[ReNaming(DisplayedText = "Power Meas(Avg)")]
		public int PowerMeasAvg
		{
			get { return this._PowerMeasAvg; }
			set { if (this._PowerMeasAvg != value) { this._PowerMeasAvg = value; this.OnPropertyChanged(() => this.PowerMeasAvg); } }
		}
		

		[ReNaming(DisplayedText = "Modulation Ana")]
		public OnOffSelector ModAnalysis
		{
			get { return this._ModAnalysis; }
			set { if (this._ModAnalysis != value) { this._ModAnalysis = value; this.OnPropertyChanged(() => this.ModAnalysis); } }
		}
		
		[ReNaming(DisplayedText = "Modulation Ana(Avg)")]
		public int ModAnalysisAvg
		{
			get { return this._ModAnalysisAvg; }
			set { if (this._ModAnalysisAvg != value) { this._ModAnalysisAvg = value; this.OnPropertyChanged(() => this.ModAnalysisAvg); } }
		}

		
		[ReNaming(DisplayedText = "ACLR")]
		public OnOffSelector AclrMeas
		{
			get { return this._AclrMeas; }
			set { if (this._AclrMeas != value) { this._AclrMeas = value; this.OnPropertyChanged(() => this.AclrMeas); } }
		}
		
		[ReNaming(DisplayedText = "ACLR(Avg)")]
		public int AclrMeasAvg
		{
			get { return this._AclrMeasAvg; }
			set { if (this._AclrMeasAvg != value) { this._AclrMeasAvg = value; this.OnPropertyChanged(() => this.AclrMeasAvg); } }
		}
		
		[ReNaming(DisplayedText = "OBW")]
		public OnOffSelector ObwMeas
		{
			get { return this._ObwMeas; }
			set { if (this._ObwMeas != value) { this._ObwMeas = value; this.OnPropertyChanged(() => this.ObwMeas); } }
		}
		
		[ReNaming(DisplayedText = "OBW(Avg)")]
		public int ObwMeasAvg
		{
			get { return this._ObwMeasAvg; }
			set { if (this._ObwMeasAvg != value) { this._ObwMeasAvg = value; this.OnPropertyChanged(() => this.ObwMeasAvg); } }
		}

		
		[ReNaming(DisplayedText = "SEM")]
		public OnOffSelector SemMeas
		{
			get { return this._SemMeas; }
			set { if (this._SemMeas != value) { this._SemMeas = value; this.OnPropertyChanged(() => this.SemMeas); } }
		}
		
		[ReNaming(DisplayedText = "SEM(Avg)")]
		public int SemMeasAvg
		{
			get { return this._SemMeasAvg; }
			set { if (this._SemMeasAvg != value) { this._SemMeasAvg = value; this.OnPropertyChanged(() => this.SemMeasAvg); } }
		}
		#endregion
		
		public override void SetPropertyStateColor()
		{
			// Each lambda identifies a property for the base class and is paired with the flag of
			// the same name. A new property needs a line here and another in InitPropertyState.
			this.SetPropertyStateColor(() => this.PowerMeas, PowerMeasState);
			this.SetPropertyStateColor(() => this.PowerMeasAvg, PowerMeasAvgState);
			this.SetPropertyStateColor(() => this.ModAnalysis, ModAnalysisState);
			this.SetPropertyStateColor(() => this.ModAnalysisAvg, ModAnalysisAvgState);
			this.SetPropertyStateColor(() => this.AclrMeas, AclrMeasState);
			this.SetPropertyStateColor(() => this.AclrMeasAvg, AclrMeasAvgState);
			this.SetPropertyStateColor(() => this.ObwMeas, ObwMeasState);
			this.SetPropertyStateColor(() => this.ObwMeasAvg, ObwMeasAvgState);
			this.SetPropertyStateColor(() => this.SemMeas, SemMeasState);
			this.SetPropertyStateColor(() => this.SemMeasAvg, SemMeasAvgState);
		}
		
		/// <summary>
		/// Restores every flag to the initial true value from its field initialiser.
		/// </summary>
		public override void InitPropertyState()
		{
			PowerMeasState = true;
			PowerMeasAvgState = true;
			ModAnalysisState = true;
			ModAnalysisAvgState = true;
			AclrMeasState = true;
			AclrMeasAvgState = true;
			ObwMeasState = true;
			ObwMeasAvgState = true;
			SemMeasState = true;
			SemMeasAvgState = true;
		}
		
		public void LoadInstrumentInfo()
		{
			// The two locals are reused as out targets for all five queries. Each pair must be
			// copied into the properties before the next call overwrites them.
			OnOffSelector onOff;
			int count;
			
			VisaLtev2x.GetMeasPwrInfo(out onOff, out count);
			// Values are assigned through the properties rather than the fields, so loaded values
			// that differ from the current ones raise change notifications.
			PowerMeas = onOff;
			PowerMeasAvg = count;
			
			VisaLtev2x.GetMeasModInfo(out onOff, out count);
			ModAnalysis = onOff;
			ModAnalysisAvg = count;
			
			VisaLtev2x.GetMeasAclrInfo(out onOff, out count);
			AclrMeas = onOff;
			AclrMeasAvg = count;
			
			VisaLtev2x.GetMeasObwInfo(out onOff, out count);
			ObwMeas = onOff;
			ObwMeasAvg = count;
			
			VisaLtev2x.GetMeasSemInfo(out onOff, out count);
			SemMeas = onOff;
			SemMeasAvg = count;
			
		}
	}
}
