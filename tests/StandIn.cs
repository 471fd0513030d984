using DataAccessLayer.Data;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the SQL Server stand-in with AdventureWorks.sql; GlobalConfig points at it.
public abstract class StandIn
{
    static readonly int Port = new SqlServerStandIn().Start(0, [Path.Combine(AppContext.BaseDirectory, "../../../../DataAccessLayer.Data/sql/AdventureWorks.sql")]);

    protected StandIn() => GlobalConfig.ConnectionString = $"Server=localhost,{Port};User Id=sa;Password=sa;Encrypt=false";
}
