/*
 * Mirrors the two properties of Comment as a data transfer object.
 */
namespace Pelmenia.Dash.CommentService.Comments;

public class CommentDto
{
    public long Id { get; set; }
    public string Text { get; set; }
}
