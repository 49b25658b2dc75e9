/*
 * Round-trips a four-column mask table through ModelFileUtil: WriteIniFile stores it under a
 * title, then ReadIniFile returns the version and rows and GetTitle reads the title back. The
 * temporary file is deleted in finally, even when an assertion fails.
 */
using System.Collections.Generic;
using System.IO;
using ElleVan.Model;
using Xunit;

namespace Tests.Stubs
{
    public class IniFileTests
    {
        [Fact]
        public void MaskFileWrittenAsIniIsReadBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "mask-test.ini");
            List<List<string>> columns = new List<List<string>>
            {
                new List<string> { "1000" }, new List<string> { "0.5" },
                new List<string> { "0.75" }, new List<string> { "0.25" },
            };
            try
            {
                Assert.True(ModelFileUtil.WriteIniFile(file, columns, "Mask A"));
                ModelFileUtil.MaskFileVersion version;
                List<List<string>> rows;
                ModelFileUtil.ReadIniFile(file, out version, out rows);
                Assert.Equal("Mask A", ModelFileUtil.GetTitle(file));
                // The write call passes no version, so a file written this way must read back as
                // FOR_MX183000A_VER1.
                Assert.Equal(ModelFileUtil.MaskFileVersion.FOR_MX183000A_VER1, version);
                // The four single-value columns are expected back as one row, in column order.
                Assert.Equal(new[] { "1000", "0.5", "0.75", "0.25" }, rows[0]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
