/*
 * Checks that HiddenApi keeps actions out of ApiExplorer, whether the attribute is on one action
 * or on a whole controller, so that only one plain action is listed.
 */
using System.Linq;
using LORDELIX.AspNetCore.Attributes;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

[ApiController, Route("[controller]/[action]")]
public class ShownController : ControllerBase
{
    [HttpGet] public void Listed() { }
    [HttpGet, HiddenApi] public void Hidden() { }
}

[ApiController, Route("[controller]/[action]"), HiddenApi]
public class HiddenController : ControllerBase
{
    [HttpGet] public void Action() { }
}

public class HiddenApiTests
{
    [Fact]
    public void HiddenApiIsLeftOutOfApiExplorer()
    {
        // The test assembly is added as an application part so that MVC discovers the two
        // controllers declared here.
        var services = new ServiceCollection().AddLogging().AddControllers().AddApplicationPart(typeof(HiddenApiTests).Assembly).Services.BuildServiceProvider();
        var paths = services.GetRequiredService<IApiDescriptionGroupCollectionProvider>().ApiDescriptionGroups.Items.SelectMany(g => g.Items).Select(d => d.RelativePath);
        // The whole sequence is compared, so any extra listed action fails the test.
        Assert.Equal(new[] { "Shown/Listed" }, paths);
    }
}
