// Part of the stand-in for System.Data.OleDb (Access through Jet/ACE OLE DB, not here). The
// framework's DbProviderFactories always lists its own OleDb provider under "System.Data.OleDb" and
// ignores a config entry of that name, so the factory asked for by that name is handed out here, the
// stand-in's; any other name goes to the framework's table. Compiled into Parts in the framework
// class's place.
namespace System.Data.Common
{
    public static class DbProviderFactories
    {
        public static DbProviderFactory GetFactory(string providerInvariantName)
        {
            if (providerInvariantName == "System.Data.OleDb") return System.Data.OleDb.OleDbFactory.Instance;
            Type framework = typeof(DbProviderFactory).Assembly.GetType("System.Data.Common.DbProviderFactories");
            return (DbProviderFactory)framework.GetMethod("GetFactory", new[] { typeof(string) }).Invoke(null, new object[] { providerInvariantName });
        }
    }
}
