/*
 * Enumerates two level kinds, TIME_LIMIT and CUSTOMER_LIMIT, under GameSupport.
 */
namespace GameSupport
{
    public enum LEVEL_TYPE
    {
        TIME_LIMIT,
        CUSTOMER_LIMIT
    }
}
