/*
 * Integration tests that boot the whole web app on a temporary SQLite file and call application
 * services straight from the container, not over HTTP. xUnit builds one instance per test, so each
 * test starts on an empty database of its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.Rebound.Bills;
using Zalvotia.Ics.Rebound.Clients;
using Zalvotia.Ics.Rebound.Records;
using Zalvotia.Ics.Rebound.Records.Dtos;

namespace Zalvotia.Ics.Rebound.Tests;

public class ReboundTests
{
    private readonly IServiceProvider _services = new WebApplicationFactory<Program>()
        .WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:Default", "Data Source=" + Path.GetTempFileName()))
        .Services.CreateScope().ServiceProvider;

    private T Get<T>() => _services.GetRequiredService<T>();

    /// <summary>
    /// Details go in as indexes 2 then 1 and images as b at 1 then a at 0, out of order so the
    /// ordering tests can detect sorting.
    /// </summary>
    private Task<ReboundRecordDto> UploadAsync(string billNo, double value = 45) =>
        Get<ReboundRecordAppService>().CreateAsync(new(billNo, value, [new(2, 41), new(1, 39)], [new(1, "b"), new(0, "a")]));

    [Fact]
    public async Task Bills()
    {
        var bills = Get<ReboundBillAppService>();
        var first = await bills.CreateAsync(new("B1"));
        var second = await bills.CreateAsync(new("B2"));
        // TotalCount is 2 while the page holds only B2, because the count is taken before Skip and
        // Take.
        var page = await bills.GetListAsync(new() { Sorting = "BillNo desc", MaxResultCount = 1 });
        Assert.Equal((2, "B2"), (page.TotalCount, page.Items.Single().BillNo));
        Assert.Equal("B1", (await bills.GetListAsync(new() { Sorting = "BillNo" })).Items[0].BillNo);
        await bills.UpdateAsync(first.Id, new("B3"));
        await bills.DeleteAsync(second.Id);
        Assert.Equal("B3", (await bills.GetListAsync(new())).Items.Single().BillNo);
    }

    [Fact]
    public async Task Clients()
    {
        var clients = Get<ReboundClientAppService>();
        var client = await clients.CreateAsync(new("Acme"));
        await clients.UpdateAsync(client.Id, new("Zeta"));
        Assert.Equal("Zeta", (await clients.GetAsync(client.Id)).Name);
        await clients.DeleteAsync(client.Id);
        Assert.Empty((await clients.GetListAsync(new())).Items);
    }

    [Fact]
    public async Task UploadRecord()
    {
        var bills = Get<ReboundBillAppService>();
        var bill = await bills.CreateAsync(new("B1"));
        // A value of 40 must qualify and mark bill B1 uploaded, while 39.9 must not qualify.
        Assert.True((await UploadAsync("B1", 40)).IsQualified);
        Assert.True((await bills.GetAsync(bill.Id)).IsUploaded);
        // A null bill number and a null image list must be accepted.
        Assert.False((await Get<ReboundRecordAppService>().CreateAsync(new(null, 39.9, [], null))).IsQualified);
    }

    [Fact]
    public async Task BrowseRecords()
    {
        var record = await UploadAsync("B1");
        var records = Get<ReboundRecordAppService>();
        // ServerTime is copied from the create result first, so only the other fields must match
        // exactly.
        Assert.Equal(record, await records.GetAsync(record.Id) with { ServerTime = record.ServerTime });
        Assert.Equal(record.Id, (await records.GetListAsync(new())).Items.Single().Id);
    }

    [Fact]
    public async Task Report()
    {
        await UploadAsync(null);
        // One upload means today's row, matched at local midnight, must count exactly one.
        Assert.Equal(1, (await Get<ReboundRecordAppService>().GetReportListAsync()).Single(x => x.Day == DateTime.Today).Count);
    }

    [Fact]
    public async Task DetailsInIndexOrder() =>
        Assert.Equal([1, 2], (await Get<ReboundRecordDetailAppService>().GetAllListAsync((await UploadAsync(null)).Id)).Select(x => x.Index));

    [Fact]
    public async Task ImagesInIndexOrder() =>
        Assert.Equal(["a", "b"], (await Get<ReboundRecordImageAppService>().GetAllListAsync((await UploadAsync(null)).Id)).Select(x => x.Url));
}
