using Framework.SqaAccess;
using Xunit;

namespace Tests.Stubs
{
    /// <summary>
    /// Reads a parameter through the Framework's SQA client from the SQA-server stand-in (stubs/SqaAccess).
    /// </summary>
    public class SqaTests
    {
        [Fact]
        public void ParameterIsReadBackByCallback()
        {
            MP1900AConts.ConnectToSqa("localhost", "Unit1");
            try
            {
                IClient client = MP1900AConts.Client;
                USC usc = new USC(1, 2);
                Assert.True(client.SetRealValue(usc, "INPUT_DATA_DATATHRESHOLD", 3, -0.125m));

                var info = client.GetParameterContents(usc, "INPUT_DATA_DATATHRESHOLD");

                Assert.Equal(-0.125m, info.Contents.Numeric.Value);
                // The limit comes from the stand-in's data file.
                Assert.Equal(3.3m, info.Contents.Numeric.Maximum);
            }
            finally
            {
                MP1900AConts.Disconnect();
            }
        }
    }
}
