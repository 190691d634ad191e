/*
 * Serves as an empty marker type for the service's localization resource.
 */
namespace Pelmenia.Dash.CommentService.Localization;

public class CommentServiceResource
{
}
