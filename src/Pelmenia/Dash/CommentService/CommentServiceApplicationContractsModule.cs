/*
 * Declares an empty ABP module for the service's application contracts.
 */
using Volo.Abp.Modularity;

namespace Pelmenia.Dash.CommentService;

public class CommentServiceApplicationContractsModule : AbpModule
{
}
