// Draft: becomes RemoteStandInTests.cs once the Framework compiles.
using Framework;
using Xunit;

namespace Tests.Stubs
{
    public class RemoteStandInTests
    {
        [Fact]
        public void SettingSentToAModuleIsReadBackThroughTheStandInInstrument()
        {
            Remotes.AddUnit("No.1");
            Remotes.SetTerminator("No.1", Remotes.TERM.CRLF);
            Assert.NotEmpty(Remotes.GetDevices("No.1"));
            Assert.Equal(Remotes.RET.SUCCESS, Remotes.Connect("No.1", 0));
            try
            {
                string rcv = "";
                Remotes.Send("No.1", ":SOURce:PATTern:TYPE PRBS", ":MOD:ID 1,3;", 3000);
                Remotes.Query("No.1", ":SOUR:PATT:TYPE?", ":MOD:ID 1,3;", ref rcv, 3000);
                Assert.Equal("PRBS", rcv);
                // The ID header must go out again when the module changes: module 4 holds no value.
                Assert.Throws<Remotes.RemoteElementException>(
                    () => Remotes.Query("No.1", ":SOUR:PATT:TYPE?", ":MOD:ID 1,4;", ref rcv, 1000));
            }
            finally
            {
                Remotes.Disconnect("No.1");
            }
        }
    }
}
