// Stand-in for the CalrivexZero framework (also called IwbZero), which no registry serves. Holds
// only the members this library calls; see README.md.
using System.Reflection;
using Abp.EntityFramework;
using Abp.Modules;

namespace CalrivexZero
{
    /// <summary>
    /// Registers the framework's services, such as the per-tenant connection string resolver.
    /// </summary>
    [DependsOn(typeof(AbpEntityFrameworkModule))]
    public class CalrivexZeroEfModule : AbpModule
    {
        public override void Initialize()
        {
            IocManager.RegisterAssemblyByConvention(Assembly.GetExecutingAssembly());
        }
    }
}
