/*
 * Extends Identity with an instrument's VISA connection name, software and option strings, and an
 * active flag; the first four constructor strings go to Identity, and isActive defaults to true.
 */
using System;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    public class ActiveInstrument : Identity
    {
        #region Public Properties

        public String VisaSrcName { get; set; }

        public String Soft { get; set; }

        public String Option { get; set; }

        public Boolean IsActive { get; set; }

        #endregion Public Properties

        #region Constructors

        public ActiveInstrument(String company, String model, String serial, String version, String connectInfo, String soft, String option, bool isActive = true)
            : base(company, model, serial, version)
        {
            // The connectInfo argument is what gets stored as VisaSrcName.
            VisaSrcName = connectInfo;
            Soft = soft;
            Option = option;
            IsActive = isActive;
        }

        #endregion Constructors
    }
}
