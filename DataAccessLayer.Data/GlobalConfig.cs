/*
 * Holds the connection string that DataAccessLayer opens; the start sets it.
 */
namespace DataAccessLayer.Data
{
    public static class GlobalConfig
    {
        public static string ConnectionString { get; set; }
    }
}
