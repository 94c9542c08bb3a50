/*
 * Runs DGResult and DvResult as action results against an in-memory response and reads back the
 * JSON they write. The tests cover each field name, a default instance that reports failure with a
 * generated id, and a null context.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using LORDELIX.Helpers;
using LORDELIX.Helpers.Internal;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

public class ResultTests
{
    /// <summary>
    /// Builds a bare HTTP context with MVC services registered, runs the result against it, and
    /// parses the response body as JSON.
    /// </summary>
    static async Task<JsonElement> Execute(IActionResult result)
    {
        var http = new DefaultHttpContext { RequestServices = new ServiceCollection().AddLogging().AddControllers().Services.BuildServiceProvider() };
        // The body is swapped for a MemoryStream so that the written bytes can be read back
        // afterwards.
        http.Response.Body = new MemoryStream();
        await result.ExecuteResultAsync(new ActionContext(http, new RouteData(), new ActionDescriptor()));
        // The stream is rewound, because writing leaves its position at the end.
        http.Response.Body.Position = 0;
        return JsonDocument.Parse(http.Response.Body).RootElement;
    }

    [Fact]
    public async Task DGResultWritesEveryField()
    {
        // The third argument becomes data and the fourth becomes extData.
        var result = new DGResult(StateCode.Success, "ok", 5, "ext");
        var json = await Execute(result);
        Assert.Equal(1, json.GetProperty("state").GetInt32());
        Assert.Equal("ok", json.GetProperty("message").GetString());
        // The timestamp set on the object must survive the round trip through JSON unchanged.
        Assert.Equal(result.OperationTime, json.GetProperty("operationTime").GetDateTime());
        Assert.Equal(5, json.GetProperty("data").GetInt32());
        Assert.Equal("ext", json.GetProperty("extData").GetString());
        Assert.Equal(result.Id, json.GetProperty("id").GetString());
    }

    [Fact]
    public async Task DvResultWritesEveryField()
    {
        var result = new DvResult(StateCode.Success, "ok", 5, "ext");
        var json = await Execute(result);
        // DvResult writes its status as "code", while DGResult writes it as "state".
        Assert.Equal(1, json.GetProperty("code").GetInt32());
        Assert.Equal("ok", json.GetProperty("message").GetString());
        Assert.Equal(result.operationTime, json.GetProperty("operationTime").GetDateTime());
        Assert.Equal(5, json.GetProperty("data").GetInt32());
        Assert.Equal("ext", json.GetProperty("extData").GetString());
        Assert.Equal(result.id, json.GetProperty("id").GetString());
    }

    [Fact]
    public async Task DefaultResultFailsWithIdAndNullContextThrows()
    {
        // A default-constructed result serializes state 0 and still carries an id that parses as a
        // Guid.
        var dg = await Execute(new DGResult());
        Assert.Equal(0, dg.GetProperty("state").GetInt32());
        Assert.True(Guid.TryParse(dg.GetProperty("id").GetString(), out _));
        var dv = await Execute(new DvResult());
        Assert.Equal(0, dv.GetProperty("code").GetInt32());
        Assert.True(Guid.TryParse(dv.GetProperty("id").GetString(), out _));
        // Passing a null context must throw before anything is written.
        await Assert.ThrowsAsync<ArgumentNullException>(() => new DGResult().ExecuteResultAsync(null));
        await Assert.ThrowsAsync<ArgumentNullException>(() => new DvResult().ExecuteResultAsync(null));
    }
}
