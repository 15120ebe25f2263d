/*
 * Builds the limit nodes of the measurement configuration in three shapes: an upper and lower
 * limit, a single limit, and a command that sends a whole limits table. The small public classes
 * at the end only fix the branch name of one of these shapes. LimitsTableCommand uses reflection
 * to turn a table object into command text, so the order of values follows the table's double
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// A limit node with an upper (ULIM) and a lower (LLIM) limit.
    /// </summary>
    public class UpperLowerLimitConfig : RemoteCommandBranch
    {
        /// <summary>
        /// Both commands take this branch as parent, so each limit is addressed under the branch
        /// name given to the constructor.
        /// </summary>
        private UpperLimitCommand upperLimitCommand;
        private LowerLimitCommand lowerLimitCommand;

        internal UpperLowerLimitConfig(IRemoteCommandBranch remoteCommandBranchParent, string branchName)
            : base(remoteCommandBranchParent, branchName)
        {
            this.upperLimitCommand = new UpperLimitCommand(this);
            this.lowerLimitCommand = new LowerLimitCommand(this);
        }

        public double UpperLimit
        {
            get { return this.upperLimitCommand.GetValue(); }
            set { this.upperLimitCommand.SetValue(value); }
        }

        public double LowerLimit
        {
            get { return this.lowerLimitCommand.GetValue(); }
            set { this.lowerLimitCommand.SetValue(value); }
        }
    }

    /// <summary>
    /// A limit node with a single limit (LIM).
    /// </summary>
    public class SingleLimitConfig : RemoteCommandBranch
    {
        private LimitCommand limitCommand;

        internal SingleLimitConfig(IRemoteCommandBranch remoteCommandBranchParent, string branchName)
            : base(remoteCommandBranchParent, branchName)
        {
            this.limitCommand = new LimitCommand(this);
        }

        public double Limit
        {
            get { return this.limitCommand.GetValue(); }
            set { this.limitCommand.SetValue(value); }
        }
    }

    /// <summary>
    /// A limit node whose limit command (for example ULIM or LIM) carries a limits table of type TLimits.
    /// </summary>
    public class LimitsTableConfig<TLimits> : RemoteCommandBranch
    {
        private LimitsTableCommand<TLimits> limitsCommand;

        internal LimitsTableConfig(IRemoteCommandBranch remoteCommandBranchParent, string branchName, string commandName)
            : base(remoteCommandBranchParent, branchName)
        {
            // commandName is passed through, so the same class can send its table under ULIM, LIM
            // or another command name.
            this.limitsCommand = new LimitsTableCommand<TLimits>(this, commandName);
        }

        public TLimits Limits
        {
            get { return this.limitsCommand.GetValue(); }
            set { this.limitsCommand.SetValue(value); }
        }
    }

    /// <summary>
    /// Sends a limits table as the comma separated values of its public double properties, base class first and each
    /// class in declaration order (the order its type converter reads them back). A table that counts its limits in
    /// MaxNumberOfLimits sends that many.
    /// </summary>
    internal class LimitsTableCommand<TLimits> : RemoteValueParamCommand<TLimits>
    {
        internal LimitsTableCommand(IRemoteCommandBranch remoteCommandBranchParent, string commandName)
            : base(remoteCommandBranchParent, commandName)
        {
        }

        protected override string ConvertToCommandText(TLimits value)
        {
            return string.Join(",", Values(value));
        }

        /// <summary>
        /// Example: B derives from A, A declares the doubles X and Y, and B declares the double Z
        /// and an int MaxNumberOfLimits of 2. The list is first built as X, Y, Z and then cut to X,
        /// Y.
        /// </summary>
        internal static List<string> Values(TLimits value)
        {
            var types = new List<Type>();
            // Walks from TLimits up to object and inserts each type at the front, so the list ends
            // with the most basic type first.
            for (Type type = typeof(TLimits); type != typeof(object); type = type.BaseType)
            {
                types.Insert(0, type);
            }

            var values = new List<string>();
            foreach (Type type in types)
            {
                // DeclaredOnly keeps each property with the class that declares it, so an
                // inherited double is not sent twice. Properties of other types are skipped.
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (property.PropertyType == typeof(double))
                    {
                        // The invariant culture keeps the decimal point a dot whatever the
                        // machine's culture, so the commas between values stay unambiguous.
                        values.Add(((double)property.GetValue(value, null)).ToString(CultureInfo.InvariantCulture));
                    }
                }
            }

            // GetProperty also finds an inherited MaxNumberOfLimits. Because its value is unboxed
            // as int, that property is never one of the doubles sent.
            PropertyInfo maxNumberOfLimits = typeof(TLimits).GetProperty("MaxNumberOfLimits");
            if (maxNumberOfLimits != null)
            {
                // Math.Min keeps the count within the list: a count of 20 on a table with 14
                // doubles sends all 14. A negative count makes GetRange throw.
                values = values.GetRange(0, Math.Min(values.Count, (int)maxNumberOfLimits.GetValue(value, null)));
            }

            return values;
        }
    }

    /// <summary>
    /// Each of these classes only fixes the branch name of an upper/lower limit node.
    /// </summary>
    public class BtAveragePowerLimitConfig : UpperLowerLimitConfig
    {
        internal BtAveragePowerLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "APOW")
        {
        }
    }

    public class BtDeltaF2MaximumLimitConfig : UpperLowerLimitConfig
    {
        internal BtDeltaF2MaximumLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "F2M")
        {
        }
    }

    public class BtDeltaF2DeltaF1RatioLimitConfig : UpperLowerLimitConfig
    {
        internal BtDeltaF2DeltaF1RatioLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "F21R")
        {
        }
    }

    /// <summary>
    /// These classes only fix the branch name of a single limit node.
    /// </summary>
    public class BleCarrierOffsetLimitConfig : SingleLimitConfig
    {
        internal BleCarrierOffsetLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "CFOF")
        {
        }
    }

    public class BleCarrierDriftLimitConfig : SingleLimitConfig
    {
        internal BleCarrierDriftLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "CDR")
        {
        }
    }

    public class BleInitialCarrierFreqDriftLimitConfig : SingleLimitConfig
    {
        internal BleInitialCarrierFreqDriftLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "IDR")
        {
        }
    }

    public class BtCarrierDriftRateLimitConfig : SingleLimitConfig
    {
        internal BtCarrierDriftRateLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "DRAT")
        {
        }
    }

    /// <summary>
    /// The in-band emissions table is sent under the IBEM branch, with ULIM as its command.
    /// </summary>
    public class BleInBandEmissionsLimitsConfig : LimitsTableConfig<BleInBandEmissionsLimits>
    {
        internal BleInBandEmissionsLimitsConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "IBEM", "ULIM")
        {
        }
    }
}
