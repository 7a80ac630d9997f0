/*
 * xUnit tests of the inspection repository on in-memory SQLite: saved details read back with the
 * record, empty details throw, a failing save returns 0 and keeps no record, and the detail table
 * gets three indexes.
 */
using Biz.Inspection.Models;
using Biz.Inspection.Repositories;
using Dapper;
using Microsoft.Data.Sqlite;
using SolleRa.Sugar;
using Xunit;

namespace Biz.Inspection.Tests;

public class InspectionRepositoryTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, and a :memory: database lives only on its own
    /// connection, so each test starts empty and the first id is 1.
    /// </summary>
    private readonly Sugar _sugar = new("Data Source=:memory:");

    [Fact]
    public async Task SavesRecordWithDetailsAndReadsItBack()
    {
        var repository = new InspectionRepository(_sugar);
        _ = new InspectionDetailRepository(_sugar);
        var details = new List<InspectionDetailRecord>
        {
            new() { ItemSeq = 1, ItemCode = "HRC", ActualValue = 30.5 },
            new() { ItemSeq = 2, ItemCode = "HRC", ActualValue = 33, DefectCode = "D01" },
        };

        var id = await repository.AddWithDetailsAsync(new InspectionRecord { InspectionType = "硬度" }, details);
        var record = await repository.GetFullByIdAsync(id);

        Assert.Equal(1, id);
        Assert.Equal("硬度", record.InspectionType);
        Assert.Equal([30.5, 33], record.Details.Select(d => d.ActualValue));
        Assert.All(record.Details, d => Assert.Equal(id, d.InspectionRecordId));
    }

    [Fact]
    public async Task RefusesEmptyDetails()
    {
        var repository = new InspectionRepository(_sugar);

        await Assert.ThrowsAsync<ArgumentException>(() => repository.AddWithDetailsAsync(new InspectionRecord(), []));
    }

    [Fact]
    public async Task FailedSaveRollsBackAndReturnsZero()
    {
        var repository = new InspectionRepository(_sugar);

        // The save is expected to fail, so 0 comes back; reading id 1 must then give a record
        // whose Id is 0, which shows the record insert was rolled back.
        var id = await repository.AddWithDetailsAsync(new InspectionRecord(), [new() { ItemSeq = 1 }]);

        Assert.Equal(0, id);
        Assert.Equal(0, (await repository.GetFullByIdAsync(1)).Id);
    }

    [Fact]
    public void CreatesDetailTableWithItsIndexes()
    {
        // A named shared-cache memory database lasts while any connection to it stays open, so
        // this connection sees the tables that the Sugar's own connection creates.
        const string source = "Data Source=indexes;Mode=Memory;Cache=Shared";
        using var connection = new SqliteConnection(source);
        connection.Open();
        _ = new InspectionDetailRepository(new Sugar(source));

        var indexes = connection.Query<string>("SELECT name FROM sqlite_master WHERE type = 'index' ORDER BY name");

        Assert.Equal(["idx_inspectionrecordid", "idx_itemcode", "idx_recordid_seq"], indexes);
    }
}
