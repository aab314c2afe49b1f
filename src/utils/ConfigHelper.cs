/*
 * Wraps the adapter's config read and write so that an exception becomes an error dialog, prefixed
 * with the method name, instead of propagating.
 */
namespace Mitetia.utils
{
    using System;
    using Mitetia.db;
    using Mitetia.data;

    class ConfigHelper
    {
        public static Config getConfig()
        {
            try
            {
                return PacketsDbAdapter.Instance.getConfig();
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("getConfig: " + e.Message);
            }
            // Reached only after a failure, so callers must handle null.
            return null;
        }

        public static bool updateConfig(Config config)
        {
            try
            {
                return PacketsDbAdapter.Instance.updateConfig(config);
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("updateConfig: " + e.Message);
            }

            // Also returned on failure, so callers cannot tell a failed write from a false result
            // returned by the adapter.
            return false;
        }
    }
}
