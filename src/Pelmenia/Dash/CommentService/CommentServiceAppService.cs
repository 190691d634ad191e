/*
 * Base class that binds derived application services to this module's localization resource and
 * object mapper.
 */
using Pelmenia.Dash.CommentService.Localization;
using Volo.Abp.Application.Services;

namespace Pelmenia.Dash.CommentService;

/* Inherit your application services from this class.
 */
public abstract class CommentServiceAppService : ApplicationService
{
    protected CommentServiceAppService()
    {
        LocalizationResource = typeof(CommentServiceResource);
        // Without this, ObjectMapper would not use the mapper registered for this module.
        ObjectMapperContext = typeof(CommentServiceApplicationModule);
    }
}
