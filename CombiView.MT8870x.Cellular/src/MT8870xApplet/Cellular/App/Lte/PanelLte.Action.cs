/*
 * Pushes the LTE panel's settings to the instrument, then sizes and redraws the panel's
 * measurement graphs. ApplySettings runs a chain of setting steps (VisaLte, SegVsg, SegObw,
 * SegAvg), each only if the previous one succeeded, then sizes every graph. _DrawGraphs then, for
 * each enabled graph, resizes it, fetches its points from VisaLte and plots them. Both methods
 * pick layouts and data by the applet version from checkAplVer, the channel coding, the
 * ContiguousCC state and the measured carrier. The ContiguousCC value that ApplySettings stores is
 * part of the state _DrawGraphs branches on.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte : BasePanel
    {
        /// <summary>
        /// Returns true only when every setting step, and on newer applet versions the CONTCC
        /// query, succeeded. A step that returns false skips all later steps, including graph
        /// sizing. Property colors are still set in that case and false is returned. On a VISA
        /// timeout the method returns false at once, with no exception handling and no color
        /// update.
        /// </summary>
        public override bool ApplySettings()
        {
            bool sts = true;
            // The version is read before the try block, so an exception thrown by checkAplVer is
            // not caught here and reaches the caller.
            int ver = this.checkAplVer();
            try
            {
                // Paired with SetPropertyStateColor below, which runs only on paths that do not
                // throw.
                InitPropertyState();

				sts = VisaLte.ApplySettings(this);

                if(sts)
                { 
				    sts = SegVsg.ApplySetting();
				    if(sts)
				    {
					    sts = SegObw.ApplySetting();
					    if(sts)
					    {
						    sts = SegAvg.ApplySetting();
						    if(sts)
						    {
                                // Applets older than VER_02_08_37B are not queried and are treated
                                // as Off. Every later carrier-specific branch then falls back to
                                // the PCC or default layout.
                                if (ver >= VER_02_08_37B)
                                {
                                    string str;
                                    // The query result replaces sts, so a failed query makes the
                                    // method return false, yet the graph sizing below still runs.
                                    // Any reply other than exactly "ON" gives Off.
                                    sts = VisaMain.Query( "CONTCC?", out str );
                                    this.ContiguousCC = ( str == "ON" ) ? OnOffSelector.On : OnOffSelector.Off;
                                }
                                else
                                {
                                    this.ContiguousCC = OnOffSelector.Off;
                                }
                                
								// Called before every ReSize below.
								_ReadGraphParameter();
								
								// Layout for the main SEM and OBW graphs. With a new applet and
								// non-RMC coding, ContiguousCC On uses the ContCC layout. With
								// ContiguousCC Off, the layout follows the measured carrier.
								// Example: coding "TM", ContiguousCC Off, carrier "SCC1" gives the
								// SCC1 layout. RMC coding or an older applet always gives the PCC
								// layout.
								if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC")
								{
								    if(ContiguousCC == OnOffSelector.On)
								    {
    								    _GraphSem.ReSize(_GetSemGraphInfo_ContCC());
								        _GraphObw.ReSize(_GetObwGraphInfo_ContCC());
								    }
								    else
								    {
								        if(_SelectedMeasCarrier == "SCC1")
								        {
								            _GraphSem.ReSize(_GetSemGraphInfo_SCC1());
        									_GraphObw.ReSize(_GetObwGraphInfo_SCC1());
        								}
								        else
								        {
								            _GraphSem.ReSize(_GetSemGraphInfo_PCC());
        									_GraphObw.ReSize(_GetObwGraphInfo_PCC());
        								}
								    }
								}
								else
								{
									_GraphSem.ReSize(_GetSemGraphInfo_PCC());
									_GraphObw.ReSize(_GetObwGraphInfo_PCC());
								}
								// The per-carrier SEM and OBW graphs are sized on every
								// new-version apply, whatever the coding or carrier aggregation
								// state.
								if(ver >= VER_02_08_37B)
								{
								    _GraphSem_PCC.ReSize(_GetSemGraphInfo_PCC());
								    _GraphSem_SCC1.ReSize(_GetSemGraphInfo_SCC1());
								    _GraphObw_PCC.ReSize(_GetObwGraphInfo_PCC());
								    _GraphObw_SCC1.ReSize(_GetObwGraphInfo_SCC1());
								}
								// The main modulation graphs take the SCC1 layout only when all
								// four conditions hold. ContiguousCC On falls to the default
								// layout here, unlike the SEM/OBW branch above. _DrawGraphs
								// repeats this exact condition, so the two must be changed
								// together to keep sizing and drawing consistent.
								if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC" && ContiguousCC == OnOffSelector.Off && _SelectedMeasCarrier == "SCC1")
								{
									_GraphEvm.ReSize(_GetEvmGraphInfo_SCC1());
									_GraphPhaseError.ReSize(_GetPErrGraphInfo_SCC1());
									_GraphMagnitudeError.ReSize(_GetMErrGraphInfo_SCC1());
									_GraphInBandEmissions.ReSize(_GetIbEmmGraphInfo_SCC1());
									_GraphSpectrumFlatness.ReSize(_GetSpectrumFGraphInfo_SCC1());
								}
								else
								{
									_GraphEvm.ReSize(_GetEvmGraphInfo());
									_GraphPhaseError.ReSize(_GetPErrGraphInfo());
									_GraphMagnitudeError.ReSize(_GetMErrGraphInfo());
									_GraphInBandEmissions.ReSize(_GetIbEmmGraphInfo());
									_GraphSpectrumFlatness.ReSize(_GetSpectrumFGraphInfo());
								}
								// The SCC1 copies of the modulation graphs exist only for new
								// applets and are always sized with SCC1 layouts.
								if(ver >= VER_02_08_37B)
								{
								    _GraphEvm_SCC1.ReSize(_GetEvmGraphInfo_SCC1());
								    _GraphPhaseError_SCC1.ReSize(_GetPErrGraphInfo_SCC1());
								    _GraphMagnitudeError_SCC1.ReSize(_GetMErrGraphInfo_SCC1());
								    _GraphInBandEmissions_SCC1.ReSize(_GetIbEmmGraphInfo_SCC1());
								    _GraphSpectrumFlatness_SCC1.ReSize(_GetSpectrumFGraphInfo_SCC1());
								}
							}
						}
					}
				}
            }
            catch (CvVisaTimeoutException)
            {
                // Timeouts skip ApplyExceptionProc and SetPropertyStateColor, and the method
                // reports failure only through its return value.
                bool ret = false;
                return ret;
            }
            catch (Exception ex)
            {
                // Every other exception is passed to ApplyExceptionProc. SetPropertyStateColor is
                // skipped here as well.
                ApplyExceptionProc(ex);
                return false;
            }

            SetPropertyStateColor();

            return sts;
        }

		/// <summary>
		/// Redraws each enabled graph and leaves disabled graphs untouched. For each graph it
		/// resizes, assigns GraphDataPoints from a VisaLte query, then plots, in that order.
		/// Exceptions from VisaLte are not caught here and reach the caller.
		/// </summary>
		private void _DrawGraphs()
		{
			// Read again on each redraw rather than taken from ApplySettings.
			int ver = this.checkAplVer();
			if (_GraphEvm.Enabled)
			{
				// Same four-part condition as in ApplySettings. When it holds, data comes from the
				// SCC1 query with the SCC1 bandwidth name. Otherwise the PCC bandwidth name is
				// used.
				if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC" && ContiguousCC == OnOffSelector.Off && _SelectedMeasCarrier == "SCC1")
				{
				    _GraphEvm.ReSize(_GetEvmGraphInfo_SCC1());
				    _GraphEvm.GraphDataPoints = VisaLte.GetDataOfGraphEvm_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, "" );
				}
				else
				{
				    _GraphEvm.ReSize(_GetEvmGraphInfo());
				    _GraphEvm.GraphDataPoints = VisaLte.GetDataOfGraphEvm( _SelectedCbwName, _ScfdmaSymbolPosition );
				}
				
				_GraphEvm.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			// The IQ graph is never resized, and only its data and scatter plot are refreshed.
			if (_GraphIq.Enabled)
			{
				if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC" && ContiguousCC == OnOffSelector.Off && _SelectedMeasCarrier == "SCC1")
				{
				    _GraphIq.GraphDataPoints = VisaLte.GetDataOfIQGraph_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, "" );
                }
                else
				{
				    _GraphIq.GraphDataPoints = VisaLte.GetDataOfIQGraph( _SelectedCbwName, _ScfdmaSymbolPosition );
				}
                _GraphIq.DrawScatterPlot();
			}

			if (_GraphPhaseError.Enabled)
			{
				if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC" && ContiguousCC == OnOffSelector.Off && _SelectedMeasCarrier == "SCC1")
				{
				    _GraphPhaseError.ReSize(_GetPErrGraphInfo_SCC1());
				    _GraphPhaseError.GraphDataPoints = VisaLte.GetDataOfPhaseErrorGraph_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, "" );
				}
				else
				{
				    _GraphPhaseError.ReSize(_GetPErrGraphInfo());
				    _GraphPhaseError.GraphDataPoints = VisaLte.GetDataOfPhaseErrorGraph( _SelectedCbwName, _ScfdmaSymbolPosition );
				}
				
				_GraphPhaseError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			if (_GraphMagnitudeError.Enabled)
			{
				if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC" && ContiguousCC == OnOffSelector.Off && _SelectedMeasCarrier == "SCC1")
				{
				    _GraphMagnitudeError.ReSize(_GetMErrGraphInfo_SCC1());
				    _GraphMagnitudeError.GraphDataPoints = VisaLte.GetDataOfMagnitudeErroGraph_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, "" );
				}
				else
				{
				    _GraphMagnitudeError.ReSize(_GetMErrGraphInfo());
				    _GraphMagnitudeError.GraphDataPoints = VisaLte.GetDataOfMagnitudeErroGraph( _SelectedCbwName, _ScfdmaSymbolPosition );
				}
				
				_GraphMagnitudeError.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			// In-band emissions is queried by the selected graph type and unit rather than by
			// symbol position.
			if (_GraphInBandEmissions.Enabled)
			{
				if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC" && ContiguousCC == OnOffSelector.Off && _SelectedMeasCarrier == "SCC1")
				{
				    _GraphInBandEmissions.ReSize(_GetIbEmmGraphInfo_SCC1());
				    _GraphInBandEmissions.GraphDataPoints = VisaLte.GetDataOfBandEmissionsGraph_SCC1( _SelectedCbw_SCC1Name, _SelectedMaGraphType, _SelectedMaUnit, "" );
				}
				else
				{
				    _GraphInBandEmissions.ReSize(_GetIbEmmGraphInfo());
				    _GraphInBandEmissions.GraphDataPoints = VisaLte.GetDataOfBandEmissionsGraph( _SelectedCbwName, _SelectedMaGraphType, _SelectedMaUnit );
				}
				
				_GraphInBandEmissions.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			// Spectrum flatness takes only the bandwidth name.
			if (_GraphSpectrumFlatness.Enabled)
			{
				if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC" && ContiguousCC == OnOffSelector.Off && _SelectedMeasCarrier == "SCC1")
				{
				    _GraphSpectrumFlatness.ReSize(_GetSpectrumFGraphInfo_SCC1());
				    _GraphSpectrumFlatness.GraphDataPoints = VisaLte.GetDataOfGraphSpectrumFlatness_SCC1( _SelectedCbw_SCC1Name, "" );
                }
				else
				{
				    _GraphSpectrumFlatness.ReSize(_GetSpectrumFGraphInfo());
				    _GraphSpectrumFlatness.GraphDataPoints = VisaLte.GetDataOfGraphSpectrumFlatness( _SelectedCbwName );
				}
				
				_GraphSpectrumFlatness.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			}

			// Mirrors the SEM/OBW layout choice in ApplySettings. The PCC fallbacks here use
			// _GetSemGraphInfo and _GetObwGraphInfo rather than the _PCC variants sized there, so
			// a redraw may change the size set at apply time.
			if(ver >= VER_02_08_37B && _SelectedChCoding != "RMC")
			{
			    if(ContiguousCC == OnOffSelector.On)
			    {
    			    if (_GraphSem.Enabled)
				    {
				       _GraphSem.ReSize(_GetSemGraphInfo_ContCC());
				       // In contiguous mode one query takes both the PCC and the SCC1 bandwidth
				       // names. SEM and OBW are drawn with DrawLinePlot2, not DrawLinePlot.
				       _GraphSem.GraphDataPoints = VisaLte.GetDataOfSemGraph_ContCC( _SelectedCbwName, _SelectedCbw_SCC1Name, "" );
				       _GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
    				if (_GraphObw.Enabled)
				    {
				       _GraphObw.ReSize(_GetObwGraphInfo_ContCC());
                       _GraphObw.GraphDataPoints = VisaLte.GetDataOfObwGraph_ContCC( _SelectedCbwName, _SelectedCbw_SCC1Name, "" );
				       _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
				    }
			    }
			    else
			    {
			        // With ContiguousCC Off, any carrier value other than "SCC1" takes the PCC
			        // queries.
			        if(_SelectedMeasCarrier == "SCC1")
			        {
			            if (_GraphSem.Enabled)
				        {
				           _GraphSem.ReSize(_GetSemGraphInfo_SCC1());
				           _GraphSem.GraphDataPoints = VisaLte.GetDataOfSemGraph_SCC1( _SelectedCbw_SCC1Name, "" );
				           _GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                        }
    				    if (_GraphObw.Enabled)
				        {
				           _GraphObw.ReSize(_GetObwGraphInfo_SCC1());
				           _GraphObw.GraphDataPoints = VisaLte.GetDataOfObwGraph_SCC1( _SelectedCbw_SCC1Name, "" );
				           _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
    				    }
			        }
			        else
			        {
				        if (_GraphSem.Enabled)
				        {
				           _GraphSem.ReSize(_GetSemGraphInfo());
				           _GraphSem.GraphDataPoints = VisaLte.GetDataOfSemGraph_PCC( _SelectedCbwName, "" );
				           _GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                        }
    				    if (_GraphObw.Enabled)
				        {
				           _GraphObw.ReSize(_GetObwGraphInfo());
				           _GraphObw.GraphDataPoints = VisaLte.GetDataOfObwGraph_PCC( _SelectedCbwName, "" );
				           _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
    				    }
			        }
			    }
			}
			else
			{
			    if (_GraphSem.Enabled)
				{
				   _GraphSem.ReSize(_GetSemGraphInfo());
				   _GraphSem.GraphDataPoints = VisaLte.GetDataOfSemGraph_PCC( _SelectedCbwName, "" );
				   _GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }
    		    if (_GraphObw.Enabled)
				{
				   _GraphObw.ReSize(_GetObwGraphInfo());
				   _GraphObw.GraphDataPoints = VisaLte.GetDataOfObwGraph_PCC( _SelectedCbwName, "" );
				   _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
    		    }
			}

			// The dedicated per-carrier graphs are drawn on every new-version redraw, whatever the
			// coding or ContiguousCC state. They pass PCC_PARAM or SCC1_PARAM where the main
			// graphs pass an empty string.
			if(ver >= VER_02_08_37B)
			{
			    if(_GraphSem_PCC.Enabled)
			    {
			        _GraphSem_PCC.ReSize(_GetSemGraphInfo_PCC());
				    _GraphSem_PCC.GraphDataPoints = VisaLte.GetDataOfSemGraph_PCC( _SelectedCbwName, PCC_PARAM );
				    _GraphSem_PCC.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			    }
			    if (_GraphObw_PCC.Enabled)
				{
				   _GraphObw_PCC.ReSize(_GetObwGraphInfo_PCC());
				   _GraphObw_PCC.GraphDataPoints = VisaLte.GetDataOfObwGraph_PCC( _SelectedCbwName, PCC_PARAM );
				   _GraphObw_PCC.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
    		    }
			    if(_GraphSem_SCC1.Enabled)
			    {
			        _GraphSem_SCC1.ReSize(_GetSemGraphInfo_SCC1());
				    _GraphSem_SCC1.GraphDataPoints = VisaLte.GetDataOfSemGraph_SCC1( _SelectedCbw_SCC1Name, SCC1_PARAM );
				    _GraphSem_SCC1.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
			    }
			    if (_GraphObw_SCC1.Enabled)
				{
				   _GraphObw_SCC1.ReSize(_GetObwGraphInfo_SCC1());
				   _GraphObw_SCC1.GraphDataPoints = VisaLte.GetDataOfObwGraph_SCC1( _SelectedCbw_SCC1Name, SCC1_PARAM );
				   _GraphObw_SCC1.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
    		    }
    		    // The SCC1 modulation graphs always use SCC1 layouts and the SCC1 bandwidth name.
    		    // This matches the sizing in ApplySettings.
    		    if (_GraphEvm_SCC1.Enabled)
    		    {
    		       _GraphEvm_SCC1.ReSize(_GetEvmGraphInfo_SCC1());
                   _GraphEvm_SCC1.GraphDataPoints = VisaLte.GetDataOfGraphEvm_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, SCC1_PARAM );
                   _GraphEvm_SCC1.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
    		    }
    			// As with the main IQ graph, there is no resize before plotting.
    			if (_GraphIq_SCC1.Enabled)
			    {
			       _GraphIq_SCC1.GraphDataPoints = VisaLte.GetDataOfIQGraph_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, SCC1_PARAM );
			       _GraphIq_SCC1.DrawScatterPlot();
			    }
			    if (_GraphPhaseError_SCC1.Enabled)
			    {
			       _GraphPhaseError_SCC1.ReSize(_GetPErrGraphInfo_SCC1());
                   _GraphPhaseError_SCC1.GraphDataPoints = VisaLte.GetDataOfPhaseErrorGraph_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, SCC1_PARAM );
                   _GraphPhaseError_SCC1.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			    }
			    if (_GraphMagnitudeError_SCC1.Enabled)
			    {
			       _GraphMagnitudeError_SCC1.ReSize(_GetMErrGraphInfo_SCC1());
                   _GraphMagnitudeError_SCC1.GraphDataPoints = VisaLte.GetDataOfMagnitudeErroGraph_SCC1( _SelectedCbw_SCC1Name, _ScfdmaSymbolPosition, SCC1_PARAM );
                   _GraphMagnitudeError_SCC1.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			    }
			    if (_GraphInBandEmissions_SCC1.Enabled)
			    {
			       _GraphInBandEmissions_SCC1.ReSize(_GetIbEmmGraphInfo_SCC1());
                   _GraphInBandEmissions_SCC1.GraphDataPoints = VisaLte.GetDataOfBandEmissionsGraph_SCC1( _SelectedCbw_SCC1Name, _SelectedMaGraphType, _SelectedMaUnit, SCC1_PARAM );
                   _GraphInBandEmissions_SCC1.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			    }
			    if (_GraphSpectrumFlatness_SCC1.Enabled)
			    {
			       _GraphSpectrumFlatness_SCC1.ReSize(_GetSpectrumFGraphInfo_SCC1());
                   _GraphSpectrumFlatness_SCC1.GraphDataPoints = VisaLte.GetDataOfGraphSpectrumFlatness_SCC1( _SelectedCbw_SCC1Name, SCC1_PARAM );
                   _GraphSpectrumFlatness_SCC1.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
			    }
			}
		}
    }
}
