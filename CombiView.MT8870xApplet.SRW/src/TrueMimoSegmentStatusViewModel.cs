/*
 * Holds the display state of one segment: its number, a bracketed label, an IP address and a
 * connection flag. Property changes are raised through PropertyChanged so bound views refresh. The
 * connection flag drives the computed State and Background values, which are re-announced whenever
 * the flag changes. IP checking is exposed through IDataErrorInfo: the indexer and Error both call
 * ValidateIpAddress, so they report the same message.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class TrueMimoSegmentStatusViewModel : INotifyPropertyChanged, IDataErrorInfo
    {
        public TrueMimoSegmentStatusViewModel(int segmentNumber, string ipAddress, bool isConnected)
        {
            SegmentNumber = segmentNumber;
            // The label wraps the number in brackets, so segment 3 shows as "[3]".
            Segment = string.Format("[{0}]", segmentNumber);
            IpAddress = ipAddress;

            // The field starts false, so passing false raises nothing, and passing true raises the
            // three notifications before any handler can be attached.
            IsConnected = isConnected;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string prop)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        #endregion

        public int SegmentNumber
        {
            get;
            private set;
        }

        private string segment = "";
        public string Segment
        {
            get { return segment; }
            set
            {
                if (segment != value)
                {
                    segment = value;
                    OnPropertyChanged("Segment");
                }
            }
        }

        private string ipAddress = "0.0.0.0";
        public string IpAddress
        {
            get { return ipAddress; }
            set
            {
                if (ipAddress != value)
                {
                    ipAddress = value;
                    OnPropertyChanged("IpAddress");
                }
            }
        }

        private bool isConnected;
        /// <summary>
        /// The setter is private and is called only from the constructor, so the connection state
        /// stays fixed after construction.
        /// </summary>
        private bool IsConnected
        {
            get { return isConnected; }
            set
            {
                if (isConnected != value)
                {
                    isConnected = value;
                    OnPropertyChanged("IsConnected");
                    // State and Background are computed from the flag, so they must be announced
                    // together with it.
                    OnPropertyChanged("State");
                    OnPropertyChanged("Background");
                }
            }
        }

        public string State
        {
            get
            {
                if (IsConnected)
                {
                    return "Connected";
                }

                return "Not Connected";
            }
        }

        public string Background
        {
            get
            {
                // Background returns a color name as a string, chosen by the same flag as State.
                if (IsConnected)
                {
                    return "PaleGreen";
                }

                return "PeachPuff";
            }
        }

        public int ErrorCode
        {
            get;
            set;
        }
        public string this[string propertyName]
        {
            get
            {
                // Only IpAddress is checked; any other name returns an empty string, which means
                // no error.
                if (propertyName == "IpAddress")
                {
                    return ValidateIpAddress();
                }

                return string.Empty;
            }
        }

        public string Error
        {
            get
            {
                string errors = string.Empty;
                string ipResults = ValidateIpAddress();

                if (!string.IsNullOrEmpty(ipResults))
                {
                    errors += string.Format("{0}\r\n", ipResults);
                }

                // There is at most one message, so the CRLF appended above is always trimmed off,
                // leaving the message alone or an empty string.
                return errors.TrimEnd(new char[] { '\r', '\n' });
            }
        }

        public string ValidateIpAddress()
        {
            string[] numbers;
            int value = 0;

            numbers = IpAddress.Split(new char[] { '.'});

            // "10.0.0" splits into three parts and "1.2.3.4.5" into five, so both are rejected
            // here.
            if (numbers.Length != 4)
            {
                return "The format of the IP address is invalid.";
            }

            for (int i = 0; i < 4; i++)
            {
                // Empty parts, as in "1..2.3", fail to parse.
                if (int.TryParse(numbers[i], out value) == false)
                {
                    return "The format of the IP address is invalid.";
                }

                if ((value < 0) || (value > 255))
                {
                    return "The format of the IP address is invalid.";
                }
            }

            return string.Empty;
        }
    }
}
