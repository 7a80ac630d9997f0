/*
 * Base for records keyed by an auto-incrementing integer Id primary key.
 */
using SqlSugar;

namespace SolleRa.WpfModule.Data.Models;

public abstract class BizRecordBase
{
    [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
}
