using System;
using System.Linq.Expressions;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
  /// <summary>
  /// Port Segment
  /// </summary>
  public class SegmentPort : BaseSegment
  {
    /// <summary>
    /// State for NbInputPort Property
    /// </summary>
    public bool NbInputPortState = true;
    /// <summary>
    /// State for NbOutputPort Property
    /// </summary>
    public bool NbOutputPortState = true;
    /// <summary>
    /// NbOutputPort
    /// </summary>
    private string _OutputPort;
    /// <summary>
    /// State for Broadcast_OutputPort Property
    /// </summary>
    public bool Broadcast_OutputPortState = true;
    /// <summary>
    /// Broadcast Form instance 
    /// </summary>
    public frmBroadcast OutputPortForm = new frmBroadcast();

    /// <summary>
    /// True/False values for Checkbox on Broadcast Form
    /// </summary>
    public bool port1,port2,port3,port4,port5,port6,port7,port8,port9,port10,port11,port12;
    /// <summary>
    /// Number of times Update_OutputPort is called since the last instrument load.
    /// The port values are only retrieved from the instrument while this is zero.
    /// </summary>
    public int updateCounter;
    
    /// <summary>
    /// Flag to indicate if Load Button is clicked on Applet.xml
    /// </summary>
    public bool IsLoadClicked_apply;
    /// <summary>
    /// Flag to indicate if Load Button is clicked on Applet.xml, but no Apply Button is subsequently clicked
    /// Values in UI not yet applied to instrument therefore pass instrument values directly into UI instead of default values
    /// </summary>
    public bool IsLoadClicked_update;

  //NbInputPort
    #region "NbInputPort"
    /// <summary>
    /// NbInputPort
    /// </summary>
    public SpecificAnalysisControl NbInputPort { get; set; }
    #endregion

  //NbOutputPort
    #region "NbOutputPort"
    /// <summary>
    /// NbOutputPort
    /// </summary>
    [ReNamingAttribute(DisplayedText = "Output Port")]
    public string NbOutputPort
    {
      get { return _OutputPort; }
    }

    /// <summary>
    /// Internal method for setting the Output Port when checkbox(es) is/are ticked
    /// </summary>
    /// <param name="value">value of portstate: Off/Broadcast/PortX</param>
    public void SetOutputPort(string value)
    {
      // The equality check means raising PropertyChanged only when the label really changes, so
      // reapplying the same port string from the dialog or the instrument does not refresh the
      // bound view.
      if (_OutputPort != value)
      {
        _OutputPort = value;
        OnPropertyChanged(() => this.NbOutputPort);
      }
    }
#endregion

    /// <summary>
    /// Broadcast_OutputPort
    /// </summary>
    #region "Broadcast_OutputPort"
    /// <summary>
    /// Sets the label of the button for Broadcast_OutputPort.
    /// </summary>
    [ReNamingAttribute(DisplayedText = "Output Port Setting")]
    public ICommand Broadcast_OutputPort
    {
      get
      {
        // A new command object is built on every read of this property, but each one drives the
        // same OutputPortForm instance, so the dialog keeps its state between openings.
        return new GeneralButtonCommand(
          new Action(() =>
          {
            OutputPortForm.ErrorMsgTitle = "CombiView Spectrum Monitor";
            // This subscribes again every time the button is pressed and nothing here
            // unsubscribes, so after n openings OutputPort_FormClosed runs n times per close; each
            // run reads the same checkboxes and sets the same label.
            OutputPortForm.FormClosed += new System.Windows.Forms.FormClosedEventHandler(OutputPort_FormClosed);
            //update output port's 'updateCounter' and attempt to retreive stored values
            Update_OutputPort();
            //when form is opened, retrieve stored values from Update_OutputPort and update the checkbox values
            OutputPortForm.checkbox1 = port1;
            OutputPortForm.checkbox2 = port2;
            OutputPortForm.checkbox3 = port3;
            OutputPortForm.checkbox4 = port4;
            OutputPortForm.checkbox5 = port5;
            OutputPortForm.checkbox6 = port6;
            OutputPortForm.checkbox7 = port7;
            OutputPortForm.checkbox8 = port8;
            OutputPortForm.checkbox9 = port9;
            OutputPortForm.checkbox10 = port10;
            OutputPortForm.checkbox11 = port11;
            OutputPortForm.checkbox12 = port12;
            // Modal: the closed handler has already stored the ticked boxes into port1 to port12
            // and set the label before ShowDialog returns.
            OutputPortForm.ShowDialog();
        
          }));
      }
    }
    #endregion

    /// <summary>
    /// Retrieves the Output port values from the instrument after applet launch and stores it in the UI (Checkbox1-12)
    /// </summary>
    public void Update_OutputPort()
    {
      //this ensures that the user has not clicked 'Load' without hitting 'Apply'. User may have selected different values in the UI in diff 
      //they selected after hitting 'Load', therefore changing the defautl values of the UI. If the user then presses 'Apply' the changes will not be implemented
      if (IsLoadClicked_update == false)
      {
        //this runs when the applet loads up for the first time, OR when the user has clicked 'Apply', this ensures the UI is always according to the instrument
        //when that happens
        if (updateCounter == 0)
        {
          //test Output Port
          int bb_2, port_2;
          string ports_2;
          // An empty port list means a single port number is reported; a non-empty list means
          // several ports are reported by name.
          VisaNBiot.GetPort(out bb_2, out port_2, out ports_2);
          //Reset Ports to false
          port1 = port2 = port3 = port4 = port5 = port6 = port7 = port8 = port9 = port10 = port11 = port12 = false;
          //Check if line is multiple ports or not
          if (ports_2 == "")
          {
            //Check which port number
            if (port_2 != 13)
            {
              switch (port_2)
              {
                case 01:
                  port1 = true;
                  break;
                case 02:
                  port2 = true;
                  break;
                case 03:
                  port3 = true;
                  break;
                case 04:
                  port4 = true;
                  break;
                case 05:
                  port5 = true;
                  break;
                case 06:
                  port6 = true;
                  break;
                case 07:
                  port7 = true;
                  break;
                case 08:
                  port8 = true;
                  break;
                case 09:
                  port9 = true;
                  break;
                case 10:
                  port10 = true;
                  break;
                case 11:
                  port11 = true;
                  break;
                case 12:
                  port12 = true;
                  break;
                default:
                  break;
              }
            }
          }
          else
          {
            string[] stringSeparators = new string[] { "," };//define the way to separate
            // Example: "PORT1,PORT3" gives port1 and port3 true; entries with spaces or lower case
            // match no case and are ignored.
            string[] ports_Outputport = ports_2.Split(stringSeparators, StringSplitOptions.None);//split port list
            foreach (string pp in ports_Outputport)//search all port numbers in port list
            {
              switch (pp)
              {
                case "PORT1":
                  port1 = true;
                  break;
                case "PORT2":
                  port2 = true;
                  break;
                case "PORT3":
                  port3 = true;
                  break;
                case "PORT4":
                  port4 = true;
                  break;
                case "PORT5":
                  port5 = true;
                  break;
                case "PORT6":
                  port6 = true;
                  break;
                case "PORT7":
                  port7 = true;
                  break;
                case "PORT8":
                  port8 = true;
                  break;
                case "PORT9":
                  port9 = true;
                  break;
                case "PORT10":
                  port10 = true;
                  break;
                case "PORT11":
                  port11 = true;
                  break;
                case "PORT12":
                  port12 = true;
                  break;
              }
            }
          }
          //increment so that this block is only ran once
          //the UI only needs to retrieve the stored values from the instruments once; after the Apply button is pressed.
          updateCounter++;
        }
        else
        {
          // Counting keeps climbing past one; only zero versus non-zero matters, and
          // LoadInstrumentInfo resets it to zero.
          updateCounter++;
        }
      }
    }

    /// <summary>
    /// Event handler for Output Port form close, this updates the OutputPort string field in the UI based on which checkboxes are true
    /// </summary>
    /// <param name="sender">sender argument</param>
    /// <param name="e">form close argument</param>
    private void OutputPort_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
    {
     // Get the checkbox values from the form and store them
      OutputPortForm.Save_Checkboxes(out port1,out port2,out port3,out port4,out port5,out port6,out port7,out port8,out port9,out port10,out port11,out port12);
      //Set string values based on which checkbox values are true/false from form
      if ( port1 != true && port2 != true && port3 != true && port4 != true && port5 != true && port6 != true && port7 != true && port8 != true && port9 != true && port10 != true && port11 != true && port12 != true)
      {
        // No box ticked shows "Off", the same label LoadInstrumentInfo uses for port value 13.
        SetOutputPort("Off");
      }
      else
      {
        //check how many checkboxes are true
        int counter = 0;
        // Each ticked box overwrites result, so when counter is 1 it holds the only ticked port's
        // label, in the same "Port N" spelling as the NbInputPort items.
        string result = "";
        if (port1 == true) { counter++; result = "Port 1"; }
        if (port2 == true) { counter++; result = "Port 2"; }
        if (port3 == true) { counter++; result = "Port 3"; }
        if (port4 == true) { counter++; result = "Port 4"; }
        if (port5 == true) { counter++; result = "Port 5"; }
        if (port6 == true) { counter++; result = "Port 6"; }
        if (port7 == true) { counter++; result = "Port 7"; }
        if (port8 == true) { counter++; result = "Port 8"; }
        if (port9 == true) { counter++; result = "Port 9"; }
        if (port10 == true) { counter++; result = "Port 10"; }
        if (port11 == true) { counter++; result = "Port 11"; }
        if (port12 == true) { counter++; result = "Port 12"; }
        //if only one checkbox is true, set output port label on applet.xml to port number
        if (counter ==1)
        {
          // Example: only box 7 ticked gives counter 1 and the label "Port 7"; boxes 2 and 7 give
          // counter 2 and "Broadcast".
          SetOutputPort(result);
        }
        else
        {
          //else set it to broadcast if more than one checkbox is true
          SetOutputPort("Broadcast");
        }
      }
    }
    /// <summary>
    /// Constructor
    /// </summary>
    public SegmentPort()
            : base("Port")
        {
          // The item order fixes the index SelectFirstItem picks, so "Port 1" is the default;
          // "Off" matches the text LoadInstrumentInfo selects when the instrument reports 13.
          NbInputPort = Ar2ComboBox.Create("Input Port", new object[] {"Port 1", "Port 2", "Port 3", "Port 4", "Port 5", "Port 6", "Port 7", "Port 8", "Port 9", "Port 10", "Port 11", "Port 12", "Off" });
          ExSpecificAnalysisControl.SelectFirstItem(NbInputPort);
        }

        /// <summary>
        /// Sets Property color.
        /// </summary>
        override public void SetPropertyStateColor()
        {
          // NbOutputPort has only a getter, so colouring goes through the property expression and
          // not a settable control.
          SetPropertyStateColor<SpecificAnalysisControl>(() => this.NbInputPort, NbInputPortState);
          SetPropertyStateColor<string>(() => this.NbOutputPort, NbOutputPortState);
    }

        /// <summary>
        /// Initialize Property color.
        /// </summary>
        override public void InitPropertyState()
        {
          NbInputPortState = true;
          NbOutputPortState = true;

    }


  #region Load/Save Applet settings

    /// <summary>
  /// Load applet settings.
  /// </summary>
  public void LoadSettings()
  {
  }

    /// <summary>
    /// Load Instrument information.
    /// This method is used if there is information from the instrument controller.
    /// </summary>
    public void LoadInstrumentInfo()
    {

      //get the value of the controller and assign it 
      int bb, port;
      string ports;
      // bb carries the input port and port/ports the output port, using the same single-number or
      // list convention as Update_OutputPort.
      VisaNBiot.GetNbIotPort(out bb, out port, out ports);

      if (bb != 13)
      {
        // Example: bb 5 selects the item "Port 5"; the text must match the items built in the
        // constructor exactly.
        ExSpecificAnalysisControl.SelectItemByValue(NbInputPort, "Port " + bb);
      }
      else
      {
        ExSpecificAnalysisControl.SelectItemByValue(NbInputPort, "Off");
      }
      //Update Output port based on value from instrument
      //First set broadcast counter to zero to prepare the GUI to check what the instrument value is
      updateCounter = 0;
      if (ports == "")//if only one port selected
      {
        if (port != 13)//if port is assigned
        {
          switch (port)
          {
            case 1:
              SetOutputPort("Port 1");
              break;
            case 2:
              SetOutputPort("Port 2");
              break;
            case 3:
              SetOutputPort("Port 3");
              break;
            case 4:
              SetOutputPort("Port 4");
              break;
            case 5:
              SetOutputPort("Port 5");
              break;
            case 6:
              SetOutputPort("Port 6");
              break;
            case 7:
              SetOutputPort("Port 7");
              break;
            case 8:
              SetOutputPort("Port 8");
              break;
            case 9:
              SetOutputPort("Port 9");
              break;
            case 10:
              SetOutputPort("Port 10");
              break;
            case 11:
              SetOutputPort("Port 11");
              break;
            case 12:
              SetOutputPort("Port 12");
              break;
            // Values outside 1 to 12, other than 13, leave the previous label unchanged.
            default:
              break;
          }
        }
        else
        {
          SetOutputPort("Off");
        }
      }
      else
      {
        // Any non-empty port list shows "Broadcast", without checking how many ports are in it.
        SetOutputPort("Broadcast");
      }
    }
  }
  #endregion
}
