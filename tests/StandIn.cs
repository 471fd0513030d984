using DataAccessLayer.Data;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the SQL Server stand-in with AdventureWorks.sql; GlobalConfig points at it.
public abstract class StandIn
{
    public static readonly string Sql = Path.Combine(AppContext.BaseDirectory, "../../../../001_DataAccessLayerData/sql/AdventureWorks.sql");
    public static readonly string Connection = Connect(new SqlServerStandIn().Start(0, [Sql]));

    public static string Connect(int port) => $"Server=localhost,{port};User Id=sa;Password=sa;Encrypt=false";

    protected StandIn() => GlobalConfig.ConnectionString = Connection;
}
