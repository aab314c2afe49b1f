/*
 * Checks that the first getConfig on a reset database creates the database file and returns
 * first-start defaults without storing them, and that values saved with updateConfig come back
 * after the adapter is closed and the configuration is read again.
 */
using Mitetia.data;
using Mitetia.db;
using Mitetia.utils;
using Xunit;

namespace Mitetia.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void FirstStartCreatesTablesAndConfigComesBackAfterRestart()
        {
            TestDatabase.Reset();
            Config first = ConfigHelper.getConfig();
            Assert.True(System.IO.File.Exists(TestDatabase.Path));
            Assert.True(first.FirstTime);
            Assert.Equal(999, first.QueryLang);
            Assert.Equal("en-US", first.Menu);
            // The first read gives defaults but stores no configuration row.
            Assert.False(PacketsDbAdapter.Instance.hasConfig());

            first.FirstTime = false;
            first.PreferArea = 3;
            first.Mars = "1,6";
            first.Username = "tester";
            first.Password = "secret";
            first.Lowmemory = true;
            Assert.True(ConfigHelper.updateConfig(first));
            // Closing the adapter between the write and the second read imitates a restart of the
            // program.
            PacketsDbAdapter.Instance.close();

            Config again = ConfigHelper.getConfig();
            Assert.False(again.FirstTime);
            Assert.Equal(3, again.PreferArea);
            Assert.Equal("1,6", again.Mars);
            Assert.Equal("tester", again.Username);
            Assert.Equal("secret", again.Password);
            Assert.True(again.Lowmemory);
            // Saving the configuration adds no parcel rows.
            Assert.Equal(0, PacketsDbAdapter.Instance.getDataCount());
        }
    }
}
