/*
 * Narrows the generic repository contract to Comment entities with long keys, adding nothing.
 */
using Volo.Abp.Domain.Repositories;

namespace Pelmenia.Dash.CommentService.Comments;

public interface ICommentRepository : IRepository<Comment, long>
{
}
