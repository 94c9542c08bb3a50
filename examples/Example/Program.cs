/*
 * Hosts a small web app whose controller returns the library's two result shapes, DGResult and
 * DvResult, and serves an OpenAPI document that leaves out the action marked HiddenApi.
 */
using System;
using LORDELIX.AspNetCore.Attributes;
using LORDELIX.Helpers;
using LORDELIX.Helpers.Internal;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllers();
builder.Services.AddOpenApi();
var app = builder.Build();
// The controller's "[action]" route template gives the paths /Dg, /Dv and /Hidden.
app.MapControllers();
app.MapOpenApi();
app.Run();

/// <summary>
/// 示例接口
/// </summary>
[ApiController]
[Route("[action]")]
public class ExampleController : ControllerBase
{
    /// <summary>
    /// 返回DGResult，有name即成功
    /// </summary>
    [HttpGet]
    public DGResult Dg(String name)
    {
        // A default DGResult writes state 0, which is Failing, so a missing name yields a failure
        // that carries only this message.
        if (String.IsNullOrEmpty(name)) return new DGResult { Message = "name is empty" };
        // For example, the name "bob" gives the message "hello bob", data "bob" and extData 3.
        return new DGResult(StateCode.Success, "hello " + name, name, name.Length);
    }

    /// <summary>
    /// 返回DvResult，有name即成功
    /// </summary>
    [HttpGet]
    public DvResult Dv(String name)
    {
        // DvResult spells its members in lower case.
        if (String.IsNullOrEmpty(name)) return new DvResult { message = "name is empty" };
        return new DvResult(StateCode.Success, "hello " + name, name, name.Length);
    }

    /// <summary>
    /// 不进入API文档
    /// </summary>
    [HttpGet, HiddenApi]
    public DGResult Hidden() => new DGResult(StateCode.Success, "hidden");
}
