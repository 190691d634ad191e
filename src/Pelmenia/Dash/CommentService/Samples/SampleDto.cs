/*
 * Carries a single integer value as a sample result.
 */
namespace Pelmenia.Dash.CommentService.Samples;

public class SampleDto
{
    public int Value { get; set; }
}
