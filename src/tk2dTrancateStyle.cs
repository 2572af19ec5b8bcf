/*
 * Four styles, kNone as 0 and thus an unset field's default, then 1 to 3.
 */
namespace TimeManagerEngine
{
    public enum tk2dTrancateStyle
    {
        kNone,
        kTrancateLeft,
        kTrancateCenter,
        kTrancateRight
    }

}
