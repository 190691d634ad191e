/*
 * Holds a stored comment, made of a numeric id and its text.
 */
namespace Pelmenia.Dash.CommentService.Comments;

public class Comment
{
    public long Id { get; set; }
    public string Text { get; set; }
}
