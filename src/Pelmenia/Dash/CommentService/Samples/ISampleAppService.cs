/*
 * Declares an empty application service contract for the sample service.
 */
using Volo.Abp.Application.Services;

namespace Pelmenia.Dash.CommentService.Samples;

public interface ISampleAppService : IApplicationService
{
}
