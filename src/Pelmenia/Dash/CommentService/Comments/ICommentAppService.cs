/*
 * Marks the comment service as an ABP application service and adds no members.
 */
using Volo.Abp.Application.Services;

namespace Pelmenia.Dash.CommentService.Comments;

public interface ICommentAppService : IApplicationService
{
}
