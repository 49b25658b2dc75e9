using Framework.SqaAccess;

namespace TrainPCIe.Model
{
	/// <summary>
	/// A parameter's name and the remote command that sets it. Converts to its name where a
	/// parameter key is expected.
	/// </summary>
	internal class ParameterIdTable
	{
		public readonly string Name;
		public readonly string RemoteComannd;

		public ParameterIdTable(string parameterName, string remoteCommand)
		{
			Name = parameterName;
			RemoteComannd = remoteCommand;
		}

		public static implicit operator string(ParameterIdTable id)
		{
			return id.Name;
		}
	}

	/// <summary>
	/// A parameter of the main application, addressed by its key.
	/// </summary>
	internal class ApplicationId : ParameterIdTable
	{
		public readonly string CorbaKey;

		public ApplicationId(string parameterName, string remoteCommand, string corbaKey) : base(parameterName, remoteCommand)
		{
			CorbaKey = corbaKey;
		}
	}

	/// <summary>
	/// A firmware parameter, addressed by its module item code.
	/// </summary>
	internal class FirmId : ParameterIdTable
	{
		public readonly ushort CorbaKey;
		public readonly UscModuleItemCode ItemCode;

		public FirmId(string parameterName, string remoteCommand, ushort corbaKey) : base(parameterName, remoteCommand)
		{
			CorbaKey = corbaKey;
			ItemCode = new UscModuleItemCode(corbaKey);
		}
	}
}
