/*
 * Pairs a parameter name with a remote command string; ApplicationId adds a string key, and FirmId
 * adds a numeric key plus an item code built from that key. All fields are readonly, so each entry
 * is fixed once constructed.
 */
using System;

using Framework.SqaAccess;

namespace TrainUSB.Model
{
	internal class ParameterIdTable
	{
		public readonly string Name;
		public readonly string RemoteComannd;

		public ParameterIdTable(string parameterName, string remoteCommand)
		{
			Name = parameterName;
			RemoteComannd = remoteCommand;
		}
	}

	internal class ApplicationId : ParameterIdTable
	{
		public readonly string CorbaKey;

		public ApplicationId(string parameterName, string remoteCommand, string corbaKey) : base(parameterName, remoteCommand)
		{
			CorbaKey = corbaKey;
		}
	}

	internal class FirmId : ParameterIdTable
	{
		public readonly ushort CorbaKey;
		public readonly UscModuleItemCode ItemCode;

		public FirmId(string parameterName, string remoteCommand, ushort corbaKey) : base(parameterName, remoteCommand)
		{
			CorbaKey = corbaKey;
			// The ushort key is widened to uint for UscModuleItemCode, so every ushort value
			// converts without loss.
			ItemCode = new UscModuleItemCode((uint)corbaKey);
		}
	}
}
