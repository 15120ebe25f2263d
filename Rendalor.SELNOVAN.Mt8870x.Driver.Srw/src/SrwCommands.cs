namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// A setting with one value (or a list of values) of type TValue: ":NAME value" and ":NAME?".
    /// </summary>
    internal class ValueParamCommand<TValue> : RemoteValueParamCommand<TValue>
    {
        internal ValueParamCommand(IRemoteCommandBranch remoteCommandBranchParent, string commandName)
            : base(remoteCommandBranchParent, commandName)
        {
        }
    }

    /// <summary>
    /// An ON/OFF setting: ":NAME ON|OFF" and ":NAME?".
    /// </summary>
    internal class BoolParamCommand : RemoteBoolParamCommand
    {
        internal BoolParamCommand(IRemoteCommandBranch remoteCommandBranchParent, string commandName)
            : base(remoteCommandBranchParent, commandName)
        {
        }
    }

    /// <summary>
    /// A setting that takes one of the tokens given by Map.
    /// </summary>
    internal class EnumParamCommand<TEnum> : RemoteEnumParamCommand<TEnum>
    {
        internal EnumParamCommand(IRemoteCommandBranch remoteCommandBranchParent, string commandName)
            : base(remoteCommandBranchParent, commandName)
        {
        }

        internal EnumParamCommand<TEnum> Map(string token, TEnum value)
        {
            AddEnumMapping(token, value);
            return this;
        }
    }

    /// <summary>
    /// A command without parameters: ":NAME".
    /// </summary>
    internal class ExecuteCommand : RemoteExecuteCommand
    {
        internal ExecuteCommand(IRemoteCommandBranch remoteCommandBranchParent, string commandName)
            : base(remoteCommandBranchParent, commandName)
        {
        }
    }

    /// <summary>
    /// A query whose reply the TValue type converter parses: ":NAME? parameters".
    /// </summary>
    internal class QueryCommand<TValue> : RemoteQueryCommand<TValue>
    {
        internal QueryCommand(IRemoteCommandBranch remoteCommandBranchParent, string commandName)
            : base(remoteCommandBranchParent, commandName)
        {
        }
    }
}
