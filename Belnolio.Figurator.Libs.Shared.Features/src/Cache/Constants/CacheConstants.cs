/*
 * Composite format strings for cache keys. string.Format fills {0}, so
 * WAREHOUSE_PRODUCT_LOCATIONS_KEY with 7 gives WH_7_PL. The distinct prefixes keep each kind of
 * key apart.
 */
namespace Belnolio.Figurator.Libs.Shared.Features.Cache.Constants
{
    public static class CacheConstants
    {
        public const string WAREHOUSE_PRODUCT_LOCATIONS_KEY = "WH_{0}_PL";
        public const string PRODUCT_LOCATIONS_KEY = "PL_{0}";
        public const string AUTHENTICATION_KEY = "AUTH_{0}";
        public const string PRODUCT_CAUSES_KEY = "PC_{0}";
        public const string UNITS_KEY = "UN_{0}";
    }
}
