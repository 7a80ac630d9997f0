// Stands in for SqlSugar (not served here): the client members that this project calls, doing the work on SQLite with Dapper.
using System.Collections;
using System.Linq.Expressions;
using System.Reflection;
using Dapper;
using Microsoft.Data.Sqlite;

namespace SqlSugar;

public class ConnectionConfig
{
    public string ConnectionString { get; set; } = "";
    public DbType DbType { get; set; }
}

public class DbResult<T>
{
    public bool IsSuccess { get; set; }
    public Exception? ErrorException { get; set; }
    public T? Data { get; set; }
}

public class SqlSugarClient
{
    internal readonly SqliteConnection Connection;
    internal SqliteTransaction? Transaction;

    public SqlSugarClient(ConnectionConfig config)
    {
        Connection = new SqliteConnection(config.ConnectionString);
        Connection.Open();
    }

    public AdoProvider Ado => new(this);
    public CodeFirstProvider CodeFirst => new(this);
    public InsertableProvider<T> Insertable<T>(T entity) => new(this, [entity]);
    public InsertableProvider<T> Insertable<T>(List<T> entities) => new(this, entities);
    public QueryableProvider<T> Queryable<T>() => new(this);

    internal static IEnumerable<PropertyInfo> Columns(Type type) =>
        type.GetProperties().Where(p => p.GetCustomAttribute<Navigate>() == null);

    internal static SugarColumn Column(PropertyInfo p) => p.GetCustomAttribute<SugarColumn>() ?? new();
}

public class AdoProvider(SqlSugarClient db)
{
    public async Task<DbResult<T>> UseTranAsync<T>(Func<Task<T>> action)
    {
        using var transaction = db.Transaction = db.Connection.BeginTransaction();
        try
        {
            var data = await action();
            transaction.Commit();
            return new() { IsSuccess = true, Data = data };
        }
        catch (Exception e)
        {
            transaction.Rollback();
            return new() { ErrorException = e };
        }
        finally
        {
            db.Transaction = null;
        }
    }
}

public class CodeFirstProvider(SqlSugarClient db)
{
    public void InitTables<T>()
    {
        var table = typeof(T).Name;
        var columns = SqlSugarClient.Columns(typeof(T)).Select(p =>
        {
            var c = SqlSugarClient.Column(p);
            var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            return $"{p.Name} {(type == typeof(int) ? "INTEGER" : type == typeof(double) ? "REAL" : "TEXT")}"
                + (c.IsPrimaryKey ? " PRIMARY KEY" : "") + (c.IsIdentity ? " AUTOINCREMENT" : "") + (c.IsNullable ? "" : " NOT NULL");
        });
        // An existing table is left unchanged here, whereas SqlSugar's InitTables also adds
        // columns the class has gained; Length and the descriptions are never written.
        db.Connection.Execute($"CREATE TABLE IF NOT EXISTS {table} ({string.Join(", ", columns)})");
        foreach (var index in typeof(T).GetCustomAttributes<SugarIndexAttribute>())
        {
            db.Connection.Execute($"CREATE INDEX IF NOT EXISTS {index.IndexName} ON {table} ({string.Join(", ", index.Fields)})");
        }
    }
}

public class InsertableProvider<T>(SqlSugarClient db, List<T> entities)
{
    public async Task<int> ExecuteReturnIdentityAsync()
    {
        await ExecuteCommandAsync();
        return await db.Connection.ExecuteScalarAsync<int>("SELECT last_insert_rowid()", transaction: db.Transaction);
    }

    public Task<int> ExecuteCommandAsync()
    {
        var names = SqlSugarClient.Columns(typeof(T)).Where(p => !SqlSugarClient.Column(p).IsIdentity).Select(p => p.Name).ToList();
        var sql = $"INSERT INTO {typeof(T).Name} ({string.Join(", ", names)}) VALUES (@{string.Join(", @", names)})";
        return db.Connection.ExecuteAsync(sql, entities, db.Transaction);
    }
}

public class QueryableProvider<T>(SqlSugarClient db)
{
    private readonly List<PropertyInfo> _includes = [];
    private Func<T, bool> _where = _ => true;

    public QueryableProvider<T> Includes<TNav>(Expression<Func<T, TNav>> navigate)
    {
        _includes.Add((PropertyInfo)((MemberExpression)navigate.Body).Member);
        return this;
    }

    public QueryableProvider<T> Where(Expression<Func<T, bool>> predicate)
    {
        // A second Where replaces the first here, whereas SqlSugar joins them with AND.
        _where = predicate.Compile();
        return this;
    }

    public async Task<T?> FirstAsync()
    {
        // Every row of the table is read and the predicate runs in memory, unlike SqlSugar, which
        // turns the Where expression into SQL.
        var row = (await db.Connection.QueryAsync<T>($"SELECT * FROM {typeof(T).Name}", transaction: db.Transaction)).FirstOrDefault(_where);
        if (row == null) return row;
        var key = SqlSugarClient.Columns(typeof(T)).First(p => SqlSugarClient.Column(p).IsPrimaryKey).GetValue(row);
        foreach (var include in _includes)
        {
            var child = include.PropertyType.GetGenericArguments()[0];
            var sql = $"SELECT * FROM {child.Name} WHERE {include.GetCustomAttribute<Navigate>()!.Name} = @key";
            var list = (IList)Activator.CreateInstance(include.PropertyType)!;
            foreach (var item in await db.Connection.QueryAsync(child, sql, new { key }, db.Transaction)) list.Add(item);
            include.SetValue(row, list);
        }
        return row;
    }
}
