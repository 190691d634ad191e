/*
 * Starts the application module, checks that the sample service yields 42, then drives the comment
 * service through create, paged listing, update and delete under claims set on the current thread.
 * The repository numbers comments from 1 in insertion order, so later steps address them by those
 * ids. The final loop signs in with combinations that each lack one of the Read feature, the Read
 * permission or the Delete permission, and expects every deletion to be refused.
 */
#:package xunit.v3@3.2.1
#:project ../src/Pelmenia.Dash.CommentService.Application.csproj
using System.Security.Claims;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Xunit;

namespace Pelmenia.Dash.CommentService.Tests;

public class CommentServiceTests
{
    const string Read = "CommentService.Comment", Create = Read + ".Create", Update = Read + ".Update", Delete = Read + ".Delete";

    static void SignIn(string feature, params string[] permissions) =>
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(
            permissions.Select(p => new Claim("permission", p)).Append(new("feature", feature)), "test"));

    [Fact]
    public async Task Services_work_from_the_started_module()
    {
        using var application = AbpApplicationFactory.Create<CommentServiceApplicationModule>();
        application.Initialize();
        var services = application.ServiceProvider;
        Assert.Equal(42, (await services.GetRequiredService<Samples.SampleAppService>().GetAsync()).Value);
        var comments = services.GetRequiredService<CommentAppService>();
        SignIn(Read, Read, Create);
        foreach (var text in new[] { "b", "d", "a", "c" })
        {
            await comments.CreateAsync(new() { Text = text });
        }
        var page = await comments.GetListAsync(new() { Sorting = "Text desc", SkipCount = 1, MaxResultCount = 2 });
        // Sorting by Text desc gives d, c, b, a; skipping one and taking two leaves c then b,
        // while the total still counts all four.
        Assert.Equal((4L, "cb"), (page.TotalCount, string.Concat(page.Items.Select(c => c.Text))));
        Assert.Equal([4L, 3, 2, 1], (await comments.GetListAsync(new())).Items.Select(c => c.Id));
        // SignIn replaces the whole principal, so the earlier Create permission no longer applies.
        SignIn(Read, Read, Update, Delete);
        await comments.UpdateAsync(1, new() { Text = "e" });
        Assert.Equal("e", (await comments.GetAsync(1)).Text);
        await comments.DeleteAsync(1);
        await Assert.ThrowsAsync<KeyNotFoundException>(() => comments.GetAsync(1));
        foreach (var (feature, permissions) in new[] { (Read, new[] { Read, Create }), (Read, [Delete]), ("", [Read, Delete]) })
        {
            SignIn(feature, permissions);
            await Assert.ThrowsAsync<UnauthorizedAccessException>(() => comments.DeleteAsync(2));
        }
    }
}
