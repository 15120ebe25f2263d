using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Remote command for setting the True Mimo IP address
	/// Command:
	///		":IP"
	/// </summary>
	internal class TrueMimoIpAddressCommand : RemoteParamCommand<string>
	{

		/// <summary>
		///  Initializes a new instance of the <see cref="TrueMimoIpAddressCommand" /> class.
		/// </summary>
		/// <param name="remoteCommandParentBranch">The remote command parent branch.</param>
		internal TrueMimoIpAddressCommand(IRemoteCommandBranch remoteCommandParentBranch)
			: base(remoteCommandParentBranch, "IP")
		{
		}

		/// <summary>
		/// Client must be implement this method to create the command string for setting
		/// the True Mimo IP address parameter: 
		/// </summary>
		/// <param name="parameters">List of parameters</param>
		/// <returns>Command</returns>
		protected override string CreateCommandString(params string[] parameters)
		{
			return CreateCommandString(":{0} \"{1}\"", parameters);
		}

		/// <summary>
		/// Creates the command string.
		/// </summary>
		/// <param name="commandFormat">The command format.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns></returns>
		protected string CreateCommandString(string commandFormat, params string[] parameters)
		{
			// the parameters are specified on the command line separated by commas
			string parameterString = string.Empty;
			// Parameters are joined with ", " in order, so ("a", "b") becomes "a, b". An empty
			// array leaves the string empty.
			foreach (string param in parameters)
			{
				// An empty or null element in first place is replaced by the next one, so ("",
				// "b") gives "b" rather than ", b".
				if (string.IsNullOrEmpty(parameterString))
				{
				    parameterString = param;
				}
				else
				{
				    parameterString = parameterString + ", " + param;
				}
			}

			// format the combined string and create
			return string.Format(commandFormat, this.CommandName, parameterString);
		}

		/// <summary>
		/// Client must implement this method to query and parse
        /// the True Mimo IP address
		/// </summary>
		/// <returns></returns>
		protected override string GetAndParseResponse()
		{
            return this.GetAndParseResponse(string.Format(":{0}?", this.CommandName));
        }

        /// <summary>
        /// Gets and parses a response string, converting it to upper case
        /// </summary>
        /// <param name="queryCommand">The query command.</param>
        /// <returns>The response string in upper case</returns>
        protected string GetAndParseResponse(string queryCommand)
        {
            // The reply is upper-cased before it is returned, so callers comparing it must use
            // upper-case text.
            string value = this.RemoteCommandBranch.Query(queryCommand);
            return value.ToUpper();
        }
		
	}
}
