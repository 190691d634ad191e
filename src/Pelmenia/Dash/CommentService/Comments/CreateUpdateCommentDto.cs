/*
 * Carries a comment's text alone, with no id field.
 */
namespace Pelmenia.Dash.CommentService.Comments;

public class CreateUpdateCommentDto
{
    public string Text { get; set; }
}
