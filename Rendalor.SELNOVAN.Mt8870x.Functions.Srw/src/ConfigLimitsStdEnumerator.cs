/*
 * Steps through a ConfigLimitsStd by position, reading each MeasurementLimit through its indexer;
 * the owner's Count is read again on every MoveNext rather than stored at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class ConfigLimitsStdEnumerator : IEnumerator<MeasurementLimit>
    {
        private ConfigLimitsStd cls;
        private int index;

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigLimitsStdEnumerator(ConfigLimitsStd cls)
        {
            this.cls = cls;
            // Starts one before the first item, so the first MoveNext moves to index 0; reading
            // Current before that call passes -1 to the indexer.
            this.index = -1;
        }

        #region IEnumerator<T> implementation

        public MeasurementLimit Current
        {
            get { return cls[index]; }
        }

        object IEnumerator.Current
        {
            get { return cls[index]; }
        }

        public void Dispose()
        {
            // Nothing to dispose
        }

        public bool MoveNext()
        {
            index++;
            // With an empty collection the first call returns false.
            return (index < cls.Count) ? true : false;
        }

        public void Reset()
        {
            this.index = -1;
        }
        #endregion IEnumerator<T> implementation

    }
}
