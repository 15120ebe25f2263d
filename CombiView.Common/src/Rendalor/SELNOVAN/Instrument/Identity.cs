using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Manager;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Instrument
{
    /// <summary>
    /// Identity fields come from a comma-separated *IDN? response of at least four items. Equality
    /// and text form use those fields, and Module when present, hashing only the first four, but
    /// never Resource or Type.
    /// </summary>
    [Serializable()]
    public class Identity
    {
        private List<Identity> children;
        private IComparer<Identity> childComparer;
        /// <summary>
        /// This field is skipped by binary serialization, and the property that exposes it is
        /// skipped by XML serialization. After either kind of deserialization it is null until set.
        /// </summary>
        [NonSerialized]
        private InstrumentManager instrumentManager;

        /// <summary>
        /// Every field is empty here and the type is Unknown. Derived types fill them in through
        /// the protected setters.
        /// </summary>
        protected Identity()
            : this(string.Empty, string.Empty, string.Empty, string.Empty, InstrumentType.Unknown)
        {
        }

        protected Identity(string company, string model, string serial, string version)
            : this(company, model, serial, version, InstrumentType.Real)
        {
        }

        protected Identity(string company, string model, string serial, string version, InstrumentType type)
            : this(company, model, serial, version, type, null)
        {
        }

        protected Identity(string company, string model, string serial, string version, InstrumentType type, IComparer<Identity> childComparer)
        {
            this.Company = company;
            this.Model = model;
            this.Serial = serial;
            this.Version = version;
            this.Type = type;
            // Parent starts out null and is assigned afterwards through its public setter.
            this.Parent = null;
            this.children = new List<Identity>();
            this.childComparer = childComparer;
        }

        private Identity(string idnString, IComparer<Identity> childComparer)
            : this(idnString, "NoVISAResourceAllocated", InstrumentType.Real, childComparer)
        {
        }

        private Identity(string idnString, string resourceString, IComparer<Identity> childComparer)
            : this(idnString, resourceString, InstrumentType.Real, childComparer)
        {
        }

        private Identity(string idnString, InstrumentType type, IComparer<Identity> childComparer)
            : this(idnString, "NoVISAResourceAllocated", type, childComparer)
        {
        }

        /// <summary>
        /// this() first sets every field to empty and the type to Unknown. CreateProperties then
        /// overwrites the fields and the type, and the resource and comparer are applied last.
        /// </summary>
        private Identity(string idnString, string resourceString, InstrumentType type, IComparer<Identity> childComparer)
            : this()
        {
            this.CreateProperties(idnString, type);
            this.Resource = resourceString;
            this.childComparer = childComparer;
        }

        // The identity strings Mfg-ID, Model-Code, Serial-Number, and Version-Number uniquely
        // identify the instrument.  They correspond to the Company, Model, Serial, and Version strings.
        public string Company { get; protected set; }
        public string Model { get; protected set; }
        public string Serial { get; protected set; }
        public string Version { get; protected set; }

        // Only MU instruments will have a Module value
        public string Module { get; protected set; }

        // HiSLIP:TCPIP1::10.128.134.57::hislip0::INSTR
        // TCPIP::10.0.0.0::INSTR
        // GPIB::6::0::INSTR
        // ASRL::1::INSTR
        // USB::0x0b33::0x0005::07004::INSTR
        // Based on the resource string, not all of the the properties listed for IdentityEqualityComparer class
        //  will be used when comparing Identities.  The intent for these properties is so that a static (enabled)
        //  instrument created by the InstrumentManager will be synced with a dynamic (detected) instrument also 
        //  created by the InstrumentManager. The object equality of their Identities is so that configurations created
        //  with these types may be compared at a later date.
        //  Based on the resource string, use of IdentityEqualityComparer class for equality checking will dictate
        //  what properties will be used in the comparison
        public string Resource { get; protected set; }

        // Types of instruments wil include Unknown, Real, Dummy, Simulated
        public InstrumentType Type { get; protected set; }

        // All instruments will have a parent except the NetworkAnalyzer static instrument
        public Identity Parent { get; set; }
        [XmlIgnore]
        public InstrumentManager InstrumentManager { get { return this.instrumentManager; } set { this.instrumentManager = value; } }
        public ReadOnlyCollection<Identity> Children
        {
            get
            {
                // A new wrapper is made on every call, but it wraps the live list. Children added
                // later are visible through a wrapper taken earlier.
                return new ReadOnlyCollection<Identity>(children);
            }
        }
        public IComparer<Identity> ChildComparer
        {
            get { return childComparer; }
            protected set { childComparer = value; }
        }

        /// <summary>
        /// This is the exact negation of ==, including its null handling.
        /// </summary>
        public static bool operator !=(Identity obj1, Identity obj2)
        {
            return !(obj1 == obj2);
        }

        public static Identity Create(string idnString)
        {
            return Create(idnString, (IComparer<Identity>)null);
        }

        public static Identity Create(string idnString, IComparer<Identity> childComparer)
        {
            // Creating without a resource leaves the placeholder resource from the private
            // constructor.
            ThrowExceptionIfIDNResponseEmpty(idnString);
            return new Identity(idnString, childComparer);
        }

        public static Identity Create(string idnString, string resource)
        {
            return Create(idnString, resource, null);
        }

        /// <summary>
        /// Only this overload checks the resource. The others use "NoVISAResourceAllocated".
        /// </summary>
        public static Identity Create(string idnString, string resource, IComparer<Identity> childComparer)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);
            ThrowExceptionIfVISAResourceEmpty(resource);
            return new Identity(idnString, resource, childComparer);
        }

        public static Identity CreateSimulated(string idnString)
        {
            return CreateSimulated(idnString, null);
        }

        public static Identity CreateSimulated(string idnString, IComparer<Identity> childComparer)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);
            return new Identity(idnString, InstrumentType.Simulated, childComparer);
        }

        public static Identity CreateDummy(string idnString)
        {
            return CreateDummy(idnString, null);
        }

        /// <summary>
        /// Dummy identities always get "NoVISAResourceAllocated" as their resource.
        /// </summary>
        public static Identity CreateDummy(string idnString, IComparer<Identity> childComparer)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);
            return new Identity(idnString, "NoVISAResourceAllocated", InstrumentType.Dummy, childComparer);
        }

        // Identities are used for uniquely identifying instruments and their children
        public static bool operator ==(Identity obj1, Identity obj2)
        {
            // It is possible both object are null which is allowed
            if ((object)obj1 == null && (object)obj2 == null)
                return true;

            // However, if only one is null, they are not equal
            if ((object)obj1 == null || (object)obj2 == null)
                return false;

            // Module joins the comparison only when both sides have one. If either lacks it, four
            // matching fields are enough, so "A,B,C,D" equals "A,B,C,D,M1".
            if (!string.IsNullOrWhiteSpace(obj1.Module) && !string.IsNullOrWhiteSpace(obj2.Module))
                return obj1.Company == obj2.Company && obj1.Model == obj2.Model && obj1.Serial == obj2.Serial && obj1.Version == obj2.Version && obj1.Module == obj2.Module;
            else
                return obj1.Company == obj2.Company && obj1.Model == obj2.Model && obj1.Serial == obj2.Serial && obj1.Version == obj2.Version;
        }

        public bool IsRegularExpressionOf(Identity obj1)
        {
            if ((object)obj1 == null)
                return false;

            // Each field of this identity is used as a regular expression pattern against the
            // matching field of obj1. Match is not anchored, so a pattern like "MU88" succeeds
            // anywhere inside the other Model unless it carries ^ and $.
            System.Text.RegularExpressions.Regex MatchCompany = new System.Text.RegularExpressions.Regex(this.Company);
            System.Text.RegularExpressions.Regex MatchModel = new System.Text.RegularExpressions.Regex(this.Model);
            System.Text.RegularExpressions.Regex MatchSerial = new System.Text.RegularExpressions.Regex(this.Serial);
            System.Text.RegularExpressions.Regex MatchVersion = new System.Text.RegularExpressions.Regex(this.Version);

            // Module is tested only when this pattern identity has one. Otherwise obj1's Module is
            // ignored.
            if (!string.IsNullOrWhiteSpace(Module))
            {
                System.Text.RegularExpressions.Regex MatchModule = new System.Text.RegularExpressions.Regex(this.Module);
                return MatchCompany.Match(obj1.Company).Success && MatchModel.Match(obj1.Model).Success && MatchSerial.Match(obj1.Serial).Success && MatchVersion.Match(obj1.Version).Success && obj1.Module != null && MatchModule.Match(obj1.Module).Success;
            }
            else
                return MatchCompany.Match(obj1.Company).Success && MatchModel.Match(obj1.Model).Success && MatchSerial.Match(obj1.Serial).Success && MatchVersion.Match(obj1.Version).Success;
        }

        // Needed to add for configuration storage and serialization to set instruments to match a created configuration file
        public override String ToString()
        {
            string toStringResult = "";

            // Module appears in the text only for Models starting with "MU88700" (ordinal,
            // case-sensitive). Any other Model gives four comma-joined fields even when a Module
            // was parsed.
            if (!string.IsNullOrWhiteSpace(Module) && this.Model.StartsWith("MU88700", StringComparison.Ordinal))
            {
                toStringResult = String.Join(",", this.Company, this.Model, this.Serial, this.Version, this.Module);
            }
            else
            {
                toStringResult = String.Join(",", this.Company, this.Model, this.Serial, this.Version);
            }
            return toStringResult;
        }

        // Needed to add for configuration storage and serialization to set instruments to match a created configuration file
        public override bool Equals(object obj)
        {
            return this.Equals(obj as Identity);
        }

        // Needed to add for configuration storage and serialization to set instruments to match a created configuration file
        public bool Equals(Identity obj)
        {
            // If identity is null then they are not equal
            if ((object)obj == null)
                return false;

            // Equality is defined entirely by operator ==.
            return this == obj;
        }

        // Children are never passed to these constructors and must be
        // added after creation if it's needed
        public void AddChild(Identity child)
        {
            if (child == null)
                throw new ArgumentNullException("child");

            // Contains uses Equals, which goes through ==. A different instance with the same
            // identity fields counts as a duplicate and is rejected.
            if (children.Contains(child))
                throw new ArgumentException("The instrument already contains this child.");

            // The child's Parent is not set here. Callers assign it separately.
            this.children.Add(child);
        }

        public override int GetHashCode()
        {
            // Module is left out of the hash, because == may ignore it when only one side has one.
            return this.Company.GetHashCode() ^ this.Model.GetHashCode() ^ this.Serial.GetHashCode() ^ this.Version.GetHashCode();
        }

        protected static string[] ParseIDNString(string idnString)
        {
            // The split is on every comma, so a comma inside a field shifts the later fields
            // along.
            var identityParts = idnString.Split(',');
            ThrowExceptionIfMissingParts(identityParts);
            return identityParts;
        }

        protected static void ThrowExceptionIfIDNResponseEmpty(string idnString)
        {
            if (string.IsNullOrWhiteSpace(idnString))
                throw new ArgumentNullException("idnString", "The idn string response must not be null or empty. It must contain all 4 items of the *IDN? response");
        }

        protected static void ThrowExceptionIfVISAResourceEmpty(string resourceString)
        {
            if (string.IsNullOrWhiteSpace(resourceString))
                throw new ArgumentNullException("resourceString", "The VISA resource string response must not be null or empty.");
        }

        protected void CreateProperties(string idnString, InstrumentType type)
        {
            string[] identityParts = ParseIDNString(idnString);
            // A fifth part becomes Module and any further parts are dropped. With four parts
            // Module stays null. Every part is trimmed, so " X , Y ,Z,1.0" gives Company "X" and
            // Model "Y".
            if (identityParts.Length > 4)
            {
                this.Company = identityParts[0].Trim();
                this.Model = identityParts[1].Trim();
                this.Serial = identityParts[2].Trim();
                this.Version = identityParts[3].Trim();
                this.Module = identityParts[4].Trim();
            }
            else
            {
                this.Company = identityParts[0].Trim();
                this.Model = identityParts[1].Trim();
                this.Serial = identityParts[2].Trim();
                this.Version = identityParts[3].Trim();
            }
            this.Type = type;
        }

        private static void ThrowExceptionIfMissingParts(string[] identityParts)
        {
            // Fewer than four parts is rejected here. The null or whitespace check has already run
            // before this split is reached.
            if (identityParts.Length < 4)
                throw new ArgumentException("The idn string response must not be null or empty. It must contain all 4 items of the *IDN? response");
        }
    }
}
