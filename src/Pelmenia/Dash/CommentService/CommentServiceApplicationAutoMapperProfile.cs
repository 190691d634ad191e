/*
 * Maps stored comments to output transfer objects, and create/update input onto comments.
 */
using AutoMapper;
using Pelmenia.Dash.CommentService.Comments;

namespace Pelmenia.Dash.CommentService;

public class CommentServiceApplicationAutoMapperProfile : Profile
{
    public CommentServiceApplicationAutoMapperProfile()
    {
        CreateMap<Comment, CommentDto>();
        // MemberList.Source makes validation require every input member to have a destination on
        // Comment.
        CreateMap<CreateUpdateCommentDto, Comment>(MemberList.Source);
    }
}
