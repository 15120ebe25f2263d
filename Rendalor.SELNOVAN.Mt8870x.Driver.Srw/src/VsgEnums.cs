namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// The operating mode of the VSG (MODE: NORMAL, SEQUENCE, FGEN, IDLE).
    /// </summary>
    public enum VsgMode
    {
        Normal,
        Sequence,
        FileGeneration,
        Idle
    }

    /// <summary>
    /// The base band source of the VSG (BBM: CW, ARB).
    /// </summary>
    public enum VsgBaseBandMode
    {
        Cw,
        Arb
    }

    /// <summary>
    /// The polarity of the digital modulation (DM:POL: NORMAL, INVERT).
    /// </summary>
    public enum VsgDmPolarity
    {
        Normal,
        Invert
    }

    /// <summary>
    /// How the sequencer starts (SEQ:EXEC: NORMAL, FORCED).
    /// </summary>
    public enum VsgSequenceExecuteMode
    {
        Normal,
        Forced
    }

    /// <summary>
    /// The synchronization of the combination pattern (SEQ:CPSY: OFF, MASTER, INTSLAVE, EXTSLAVE, PAIRMASTER, PAIRINTSLAVE).
    /// </summary>
    public enum VsgSequenceCombinationPatternSynchronize
    {
        Off,
        Master,
        InternalSlave,
        ExternalSlave,
        PairMaster,
        PairInternalSlave
    }

    /// <summary>
    /// When a sequencer segment ends (SEQ:RX:ENDC: TRIGGER, SNUMBER).
    /// </summary>
    public enum VsgSequenceRxEndCondition
    {
        Trigger,
        Snumber
    }

    /// <summary>
    /// How a sequencer segment repeats (SEQ:RX:RCON: LOOP, NSEGMENT).
    /// </summary>
    public enum VsgSequenceRxRepetitionControl
    {
        Loop,
        Nsegment
    }

    /// <summary>
    /// How a sequencer table repeats (SEQ:RX:GEN:RMOD: CONTINUOUS, SINGLE).
    /// </summary>
    public enum VsgSequenceRxGeneralRepetitionMode
    {
        Continuous,
        Single
    }

    /// <summary>
    /// The trigger source of a sequencer segment (SEQ:RX:TRIG:SOUR: EXTERNAL, VIDEO, WFGEND, WFM1, WFM2, WFM3).
    /// </summary>
    public enum VsgTriggerSource
    {
        External,
        Video,
        WfgEnd,
        Wfm1,
        Wfm2,
        Wfm3
    }

    /// <summary>
    /// ON or OFF (SEQ:RX:WCTR).
    /// </summary>
    public enum VsgOnOff
    {
        On,
        Off
    }

    /// <summary>
    /// How the ARB waveform switches subsections (WAV:SUBS: FIXED).
    /// </summary>
    public enum VsgSubsectionSelection
    {
        @fixed
    }
}
