// Stand-in for ABP's Volo.Abp.AutoMapper and Volo.Abp.ObjectMapping (not served): the object mapper
// hands on to AutoMapper, with the profiles of the assemblies that modules add.
using System.Reflection;
using AutoMapper;
using Microsoft.Extensions.Options;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule
    {
    }

    public class AbpAutoMapperOptions
    {
        internal List<Assembly> Assemblies { get; } = new();

        internal bool Validate { get; private set; }

        public void AddMaps<TModule>(bool validate = false)
        {
            Assemblies.Add(typeof(TModule).Assembly);
            // A single validate request here checks the whole mapping configuration, whereas ABP
            // validates only the profiles added with validate set.
            Validate |= validate;
        }
    }

    public class AutoMapperObjectMapper : IObjectMapper
    {
        private readonly IMapper _mapper;

        public AutoMapperObjectMapper(IOptions<AbpAutoMapperOptions> options)
        {
            var configuration = new MapperConfiguration(expression => expression.AddMaps(options.Value.Assemblies));
            if (options.Value.Validate)
            {
                configuration.AssertConfigurationIsValid();
            }
            _mapper = configuration.CreateMapper();
        }

        public TDestination Map<TSource, TDestination>(TSource source)
        {
            return _mapper.Map<TSource, TDestination>(source);
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
        {
            // The type argument is ignored: one shared IObjectMapper singleton is registered,
            // while ABP registers a mapper for that context type.
            return services.AddSingleton<IObjectMapper, AutoMapperObjectMapper>();
        }
    }
}
