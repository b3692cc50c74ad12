// Stand-in for EntityFramework.DynamicFilters, which no registry serves for .NET 10. The
// replacement framework defines no query filters, so there is nothing to turn off.
using System.Data.Entity;

namespace EntityFramework.DynamicFilters
{
    public static class DynamicFilterExtensions
    {
        /// <summary>
        /// Turns off every query filter of the context; with no filters defined, every row is
        /// already seen.
        /// </summary>
        public static void DisableAllFilters(this DbContext context)
        {
        }
    }
}
