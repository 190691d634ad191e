/*
 * Registers the module's dependencies and AutoMapper setup, so services can map comments through
 * this module's profiles.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;

namespace Pelmenia.Dash.CommentService;

[DependsOn(
    typeof(CommentServiceDomainModule),
    typeof(CommentServiceApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule)
    )]
public class CommentServiceApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Registers AutoMapper as the object mapper under this module's context, which
        // CommentServiceAppService selects.
        context.Services.AddAutoMapperObjectMapper<CommentServiceApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validation on, an unmapped member makes mapping configuration fail at startup
            // instead of during a request.
            options.AddMaps<CommentServiceApplicationModule>(validate: true);
        });
    }
}
