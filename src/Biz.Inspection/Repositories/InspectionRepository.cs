/*
 * Adds two operations to the base repository: saving an inspection record with its details in one
 * transaction, and reading a record with its details loaded. The save inserts the header first to
 * get its identity. It then stamps that id into every detail and bulk-inserts them. Failures are
 * logged, not thrown.
 */
using Biz.Inspection.Models;
using NLog;
using SolleRa.Sugar;
using SolleRa.WpfModule.Data.Repositories;

namespace Biz.Inspection.Repositories;

public class InspectionRepository(Sugar sugar) : BizRepositoryBase<InspectionRecord>(sugar)
{
    private readonly Sugar _sugar = sugar;
    private readonly ILogger _logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// 事务保存检测记录与明细
    /// </summary>
    public async Task<int> AddWithDetailsAsync(InspectionRecord record, List<InspectionDetailRecord> details)
    {
        // Empty details are rejected before any database work, so this method never saves a header
        // alone.
        if (details == null || !details.Any())
        {
            throw new ArgumentException("检测明细不能为空");
        }

        var db = _sugar.GetDb();
        var result = await db.Ado.UseTranAsync(async () =>
        {
            var recordId = await db.Insertable(record).ExecuteReturnIdentityAsync();

            details.ForEach(d => d.InspectionRecordId = recordId);
            await db.Insertable(details).ExecuteCommandAsync();

            return recordId;
        });
        if (!result.IsSuccess)
        {
            _logger.Error(result.ErrorException, "保存检测记录失败");
        }
        // After a rollback, Data holds 0, so callers must check the returned value rather than
        // catch an exception.
        return result.Data;
    }

    /// <summary>
    /// 根据ID获取检测记录（含明细）
    /// </summary>
    public async Task<InspectionRecord> GetFullByIdAsync(long id)
    {
        var db = _sugar.GetDb();
        var record = await db.Queryable<InspectionRecord>()
            .Includes(x => x.Details)
            .Where(x => x.Id == id)
            .FirstAsync();

        // A missing id returns an empty record whose Details is null, instead of returning null.
        return record ?? new InspectionRecord();
    }
}
