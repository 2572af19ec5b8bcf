/*
 * Gives each kind of map object its own number: buildings in runs of 01 to 03, obstacles,
 * resources and later additions. Several members set explicit values, so the numbers do not follow
 * source order, and no two members share a value.
 */
namespace TimeManagerEngine
{
    public enum ObjectType
    {
        Obj_None,
        Obj_BuildingPlace,
        Obj_Hall,
        Obj_House01,
        Obj_House02,
        Obj_House03,
        Obj_WizardHouse01,
        Obj_WizardHouse02,
        Obj_WizardHouse03,
        Obj_FiremanHouse01,
        Obj_FiremanHouse02,
        Obj_FiremanHouse03,
        Obj_Mill01,
        Obj_Mill02,
        Obj_Mill03,
        Obj_Sawmill01,
        Obj_Sawmill02,
        Obj_Sawmill03,
        Obj_Quarry01,
        Obj_Quarry02,
        Obj_Quarry03,
        Obj_Mine01,
        Obj_Mine02,
        Obj_Mine03,

        Obst_Stone01,
        Obst_Stone02,
        Obst_Stone03,
        Obst_Wood01,
        Obst_Wood02,
        Obst_Wood03,
        Obst_Swamp01,
        Obst_Swamp02,
        Obst_Swamp03,
        Obst_Pit01,
        Obst_Pit02,
        Obst_Pit03,
        Obst_Bridge01,
        Obst_Bridge02,
        Obst_Bridge03,

        /// <summary>
        /// Set to 43; the count then runs on to Obj_Behives at 52 and Obst_Bees at 53.
        /// </summary>
        Obj_Farm01 = 43,
        Obj_Farm02,
        Obj_Farm03,
        Obj_Farm04,
        Obj_DeadTree,
        Obj_GardenTree,
        Obj_Stoneheadge,
        Obj_WaterColumn,
        Obj_MagicTree,
        Obj_Behives,
        Obst_Bees,
        /// <summary>
        /// Obst_Bridge04 is 55 and Obj_FishNet 56; Gremlin below goes back to 54, which these skip,
        /// and Slepyhead later fills 57.
        /// </summary>
        Obst_Bridge04 = 55,
        Obj_FishNet,
        kObject_Enemy_Gremlin = 54,
        Obj_Tower = 58,
        Obj_Wharf,
        Obst_Waterlily,
        Obst_Slepyhead = 57,
        Obj_Portal = 61,
        Obj_Altar,

        /// <summary>
        /// Fills 39 to 42, between Obst_Bridge03 (38) and Obj_Farm01 (43); each value is 39 more
        /// than the same-named ResourceType member.
        /// </summary>
        Res_Food = 39,
        Res_Wood,
        Res_Stone,
        Res_Gem,

        /// <summary>
        /// Jumps to 67, so 63 to 66 have no member; the count then runs unbroken to
        /// Obj_Christmas_Ball at 86.
        /// </summary>
        Obj_Statue = 67,
        Obst_Troll,
        Obj_Cableway,
        Obj_HumoristHouse01,
        Obj_HumoristHouse02,
        Obj_HumoristHouse03,
        kObject_Enemy_Chest,
        Obj_Castle,
        Obst_Fern01,
        kObject_Obj_Lantern01,
        Obst_Troll2,
        Obst_Slepyhead2,
        Obj_JackLantern,

        Res_Key,
        Obst_Ghost,
        Obst_Wolf,
        Obst_Bear,
        Obst_Idol,

        Obj_Christmas_Tree,
        Obj_Christmas_Ball,

        /// <summary>
        /// Equals 87, one past the largest value, though only 83 values below it have a member.
        /// </summary>
        Obj_MaxIndex
    }
}
