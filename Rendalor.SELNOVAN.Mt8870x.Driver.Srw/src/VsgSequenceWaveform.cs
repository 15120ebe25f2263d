using System.Globalization;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The waveform patterns of the sequencer combination patterns (SEQ:WAV). Every command names the combination
    /// pattern and the pattern first, for example "SEQ:WAV:REP 1,2,5".
    /// </summary>
    public class VsgSequenceWaveform : RemoteCommandBranch
    {
        private ValueParamCommand<string> patternCommand;
        private ValueParamCommand<string> deletePatternCommand;
        private ValueParamCommand<string> endConditionCommand;
        private ValueParamCommand<string> repeatCommand;
        private ValueParamCommand<string> triggerCommand;

        internal VsgSequenceWaveform(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WAV")
        {
            this.patternCommand = new ValueParamCommand<string>(this, "PATT");
            this.deletePatternCommand = new ValueParamCommand<string>(this, "PATT:DEL");
            this.endConditionCommand = new ValueParamCommand<string>(this, "ENDC");
            this.repeatCommand = new ValueParamCommand<string>(this, "REP");
            this.triggerCommand = new ValueParamCommand<string>(this, "TRIG");
        }

        /// <summary>
        /// Sets a pattern to a pattern (group) of a waveform file in the ARB memory.
        /// </summary>
        public void SetPattern(int combinationPatternNumber, int patternNumber, string filename, int index)
        {
            this.patternCommand.SetValue(Text(combinationPatternNumber), Text(patternNumber), "\"" + filename + "\"", Text(index));
        }

        public void DeletePattern(int combinationPatternNumber, int patternNumber)
        {
            this.deletePatternCommand.SetValue(Text(combinationPatternNumber), Text(patternNumber));
        }

        public void SetEndCondition(int combinationPatternNumber, int patternNumber, VsgSequenceWaveformEndCondition endCondition)
        {
            string token = endCondition == VsgSequenceWaveformEndCondition.Trigger ? "TRIGGER"
                : endCondition == VsgSequenceWaveformEndCondition.Repeat ? "REPEAT" : "CONTINUOUS";
            this.endConditionCommand.SetValue(Text(combinationPatternNumber), Text(patternNumber), token);
        }

        public void SetRepeat(int combinationPatternNumber, int patternNumber, int repeat)
        {
            this.repeatCommand.SetValue(Text(combinationPatternNumber), Text(patternNumber), Text(repeat));
        }

        /// <summary>
        /// Whether the pattern waits for a trigger.
        /// </summary>
        public void SetTrigger(int combinationPatternNumber, int patternNumber, bool state)
        {
            this.triggerCommand.SetValue(Text(combinationPatternNumber), Text(patternNumber), state ? "ON" : "OFF");
        }

        private static string Text(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// When a sequencer pattern ends (SEQ:WAV:ENDC: TRIGGER, REPEAT, CONTINUOUS).
    /// </summary>
    public enum VsgSequenceWaveformEndCondition
    {
        Trigger,
        Repeat,
        ContinuousWaveformSequence
    }
}
