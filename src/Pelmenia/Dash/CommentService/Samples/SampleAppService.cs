/*
 * Sample service whose two methods return the same fixed value; only the second needs an
 * authenticated caller.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;

namespace Pelmenia.Dash.CommentService.Samples;

/* Inherit your application services from CommentServiceAppService
 * or from any other you want */
public class SampleAppService : CommentServiceAppService, ISampleAppService
{
    public Task<SampleDto> GetAsync()
    {
        // Returns an already completed task, so no asynchronous work happens.
        return Task.FromResult(
            new SampleDto
            {
                Value = 42
            }
            );
    }

    /// <summary>
    /// Bare Authorize names no policy, so any authenticated user passes.
    /// </summary>
    [Authorize]
    public Task<SampleDto> GetAuthorizedAsync()
    {
        return Task.FromResult(
            new SampleDto
            {
                Value = 42
            }
            );
    }
}
