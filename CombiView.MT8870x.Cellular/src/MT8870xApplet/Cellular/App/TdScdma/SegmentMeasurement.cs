/*
 * Holds seven TdScdma measurement settings, each an on/off switch with a count, and moves them
 * between the UI and the instrument through VisaMain. LoadInstrumentInfo reads each pair with a
 * query command. ApplySetting writes the pairs back in a fixed order and records per-pair success
 * in the state flags. SetPropertyStateColor passes those flags to the base class with their
 * properties, and InitPropertyState resets every flag to true.
 */
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
	public class SegmentMeasurement : BaseSegment
	{
		/// <summary>
		/// Backing fields come in pairs: each OnOffSelector has an int count for the same
		/// measurement, and each pair is read and sent together.
		/// </summary>
		private OnOffSelector _Power;
		private int _PowerCount;
		private OnOffSelector _PowerTemplate;
		private int _PowerTemplateCount;
		private OnOffSelector _Obw;
		private int _ObwCount;
		private OnOffSelector _Sem;
		private int _SemCount;
		private OnOffSelector _Aclr;
		private int _AclrCount;
		private OnOffSelector _Mod;
		private int _ModCount;
		private OnOffSelector _Pcde;
		private int _PcdeCount;
		
		//property status
		public bool PowerState = true;
		public bool PowerCountState = true;
		public bool PowerTemplateState = true;
		public bool PowerTemplateCountState = true;
		public bool ObwState = true;
		public bool ObwCountState = true;
		public bool SemState = true;
		public bool SemCountState = true;
		public bool AclrState = true;
		public bool AclrCountState = true;
		public bool ModState = true;
		public bool ModCountState = true;
		public bool PcdeState = true;
		public bool PcdeCountState = true;
		
		public SegmentMeasurement()
			: base("Measurement")
		{
		}
		
		#region Power Property.
		/// <summary>
		/// Each setter stores the value and raises OnPropertyChanged only when the new value
		/// differs, so reloading unchanged settings produces no notifications.
		/// </summary>
		public OnOffSelector Power
		{
			get { return this._Power; }
			set { if (this._Power != value) { this._Power = value; this.OnPropertyChanged(() => this.Power); } }
		}
		public int PowerCount
		{
			get { return this._PowerCount; }
			set { if (this._PowerCount != value) { this._PowerCount = value; this.OnPropertyChanged(() => this.PowerCount); } }
		}
		
		public OnOffSelector PowerTemplate
		{
			get { return this._PowerTemplate; }
			set { if (this._PowerTemplate != value) { this._PowerTemplate = value; this.OnPropertyChanged(() => this.PowerTemplate); } }
		}
		public int PowerTemplateCount
		{
			get { return this._PowerTemplateCount; }
			set { if (this._PowerTemplateCount != value) { this._PowerTemplateCount = value; this.OnPropertyChanged(() => this.PowerTemplateCount); } }
		}
		
		public OnOffSelector Obw
		{
			get { return this._Obw; }
			set { if (this._Obw != value) { this._Obw = value; this.OnPropertyChanged(() => this.Obw); } }
		}
		public int ObwCount
		{
			get { return this._ObwCount; }
			set { if (this._ObwCount != value) { this._ObwCount = value; this.OnPropertyChanged(() => this.ObwCount); } }
		}
		
		public OnOffSelector Sem
		{
			get { return this._Sem; }
			set { if (this._Sem != value) { this._Sem = value; this.OnPropertyChanged(() => this.Sem); } }
		}
		public int SemCount
		{
			get { return this._SemCount; }
			set { if (this._SemCount != value) { this._SemCount = value; this.OnPropertyChanged(() => this.SemCount); } }
		}
		
		public OnOffSelector Aclr
		{
			get { return this._Aclr; }
			set { if (this._Aclr != value) { this._Aclr = value; this.OnPropertyChanged(() => this.Aclr); } }
		}
		public int AclrCount
		{
			get { return this._AclrCount; }
			set { if (this._AclrCount != value) { this._AclrCount = value; this.OnPropertyChanged(() => this.AclrCount); } }
		}
	
		[ReNaming(DisplayedText = "Modulation analysis")]
		public OnOffSelector Mod
		{
			get { return this._Mod; }
			set { if (this._Mod != value) { this._Mod = value; this.OnPropertyChanged(() => this.Mod); } }
		}
		
        [ReNaming(DisplayedText = "Modulation analysis Count")]
		public int ModCount
		{
			get { return this._ModCount; }
			set { if (this._ModCount != value) { this._ModCount = value; this.OnPropertyChanged(() => this.ModCount); } }
		}
		
		[ReNaming(DisplayedText = "Peak code domain error")]
		public OnOffSelector Pcde
		{
			get { return this._Pcde; }
			set { if (this._Pcde != value) { this._Pcde = value; this.OnPropertyChanged(() => this.Pcde); } }
		}
		
		[ReNaming(DisplayedText = "Peak code domain error Count")]
		public int PcdeCount
		{
			get { return this._PcdeCount; }
			set { if (this._PcdeCount != value) { this._PcdeCount = value; this.OnPropertyChanged(() => this.PcdeCount); } }
		}
		#endregion
		
		#region Instrument Method and Function

		/// <summary>
		/// Each query string ends in '?' and returns a MeasureSettings whose OnOff and Count are
		/// copied into one pair. Because ms is reused, each pair is copied before the next query
		/// replaces it.
		/// </summary>
		public void LoadInstrumentInfo()
		{
			//Measurement
			MeasureSettings ms = VisaMain.ReadMeasuretSettings("PWR_SET?");
            Power = ms.OnOff;
            PowerCount = ms.Count;
            
            ms = VisaMain.ReadMeasuretSettings("TEMPLATE_SET?");
            PowerTemplate = ms.OnOff;
            PowerTemplateCount = ms.Count;
            
            ms = VisaMain.ReadMeasuretSettings("OBW_SET?");
            Obw = ms.OnOff;
            ObwCount = ms.Count;
            
            ms = VisaMain.ReadMeasuretSettings("SEM_SET?");
            Sem = ms.OnOff;
            SemCount = ms.Count;
            
            ms = VisaMain.ReadMeasuretSettings("ACLR_SET?");
            Aclr = ms.OnOff;
            AclrCount = ms.Count;
            
            ms = VisaMain.ReadMeasuretSettings("MOD_SET?");
            Mod = ms.OnOff;
            ModCount = ms.Count;
            
            ms = VisaMain.ReadMeasuretSettings("PCDE_SET?");
            Pcde = ms.OnOff;
            PcdeCount = ms.Count;
		}

		/// <summary>
		/// Sends the pairs in a fixed order and stops at the first failure. The failing pair's
		/// flags become false, earlier pairs' flags become true, and later pairs are not sent and
		/// keep whatever flags they had. For example, if ACLR_SET fails, the Power, PowerTemplate,
		/// Obw and Sem flags are true, the Aclr flags are false, Mod and Pcde are untouched, and
		/// the result is false. It returns true only when all seven sends succeed.
		/// </summary>
		public bool ApplySetting()
		{
			// Measurement
			Boolean noErr = VisaMain.SendMeasureSettings("PWR_SET", Power, PowerCount);
			PowerState = noErr;
			PowerCountState = noErr;
			if (noErr) {
				noErr = VisaMain.SendMeasureSettings("TEMPLATE_SET", PowerTemplate, PowerTemplateCount);
				PowerTemplateState = noErr;
				PowerTemplateCountState = noErr;
				if (noErr) {
					noErr = VisaMain.SendMeasureSettings("OBW_SET", Obw, ObwCount);
					ObwState = noErr;
					ObwCountState = noErr;
					if (noErr) {
						noErr = VisaMain.SendMeasureSettings("SEM_SET", Sem, SemCount);
						SemState = noErr;
						SemCountState = noErr;
						if (noErr) {
							noErr = VisaMain.SendMeasureSettings("ACLR_SET", Aclr, AclrCount);
							AclrState = noErr;
							AclrCountState = noErr;
							if (noErr) {
								noErr = VisaMain.SendMeasureSettings("MOD_SET", Mod, ModCount);
								ModState = noErr;
								ModCountState = noErr;
								// PCDE_SET is sent only after the six sends before it have
								// succeeded, and its result becomes the method's return value.
								if (noErr) {
									noErr = VisaMain.SendMeasureSettings("PCDE_SET", Pcde, PcdeCount);
									PcdeState = noErr;
									PcdeCountState = noErr;
								}
							}
						}
					}
				}
			}
			// When an earlier send fails, noErr is already false and is returned unchanged.
			return noErr;
		}
		
		/// <summary>
		/// Pairs each property with its flag for the base class. Calling this after ApplySetting
		/// passes on the results of the latest write.
		/// </summary>
		public override void SetPropertyStateColor()
		{
			this.SetPropertyStateColor(() => this.Power, PowerState);
			this.SetPropertyStateColor(() => this.PowerCount, PowerCountState);
			this.SetPropertyStateColor(() => this.PowerTemplate, PowerTemplateState);
			this.SetPropertyStateColor(() => this.PowerTemplateCount, PowerTemplateCountState);
			this.SetPropertyStateColor(() => this.Obw, ObwState);
			this.SetPropertyStateColor(() => this.ObwCount, ObwCountState);
			this.SetPropertyStateColor(() => this.Sem, SemState);
			this.SetPropertyStateColor(() => this.SemCount, SemCountState);
			this.SetPropertyStateColor(() => this.Aclr, AclrState);
			this.SetPropertyStateColor(() => this.AclrCount, AclrCountState);
			this.SetPropertyStateColor(() => this.Mod, ModState);
			this.SetPropertyStateColor(() => this.ModCount, ModCountState);
			this.SetPropertyStateColor(() => this.Pcde, PcdeState);
			this.SetPropertyStateColor(() => this.PcdeCount, PcdeCountState);
		}
		
		/// <summary>
		/// Sets every flag back to true. This also clears false flags left on pairs that a failed
		/// ApplySetting never reached.
		/// </summary>
		public override void InitPropertyState()
		{
            PowerState = true;
            PowerCountState = true;
            PowerTemplateState = true;
            PowerTemplateCountState = true;
            ObwState = true;
            ObwCountState = true;
            SemState = true;
            SemCountState = true;
            AclrState = true;
            AclrCountState = true;
            ModState = true;
            ModCountState = true;
            PcdeState = true;
            PcdeCountState = true;
		}
		#endregion		
	}
}
