/*
 * Saves one inspection record with two detail rows to a SQLite file, reads it back with its
 * details and prints one line per detail.
 */
using Biz.Inspection.Models;
using Biz.Inspection.Repositories;
using SolleRa.Sugar;

var sugar = new Sugar("Data Source=inspection.db");
var repository = new InspectionRepository(sugar);
// The detail repository is built and dropped at once, so only the work its constructor does is
// wanted, and it happens before the save.
_ = new InspectionDetailRepository(sugar);

var id = await repository.AddWithDetailsAsync(new InspectionRecord { InspectionType = "硬度" },
[
    new() { ItemSeq = 1, ItemCode = "HRC", Position = "Pt1", LowerLimit = 28, UpperLimit = 32, ActualValue = 30.5 },
    new() { ItemSeq = 2, ItemCode = "HRC", Position = "Pt2", LowerLimit = 28, UpperLimit = 32, ActualValue = 33.2, DefectCode = "HRC-H" },
]);

var record = await repository.GetFullByIdAsync(id);
Console.WriteLine($"#{record.Id} {record.InspectionType}");
foreach (var d in record.Details)
{
    Console.WriteLine($"  {d.ItemSeq} {d.ItemCode} {d.Position} [{d.LowerLimit}, {d.UpperLimit}] {d.ActualValue} {d.DefectCode}");
}
