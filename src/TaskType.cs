/*
 * Numbers task kinds: NONE at 0, then four gather tasks at 1 to 4 and building tasks in runs of
 * three, so build_mill01 to build_mill03 are 14 to 16. Explicit values later leave 38 to 44
 * without a member and put seven members below zero.
 */
namespace TimeManagerEngine
{
    public enum TaskType 
    { 
        NONE,
        gather_food,
        gather_wood,
        gather_stone,
        gather_gem,

        build_worker_house01,
        build_worker_house02,
        build_worker_house03,

        build_wizard_house01,
        build_wizard_house02,
        build_wizard_house03,

        build_fireman_house01,
        build_fireman_house02,
        build_fireman_house03,

        build_mill01,
        build_mill02,
        build_mill03,

        build_sawmill01,
        build_sawmill02,
        build_sawmill03,

        build_quarry01,
        build_quarry02,
        build_quarry03,

        build_mine01,
        build_mine02,
        build_mine03,

        remove_stone,
        remove_wood,
        remove_swamp,
        remove_pit,
        build_bridge,
        move_big_stone,
        take_seed,
        restore_beehive,
        enable_portal,
        restore_wharf,
        feed_fire,

        plant_tree,
        /// <summary>
        /// plant_tree01 to plant_tree07 are -1 to -7, below NONE, so a range from 0 up to MAX never
        /// includes them; plant_tree itself is 37.
        /// </summary>
        plant_tree01 = -1,
        plant_tree02 = -2,
        plant_tree03 = -3,
        plant_tree04 = -4,
        plant_tree05 = -5,
        plant_tree06 = -6,
        plant_tree07 = -7,

        /// <summary>
        /// Resumes the count at 45, after the negative members, so nothing takes 38 to 44.
        /// </summary>
        restore_tree = 45,
        plant_waterlily,

        build_megalith,
        restore_farm,

        burn_signal_fire,
        restore_net,
        restore_lotus,

        restore_altar,

        plant_big_tree,
        restore_well,
        set_table,    
        turn_on_scene,
        build_statue,
        build_cableway,
        remove_troll,

        restore_castle,

        build_humorist_house01,
        build_humorist_house02,
        build_humorist_house03,
        build_lantern,
        build_watercolumn,
        build_jack_lantern,
        gather_key,
        remove_ghost,
        remove_wolf,
        remove_bear,
        remove_idol,

        build_christmas_tree,
        build_christmas_ball,
        
        /// <summary>
        /// Equals 74, one more than build_christmas_ball, the largest value.
        /// </summary>
        MAX
    }

}
