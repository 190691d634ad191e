/*
 * Exposes create, read, update, delete and paged, sorted listing of comments with long keys
 * through the inherited CRUD service. Every call first needs the feature enabled and the
 * class-level policy granted. Each operation then checks its own policy name below, and one input
 * type serves both create and update.
 */
using Microsoft.AspNetCore.Authorization;
using Pelmenia.Dash.CommentService.Comments;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Features;

namespace Pelmenia.Dash.CommentService;

[RequiresFeature("CommentService.Comment")]
[Authorize("CommentService.Comment")]
public class CommentAppService : CrudAppService<
    Comment,
    CommentDto,
    long,
    PagedAndSortedResultRequestDto,
    CreateUpdateCommentDto,
    CreateUpdateCommentDto>,
    ICommentAppService
{
    private readonly ICommentRepository _repository;

    /// <summary>
    /// The base service runs all CRUD operations through this repository.
    /// </summary>
    public CommentAppService(ICommentRepository repository) : base(repository)
    {
        _repository = repository;
    }
    
    protected override string GetPolicyName { get; set; } = "CommentService.Comment";
    protected override string GetListPolicyName { get; set; } = "CommentService.Comment";
    protected override string CreatePolicyName { get; set; } = "CommentService.Comment.Create";
    protected override string UpdatePolicyName { get; set; } = "CommentService.Comment.Update";
    protected override string DeletePolicyName { get; set; } = "CommentService.Comment.Delete";
}
