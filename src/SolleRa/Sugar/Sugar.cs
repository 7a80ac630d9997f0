/*
 * Builds one SQLite SqlSugarClient from the connection string; GetDb returns that same client on
 * every call.
 */
using SqlSugar;

namespace SolleRa.Sugar;

public class Sugar(string connectionString)
{
    private readonly SqlSugarClient _db = new(new ConnectionConfig { ConnectionString = connectionString, DbType = DbType.Sqlite });

    public SqlSugarClient GetDb() => _db;
}
