using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
    /// <summary>
    /// Interface of remote command branch.
    /// </summary>
    public interface IRemoteCommandBranch
    {
        /// <summary>
        /// Query the panel by using a remote command.
        /// </summary>
        /// <param name="command">Remote command string.</param>
        /// <returns>The result of the query to driver.</returns>
        string Query(string command);

        /// <summary>
        /// Query the panel by using a remote command.
        /// </summary>
        /// <param name="command">Remote command string.</param>
        /// <param name="maxLength">Maximum length of retrieval string (Maximum length of the data to acquire).</param>
        /// <returns>The result of the query to driver.</returns>
        string Query(string command, int maxLength);

        /// <summary>
        /// Query a binary data from the panel by using a remote command.
        /// </summary>
        /// <param name="command">Remote command string.</param>
        /// <returns>Retrieval data.</returns>
        byte[] QueryBinary(string command);

        /// <summary>
        /// Query a binary data from the panel by using a remote command.
        /// </summary>
        /// <param name="command">Remote command string.</param>
        /// <param name="maxBytes">Maximum length of retrieval string (Maximum length of the data to acquire).</param>
        /// <returns>Retrieval data.</returns>
        byte[] QueryBinary(string command, int maxBytes);

        /// <summary>
        /// Write a remote command to the mainframe.
        /// </summary>
        /// <param name="command">Remote command string.</param>
        void Write(string command);

        /// <summary>
        ///  Write a remote command to send to the mainframe.
        ///  If sent using the method, no error check is performed by VISA, Effects SRQ Status.
        /// </summary>
        /// <param name="command">Remote command.</param>
        void WriteAsync(string command);
    }

    /// <summary>
    /// The remote command to control the execute only(No-Query and No-Paramater command).
    /// </summary>
    public interface IRemoteExecuteCommand
    {
        /// <summary>
        /// Execute the command.
        /// </summary>
        void Execute();
    }

    /// <summary>
    /// The remote command of query to control the interface.
    /// </summary>
    /// <typeparam name="T">Driver type to be parsed.</typeparam>
    public interface IRemoteQueryCommand<T>
    {
        /// <summary>
        /// Queries the remote command and get a result from the panel by using the driver.
        /// </summary>
        /// <returns>The result of the query to driver.</returns>
        T Query();

        /// <summary>
        /// Queries the remote command and get a result from the panel by using the driver.
        /// </summary>
        /// <param name="parameters">Params of remote command.</param>
        /// <returns>The result of the query to driver.</returns>
        T Query(params object[] parameters);

        /// <summary>
        /// Queries the blockdata from panel by using the remote command.
        /// </summary>
        /// <returns>The result of the query to driver.</returns>
        T QueryBinary();

        /// <summary>
        /// Queries the blockdata from panel by using the remote command.
        /// </summary>
        /// <param name="parameters">Params of remote command.</param>
        /// <returns>The result of the query to driver.</returns>
        T QueryBinary(params object[] parameters);
    }

    /// <summary>
    /// The remote command of value parameter to control the interface.
    /// </summary>
    /// <typeparam name="TValueType">Data type to set or query the value.</typeparam>
    public interface IRemoteValueParamCommand<TValueType>
    {
        /// <summary>
        /// Query the value from the panel by using remote command.
        /// </summary>
        /// <returns>The result of the query to driver.</returns>
        TValueType GetValue();

        /// <summary>
        /// Set the value to the panel by using remote command.
        /// </summary>
        /// <param name="value">The value of parameter for remote command.</param>
        void SetValue(TValueType value);

        /// <summary>
        /// Set the value to the panel by using remote command.
        /// </summary>
        /// <param name="values">Theve values of parameter for remote command.</param>
        void SetValue(params TValueType[] values);
    }
}
