/*
 * Sends a command named by Key to a module, after MakeArgument turns the text into the command
 * argument; querying is not supported.
 */
using System;
using Framework.Param;
using Framework.SqaAccess;
using Framework.SqaAccess.Parameter;

namespace Framework.SqaAccess
{
    /// <summary>
    /// Execute Command to direct module access
    /// </summary>
    public class DirectModuleAccess_Execute : DirectModuleAccess_Parameter
    {
        public DirectModuleAccess_Execute(string key,
            Func<string, string> make_argument)
            : base(key)
        {
            // A null delegate falls back to passing the text through unchanged.
            MakeArgument = make_argument ??
                (text => text);
        }

        public Func<string, string> MakeArgument { get; set; }

        public override bool Send(USC usc, string text)
        {
            var argument = MakeArgument(text);
            return MP1900AClient.ExecuteCommand(usc, Key, argument);
        }

        public override string Query(USC usc)
        {
            // This always throws, so this access can only be used through Send.
            throw new InvalidOperationException(
                "Cannot use ExecuteCommand to query data.");
        }
    } // public class DirectModuleAccess_Execute : DirectModuleAccess_Parameter
}
