/*
 * Res_Food to Res_Gem are 0 to 3, the next four 4 to 7, Res_MaxIndex 8.
 */
namespace TimeManagerEngine
{
    public enum ResourceType
    {
        Res_Food,
        Res_Wood,
        Res_Stone,
        Res_Gem,

        Res_Worker,
        Res_Fireman,
        Res_Wizard,
        Res_Humorist,

        Res_MaxIndex
    }
}
