// Stands in for SqlSugar (not served here): the attributes and enums that the models use.
namespace SqlSugar;

/// <summary>
/// Attribute and enum shapes read by reflection; DbType offers only Sqlite and NavigateType only
/// OneToMany, unlike SqlSugar's fuller enums.
/// </summary>
public enum OrderByType { Asc, Desc }
public enum NavigateType { OneToMany }
public enum DbType { Sqlite }

[AttributeUsage(AttributeTargets.Class)]
public class SugarTable : Attribute
{
    public string? TableDescription { get; set; }
}

[AttributeUsage(AttributeTargets.Property)]
public class SugarColumn : Attribute
{
    public bool IsPrimaryKey { get; set; }
    public bool IsIdentity { get; set; }
    public bool IsNullable { get; set; } = true;
    public int Length { get; set; }
    public string? ColumnDescription { get; set; }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class SugarIndexAttribute : Attribute
{
    public string IndexName { get; }
    public string[] Fields { get; }

    private SugarIndexAttribute(string indexName, params string[] fields) => (IndexName, Fields) = (indexName, fields);
    public SugarIndexAttribute(string indexName, string field, OrderByType sort) : this(indexName, $"{field} {sort}") { }
    public SugarIndexAttribute(string indexName, string field1, OrderByType sort1, string field2, OrderByType sort2)
        : this(indexName, $"{field1} {sort1}", $"{field2} {sort2}") { }
}

[AttributeUsage(AttributeTargets.Property)]
public class Navigate(NavigateType navigateType, string name) : Attribute
{
    public NavigateType NavigateType => navigateType;
    public string Name => name;
}
