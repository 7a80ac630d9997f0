/*
 * Exposes the base repository's data access for inspection detail rows and adds nothing of its
 * own.
 */
using Biz.Inspection.Models;
using SolleRa.Sugar;
using SolleRa.WpfModule.Data.Repositories;

namespace Biz.Inspection.Repositories;

public class InspectionDetailRepository : BizRepositoryBase<InspectionDetailRecord>
{
    public InspectionDetailRepository(Sugar sugar) : base(sugar) { }
}
