/*
 * Stores comments in one in-memory dictionary and assigns their ids on insertion;
 * ISingletonDependency makes every resolver share that instance and its counter.
 */
using Volo.Abp.DependencyInjection;

namespace Pelmenia.Dash.CommentService.Comments;

public class CommentRepository : ICommentRepository, ISingletonDependency
{
    private readonly Dictionary<long, Comment> _comments = new();
    private long _lastId;

    /// <summary>
    /// An unknown id throws KeyNotFoundException from the dictionary indexer.
    /// </summary>
    public Task<Comment> GetAsync(long id) => Task.FromResult(_comments[id]);

    public Task<IQueryable<Comment>> GetQueryableAsync() => Task.FromResult(_comments.Values.AsQueryable());

    public Task<Comment> InsertAsync(Comment entity)
    {
        // Ids start at 1 and replace any id the caller set.
        entity.Id = ++_lastId;
        return Task.FromResult(_comments[entity.Id] = entity);
    }

    public Task DeleteAsync(long id) => Task.FromResult(_comments.Remove(id));
}
