/*
 * Holds the game's fixed rule tables as static functions: a duration for each action type,
 * predicates that sort ObjectType values into families (houses, production buildings, obstacles,
 * resources and single objects), the next level for an upgradable object, and maps from object,
 * task and achievement values to string keys. No function keeps or shares state, so callers may
 * use them in any order and from anywhere. Several predicates compare enum values with < and >,
 * and GetUpgradeType and IsResource read enum member names, so the declaration order and spelling
 * of ObjectType members are part of how these results come out. Lookups that find no match fall
 * back to 0, Obj_None or an empty string.
 */
using System;

namespace TimeManagerEngine
{
    public static class GameConsts
    {
        /// <summary>
        /// Returns a fixed duration for an action as a float, in whatever time unit the callers
        /// use. Build, upgrade, demolish and Acr_Obj_Enable share 5.0, work and obstacle removal
        /// share 3.0, and taking a resource is the shortest at 0.1.
        /// </summary>
        public static float GetActionTime(ActionType act)
        {
            switch (act) 
            {
                case ActionType.Act_Obj_Build: return 5.0f;
                case ActionType.Act_Obj_Upgrade: return 5.0f;
                case ActionType.Act_Obj_Work: return 3.0f;
                case ActionType.Act_Obj_Demolish: return 5.0f;
                case ActionType.Act_Res_Take: return 0.1f;
                case ActionType.Act_Obst_Remove: return 3.0f;
                // The largest value in the table: a speed-up takes four times as long as a build
                // (20.0 against 5.0).
                case ActionType.Act_Obj_SpeedUpProduction: return 20.0f;
                case ActionType.Acr_Obj_Enable: return 5.0f;
                // Any action not listed, including any added to ActionType later, gets 0.0, so a
                // new action type takes no time until a case is added here.
                default: return 0.0f;
            }
        }

        /// <summary>
        /// A building place is a single enum value and is not counted as a house or production
        /// building by the tests below.
        /// </summary>
        public static bool IsBuildingPlace(ObjectType objType) { return objType==ObjectType.Obj_BuildingPlace;}

        /// <summary>
        /// Depends on ObjectType declaration order: every value declared after Obj_Hall up to and
        /// including Obj_House03 counts as a house. Obj_Hall itself is excluded by the strict
        /// comparison, and any member inserted into that span would start counting as a house too.
        /// </summary>
        public static bool IsHouse(ObjectType objType) { return (objType>ObjectType.Obj_Hall && objType<=ObjectType.Obj_House03);}
        /// <summary>
        /// Lists its three values by name, so unlike IsHouse this result does not change if
        /// ObjectType members are reordered; the wizard and humorist tests below work the same way.
        /// </summary>
        public static bool IsFiremanHouse(ObjectType objType) { return (objType == ObjectType.Obj_FiremanHouse01 || objType == ObjectType.Obj_FiremanHouse02 || objType == ObjectType.Obj_FiremanHouse03); }
        public static bool IsWizardHouse(ObjectType objType) { return (objType == ObjectType.Obj_WizardHouse01 || objType == ObjectType.Obj_WizardHouse02 || objType == ObjectType.Obj_WizardHouse03); }
        public static bool IsHumoristHouse(ObjectType objType){ return (objType == ObjectType.Obj_HumoristHouse01 || objType == ObjectType.Obj_HumoristHouse02 || objType == ObjectType.Obj_HumoristHouse03); }

        /// <summary>
        /// Inclusive range over declaration order: Obj_Mill01, Obj_Mill03 and anything declared
        /// between them match. The sawmill, quarry and mine tests rely on the same ordering of
        /// their 01 to 03 members.
        /// </summary>
        public static bool IsMill(ObjectType objType) { return (objType>=ObjectType.Obj_Mill01 && objType<=ObjectType.Obj_Mill03);}
        public static bool IsSawmill(ObjectType objType) { return (objType>=ObjectType.Obj_Sawmill01 && objType<=ObjectType.Obj_Sawmill03);}
        public static bool IsQuarry(ObjectType objType) { return (objType>=ObjectType.Obj_Quarry01 && objType<=ObjectType.Obj_Quarry03);}
        public static bool IsMine(ObjectType objType) { return (objType>=ObjectType.Obj_Mine01 && objType<=ObjectType.Obj_Mine03);}
        /// <summary>
        /// Farms have four variants named one by one, not a range, and are not part of
        /// IsProductionBuilding.
        /// </summary>
        public static bool IsFarm(ObjectType objType) { return (objType == ObjectType.Obj_Farm01 || objType == ObjectType.Obj_Farm02 || objType == ObjectType.Obj_Farm03 || objType == ObjectType.Obj_Farm04); }

        /// <summary>
        /// True when any of the thirteen obstacle family tests below matches. A new obstacle family
        /// must be added to this chain, or IsObstacle keeps returning false for it.
        /// </summary>
        public static bool IsObstacle(ObjectType objType) 
        {
            return (IsObst_Bridge(objType) || IsObst_Pit(objType) || IsObst_Stone(objType) || IsObst_Swamp(objType) || IsObst_Wood(objType)
                || IsObst_Sleepyhead(objType) || IsObst_Troll(objType) || IsObst_Waterlily(objType) || IsObst_Fern(objType) || IsObst_Ghost(objType) || IsObst_Wolf(objType) || IsObst_Idol(objType) || IsObst_Bear(objType));
        }

        /// <summary>
        /// Decides by the member name, not the value: any ObjectType whose name begins with "Res_"
        /// counts, so Res_Key is a resource here. A numeric value with no declared member formats
        /// as digits and returns false, and renaming a member changes the answer. Each call formats
        /// the enum to a new string.
        /// </summary>
        public static bool IsResource(ObjectType objType) { return objType.ToString().StartsWith("Res_");}
        /// <summary>
        /// These four compare one value each, so Res_Key passes IsResource but none of IsFood,
        /// IsWood, IsStone or IsGem.
        /// </summary>
        public static bool IsFood(ObjectType objType) { return objType == ObjectType.Res_Food; }
        public static bool IsWood(ObjectType objType) { return objType == ObjectType.Res_Wood; }
        public static bool IsStone(ObjectType objType) { return objType == ObjectType.Res_Stone; }
        public static bool IsGem(ObjectType objType) { return objType == ObjectType.Res_Gem; }

        /// <summary>
        /// Bridges have four variants while stone, wood, swamp and pit obstacles below have three
        /// each; all are listed by name.
        /// </summary>
        public static bool IsObst_Bridge(ObjectType objType) { return objType == ObjectType.Obst_Bridge01 || objType == ObjectType.Obst_Bridge02 || objType == ObjectType.Obst_Bridge03 || objType == ObjectType.Obst_Bridge04; }
        public static bool IsObst_Fern(ObjectType objType) { return objType == ObjectType.Obst_Fern01;}
        public static bool IsObst_Waterlily(ObjectType objType) { return objType == ObjectType.Obst_Waterlily; }
        public static bool IsObst_Stone(ObjectType objType) { return objType == ObjectType.Obst_Stone01 || objType == ObjectType.Obst_Stone02 || objType == ObjectType.Obst_Stone03; }
        public static bool IsObst_Wood(ObjectType objType) { return objType == ObjectType.Obst_Wood01 || objType == ObjectType.Obst_Wood02 || objType == ObjectType.Obst_Wood03; }
        public static bool IsObst_Swamp(ObjectType objType) { return objType == ObjectType.Obst_Swamp01 || objType == ObjectType.Obst_Swamp02 || objType == ObjectType.Obst_Swamp03; }
        public static bool IsObst_Pit(ObjectType objType) { return objType == ObjectType.Obst_Pit01 || objType == ObjectType.Obst_Pit02 || objType == ObjectType.Obst_Pit03; }
        /// <summary>
        /// Single-object tests: each matches exactly one member, and none of these Obj_ values is
        /// counted by IsObstacle.
        /// </summary>
        public static bool IsDeadTree(ObjectType objType) { return objType == ObjectType.Obj_DeadTree;}
        public static bool IsGardenTree(ObjectType objType) { return objType == ObjectType.Obj_GardenTree;}
        public static bool IsStoneheadge(ObjectType objType) { return objType == ObjectType.Obj_Stoneheadge;}
        public static bool IsMagicTree(ObjectType objType) { return objType == ObjectType.Obj_MagicTree;}
        public static bool IsObst_Bees(ObjectType objType) { return objType == ObjectType.Obst_Bees; }
        public static bool IsBeeHives(ObjectType objType) { return objType == ObjectType.Obj_Behives; }
        public static bool IsFishNet(ObjectType objType) { return objType == ObjectType.Obj_FishNet; }
        public static bool IsTower(ObjectType objType) { return objType == ObjectType.Obj_Tower; }
        public static bool IsCastle(ObjectType objType) { return objType == ObjectType.Obj_Castle; }
        public static bool IsStatue(ObjectType objType) { return objType == ObjectType.Obj_Statue; }
        public static bool IsWharf(ObjectType objType) { return objType == ObjectType.Obj_Wharf; }
        /// <summary>
        /// Matches Obst_Waterlily, the same value IsObst_Waterlily tests, so IsObstacle is also
        /// true for anything this accepts.
        /// </summary>
        public static bool IsWaterlily(ObjectType objType) { return objType == ObjectType.Obst_Waterlily; }
        public static bool IsPortal(ObjectType objType) { return objType == ObjectType.Obj_Portal; }
        public static bool IsCableway(ObjectType objType) { return objType == ObjectType.Obj_Cableway; }
        public static bool IsAltar(ObjectType objType) { return objType == ObjectType.Obj_Altar; }
        public static bool IsWaterColumn(ObjectType objType) { return objType == ObjectType.Obj_WaterColumn; }

        /// <summary>
        /// Mills, mines, quarries and sawmills only; since those tests are ranges, their results
        /// rest on ObjectType ordering.
        /// </summary>
        public static bool IsProductionBuilding(ObjectType objType) 
        {
            return (IsMill(objType) || IsMine(objType) || IsQuarry(objType) || IsSawmill(objType));
        }

        /// <summary>
        /// IsHouse starts strictly after this value, so the hall is never also a house.
        /// </summary>
        public static bool IsHall(ObjectType objType) { return objType == ObjectType.Obj_Hall; }

        /// <summary>
        /// The gremlin and chest are matched through their kObject_ member names, which
        /// IsResource's name prefix test never accepts.
        /// </summary>
        public static bool IsGremlin(ObjectType objType) { return objType == ObjectType.kObject_Enemy_Gremlin; }
        public static bool IsChest(ObjectType objType) { return objType == ObjectType.kObject_Enemy_Chest; }
        /// <summary>
        /// Both sleepyhead variants count, using the enum spelling Slepyhead; IsObst_Troll below
        /// likewise takes two members.
        /// </summary>
        public static bool IsObst_Sleepyhead(ObjectType objType) { return objType == ObjectType.Obst_Slepyhead || objType == ObjectType.Obst_Slepyhead2; }
        public static bool IsObst_Troll(ObjectType objType) { return objType == ObjectType.Obst_Troll || objType == ObjectType.Obst_Troll2; }
        /// <summary>
        /// Only one lantern member exists in these tests; GetUpgradeType returns it unchanged.
        /// </summary>
        public static bool IsLantern(ObjectType objType) { return objType == ObjectType.kObject_Obj_Lantern01;}
        public static bool IsJackLantern(ObjectType objType) { return objType == ObjectType.Obj_JackLantern; }
        public static bool IsObst_Ket(ObjectType objType) { return objType == ObjectType.Obst_Wood01;}
        public static bool IsKey(ObjectType objType) { return objType == ObjectType.Res_Key;}
        public static bool IsObst_Ghost(ObjectType objType) { return objType == ObjectType.Obst_Ghost; }
        public static bool IsObst_Wolf(ObjectType objType) { return objType == ObjectType.Obst_Wolf; }
        public static bool IsObst_Idol(ObjectType objType) { return objType == ObjectType.Obst_Idol; }
        public static bool IsObst_Bear(ObjectType objType) { return objType == ObjectType.Obst_Bear; }
        public static bool IsChristmasTree(ObjectType objType) { return objType == ObjectType.Obj_Christmas_Tree; }
        public static bool IsChristmasBall(ObjectType objType) { return objType == ObjectType.Obj_Christmas_Ball; }

        /// <summary>
        /// Returns the type an object becomes when upgraded, or Obj_None when it has no next level.
        /// Farms collapse to Obj_Farm01, lanterns and Christmas objects map to themselves, and the
        /// remaining families move to the member whose two trailing digits are one higher, found by
        /// name.
        /// </summary>
        public static ObjectType GetUpgradeType(ObjectType type)
        {
            // Any of the four farm variants, Obj_Farm04 included, maps back to Obj_Farm01, so
            // farms are never advanced by the numbering step below.
            if (IsFarm(type))
                return ObjectType.Obj_Farm01;

            // Only houses, fireman, wizard and humorist houses, production buildings, lanterns and
            // the Christmas objects go on. Every other type returns Obj_None here.
            if (!(IsHouse(type) || IsFiremanHouse(type) || IsWizardHouse(type) || IsProductionBuilding(type) || IsHumoristHouse(type)
                || IsLantern(type) || IsJackLantern(type) || IsChristmasTree(type) || IsChristmasBall(type)))
                return ObjectType.Obj_None;

            // These four return themselves before name parsing on purpose: kObject_Obj_Lantern01
            // ends in "01" and would otherwise be advanced to a "02" member if one were declared,
            // and Obj_JackLantern ends in "rn", which would fail the parse and give Obj_None.
            if (IsLantern(type))
                return ObjectType.kObject_Obj_Lantern01;

            if (IsJackLantern(type))
                return ObjectType.Obj_JackLantern;

            if (IsChristmasTree(type))
                return ObjectType.Obj_Christmas_Tree;

            if (IsChristmasBall(type))
                return ObjectType.Obj_Christmas_Ball;

            string typeName = type.ToString();
            // Substring needs a name at least two characters long. For "Obj_Mill02" this gives
            // "02", and the next line gives "Obj_Mill".
            string numberStr = typeName.Substring(typeName.Length - 2, 2);
            string staticName = typeName.Substring(0, typeName.Length - 2);

            int number = 0;

            // Types that passed the filter but whose names do not end in two digits give Obj_None
            // here; through IsHouse's range this can include any member declared between Obj_Hall
            // and Obj_House03.
            if (!int.TryParse(numberStr, out number))
                return ObjectType.Obj_None;

            // Stays Obj_None unless the computed name turns out to be a declared member.
            ObjectType value = ObjectType.Obj_None;

            // "D2" pads to at least two digits: "02" becomes 3 and then "03", and "09" becomes 10
            // and then "10". The stem is reused as is, so "Obj_Mill02" yields the candidate
            // "Obj_Mill03".
            number++;
            string fullName = staticName + number.ToString("D2");

            // IsDefined with a string checks for an exact, case-sensitive member name, so the top
            // level of a family returns Obj_None; for example "Obj_Mill03" asks for "Obj_Mill04"
            // and gets Obj_None if no such member is declared. Checking first keeps Enum.Parse
            // from throwing on an unknown name.
            if (Enum.IsDefined(typeof(ObjectType), fullName))
                value = (ObjectType)Enum.Parse(typeof(ObjectType), fullName);
            
            return value;
        }

        /// <summary>
        /// Returns the given number unchanged, so a stored object type passes through with the same
        /// value.
        /// </summary>
        public static int UpdateObjType(int oldObjType)
        {
            return oldObjType;
        }

        /// <summary>
        /// Maps an object type to its string key. Obj_BuildingPlace and every unlisted type both
        /// give an empty string, so callers cannot tell them apart by the result.
        /// </summary>
        public static string ObjectTypeToInfoName(ObjectType objType)
        {
            switch (objType) 
            {
                case ObjectType.Obj_BuildingPlace: return string.Empty;
                case ObjectType.Obj_Hall: return "game_hnt_market";
                case ObjectType.Obj_House01: return "game_hnt_build01_upgrade01";
                case ObjectType.Obj_House02: return "game_hnt_build01_upgrade02";
                case ObjectType.Obj_House03: return "game_hnt_build01_upgrade03";

                case ObjectType.Obj_WizardHouse01: return "game_hnt_build02_upgrade01";
                case ObjectType.Obj_WizardHouse02: return "game_hnt_build02_upgrade02";
                case ObjectType.Obj_WizardHouse03: return "game_hnt_build02_upgrade03";

                case ObjectType.Obj_FiremanHouse01: return "game_hnt_build03_upgrade01";
                case ObjectType.Obj_FiremanHouse02: return "game_hnt_build03_upgrade02";
                case ObjectType.Obj_FiremanHouse03: return "game_hnt_build03_upgrade03";

                case ObjectType.Obj_HumoristHouse01: return "game_gnt_build09_upgrade01";
                case ObjectType.Obj_HumoristHouse02: return "game_gnt_build09_upgrade02";
                case ObjectType.Obj_HumoristHouse03: return "game_gnt_build09_upgrade03";

                case ObjectType.Obj_Mill01: return "game_hnt_build04_upgrade01";
                case ObjectType.Obj_Mill02: return "game_hnt_build04_upgrade02";
                case ObjectType.Obj_Mill03: return "game_hnt_build04_upgrade03";

                case ObjectType.Obj_Sawmill01: return "game_hnt_build05_upgrade01";
                case ObjectType.Obj_Sawmill02: return "game_hnt_build05_upgrade02";
                case ObjectType.Obj_Sawmill03: return "game_hnt_build05_upgrade03";

                case ObjectType.Obj_Quarry01: return "game_hnt_build06_upgrade01";
                case ObjectType.Obj_Quarry02: return "game_hnt_build06_upgrade02";
                case ObjectType.Obj_Quarry03: return "game_hnt_build06_upgrade03";

                case ObjectType.Obj_Mine01: return "game_hnt_build07_upgrade01";
                case ObjectType.Obj_Mine02: return "game_hnt_build07_upgrade02";
                case ObjectType.Obj_Mine03: return "game_hnt_build07_upgrade03";

                // Obj_Farm01's key follows a different pattern from Obj_Farm02 to Obj_Farm04,
                // which use version01 to version03.
                case ObjectType.Obj_Farm01: return "game_hnt_build_area08";
                case ObjectType.Obj_Farm02: return "game_hnt_build08_version01";
                case ObjectType.Obj_Farm03: return "game_hnt_build08_version02";
                case ObjectType.Obj_Farm04: return "game_hnt_build08_version03";

                case ObjectType.Obj_DeadTree: return "game_hnt_goal_object01";
                case ObjectType.Obj_GardenTree: return "game_hnt_goal_object02";
                case ObjectType.Obj_Stoneheadge: return "game_hnt_goal_object03";
                case ObjectType.Obj_WaterColumn: return "game_hnt_goal_object04";
                case ObjectType.Obj_MagicTree: return "game_hnt_goal_object05";
                case ObjectType.Obj_Behives: return "game_hnt_goal_object06";
                case ObjectType.Obj_FishNet: return "game_hnt_goal_object07";
                case ObjectType.Obj_Tower: return "game_hnt_goal_object08";
                case ObjectType.Obj_Wharf: return "game_hnt_goal_object11";
                case ObjectType.Obj_Portal: return "game_hnt_portal";
                case ObjectType.Obj_Altar: return "game_hnt_altar";

                case ObjectType.Obst_Waterlily: return "game_hnt_obstacle07";
                case ObjectType.Obst_Bees: return "game_hnt_obstacle05";

                case ObjectType.Obst_Stone01: return "game_hnt_resourceobstacle01_upgrade01";
                case ObjectType.Obst_Stone02: return "game_hnt_resourceobstacle01_upgrade02";
                case ObjectType.Obst_Stone03: return "game_hnt_resourceobstacle01_upgrade03";

                case ObjectType.Obst_Wood01: return "game_hnt_resourceobstacle02_upgrade01";
                case ObjectType.Obst_Wood02: return "game_hnt_resourceobstacle02_upgrade02";
                case ObjectType.Obst_Wood03: return "game_hnt_resourceobstacle02_upgrade03";

                case ObjectType.Obst_Swamp01: return "game_hnt_obstacle01_upgrade01";
                case ObjectType.Obst_Swamp02: return "game_hnt_obstacle01_upgrade02";
                case ObjectType.Obst_Swamp03: return "game_hnt_obstacle01_upgrade03";

                case ObjectType.Obst_Pit01: return "game_hnt_obstacle02_upgrade01";
                case ObjectType.Obst_Pit02: return "game_hnt_obstacle02_upgrade02";
                case ObjectType.Obst_Pit03: return "game_hnt_obstacle02_upgrade03";

                case ObjectType.Obst_Bridge01: return "game_hnt_obstacle01";
                case ObjectType.Obst_Bridge02: return "game_hnt_obstacle02";
                case ObjectType.Obst_Bridge03: return "game_hnt_obstacle03";
                case ObjectType.Obst_Bridge04: return "game_hnt_obstacle04";

                case ObjectType.Res_Food: return "game_hnt_resources01";
                case ObjectType.Res_Wood: return "game_hnt_resources02";
                case ObjectType.Res_Stone: return "game_hnt_resources03";
                case ObjectType.Res_Gem: return "game_hnt_resources04";
                case ObjectType.Obj_Statue: return "game_hnt_goal_object12";
                case ObjectType.Obj_Cableway: return "game_hnt_monorail";
                // Troll and Troll2 share one key, so a key cannot be turned back into a single
                // object type.
                case ObjectType.Obst_Troll: return "game_hnt_obstacle08";
                case ObjectType.Obst_Troll2: return "game_hnt_obstacle08";
                case ObjectType.Obst_Slepyhead: return "game_hnt_obstacle09";
                case ObjectType.Obj_Castle: return "game_hnt_goal_object10";
                // kObject_Obj_Lantern01, Obj_JackLantern and Obj_Christmas_Tree all return
                // goal_object13, and Res_Key and Obj_Christmas_Ball both return goal_object14.
                case ObjectType.kObject_Obj_Lantern01: return "game_hnt_goal_object13";
                // Obst_Slepyhead2, Obst_Wolf and Obst_Bear share obstacle12, while Obst_Ghost and
                // Obst_Idol share obstacle11; the first sleepyhead variant has its own key.
                case ObjectType.Obst_Slepyhead2: return "game_hnt_obstacle12";
                case ObjectType.Obj_JackLantern: return "game_hnt_goal_object13";
                case ObjectType.Res_Key: return "game_hnt_goal_object14";
                case ObjectType.Obst_Ghost: return "game_hnt_obstacle11";
                case ObjectType.Obst_Wolf: return "game_hnt_obstacle12";
                case ObjectType.Obst_Idol: return "game_hnt_obstacle11";
                case ObjectType.Obst_Bear: return "game_hnt_obstacle12";
                case ObjectType.Obj_Christmas_Tree: return "game_hnt_goal_object13";
                case ObjectType.Obj_Christmas_Ball: return "game_hnt_goal_object14";

                // Types with no case, such as the gremlin and chest, fall through to an empty
                // string.
                default: return string.Empty;
            }            
        }

        /// <summary>
        /// Casts the stored number straight to TaskType with no range check; a number with no
        /// declared member reaches the default case and returns an empty string.
        /// </summary>
        public static string TaskToString(int task)
        {
            return TaskToString((TaskType)task);
        }

        /// <summary>
        /// Maps each task to a goal text key. The numbers in the keys do not follow the enum order,
        /// and some tasks share a key, so a key cannot be turned back into one task.
        /// </summary>
        public static string TaskToString(TaskType task)
        {
            switch (task) 
            {
                case TaskType.gather_food: return "goal_txt_goal01";
                case TaskType.gather_wood: return "goal_txt_goal02";
                case TaskType.gather_stone: return "goal_txt_goal03";
                case TaskType.gather_gem: return "goal_txt_goal04";
                case TaskType.build_worker_house01: return "goal_txt_goal05";
                case TaskType.build_worker_house02: return "goal_txt_goal06";
                case TaskType.build_worker_house03: return "goal_txt_goal07";
                case TaskType.build_wizard_house01: return "goal_txt_goal08";
                case TaskType.build_wizard_house02: return "goal_txt_goal09";
                case TaskType.build_wizard_house03: return "goal_txt_goal10";
                case TaskType.build_fireman_house01: return "goal_txt_goal11";
                case TaskType.build_fireman_house02: return "goal_txt_goal12";
                case TaskType.build_fireman_house03: return "goal_txt_goal13";
                case TaskType.build_mill01: return "goal_txt_goal14";
                case TaskType.build_mill02: return "goal_txt_goal15";
                case TaskType.build_mill03: return "goal_txt_goal16";
                case TaskType.build_sawmill01: return "goal_txt_goal17";
                case TaskType.build_sawmill02: return "goal_txt_goal18";
                case TaskType.build_sawmill03: return "goal_txt_goal19";
                case TaskType.build_quarry01: return "goal_txt_goal20";
                case TaskType.build_quarry02: return "goal_txt_goal21";
                case TaskType.build_quarry03: return "goal_txt_goal22";
                case TaskType.build_mine01: return "goal_txt_goal23";
                case TaskType.build_mine02: return "goal_txt_goal24";
                case TaskType.build_mine03: return "goal_txt_goal25";
                case TaskType.remove_stone: return "goal_txt_goal26";
                case TaskType.remove_wood: return "goal_txt_goal27";
                case TaskType.remove_swamp: return "goal_txt_goal28";
                case TaskType.remove_pit: return "goal_txt_goal29";
                case TaskType.build_bridge: return "goal_txt_goal30";
                case TaskType.move_big_stone: return "goal_txt_goal31";
                case TaskType.take_seed: return "goal_txt_goal32";
                case TaskType.restore_beehive: return "goal_txt_goal33";
                case TaskType.enable_portal: return "goal_txt_goal34";
                case TaskType.restore_wharf: return "goal_txt_goal35";
                case TaskType.feed_fire: return "goal_txt_goal36";
                case TaskType.plant_tree: return "goal_txt_goal37";
                case TaskType.plant_tree01: return "goal_txt_goal38";
                case TaskType.plant_tree02: return "goal_txt_goal39";
                case TaskType.plant_tree03: return "goal_txt_goal40";
                case TaskType.plant_tree04: return "goal_txt_goal41";
                case TaskType.plant_tree05: return "goal_txt_goal42";
                case TaskType.plant_tree06: return "goal_txt_goal43";
                case TaskType.plant_tree07: return "goal_txt_goal44";
                case TaskType.restore_tree: return "goal_txt_goal45";
                case TaskType.plant_waterlily: return "goal_txt_goal46";
                case TaskType.build_megalith: return "goal_txt_goal47";
                case TaskType.restore_farm: return "goal_txt_goal48";
                case TaskType.burn_signal_fire: return "goal_txt_goal49";
                case TaskType.restore_net: return "goal_txt_goal51";
                case TaskType.restore_lotus: return "goal_txt_goal52";
                case TaskType.restore_altar: return "goal_txt_goal53";
                case TaskType.plant_big_tree: return "goal_txt_goal54";
                case TaskType.restore_well: return "goal_txt_goal55";
                case TaskType.set_table: return "goal_txt_goal56";
                // turn_on_scene and restore_castle both return goal57; build_lantern,
                // build_jack_lantern and build_christmas_tree share goal65 in the same way.
                case TaskType.turn_on_scene: return "goal_txt_goal57";
                case TaskType.build_statue: return "goal_txt_goal60";
                case TaskType.build_cableway: return "goal_txt_goal61";
                // remove_troll is listed after build_cableway but uses goal59, below the goal60
                // and goal61 keys just above it.
                case TaskType.remove_troll: return "goal_txt_goal59";
                case TaskType.restore_castle: return "goal_txt_goal57";
                case TaskType.build_humorist_house01: return "goal_txt_goal62";
                case TaskType.build_humorist_house02: return "goal_txt_goal63";
                case TaskType.build_humorist_house03: return "goal_txt_goal64";
                case TaskType.build_lantern: return "goal_txt_goal65";
                case TaskType.build_watercolumn: return "goal_txt_goal66";
                case TaskType.build_jack_lantern: return "goal_txt_goal65";
                case TaskType.gather_key: return "goal_txt_goal67";
                // remove_ghost and remove_bear share goal68, remove_wolf and remove_idol share
                // goal69, and build_christmas_ball reuses gather_key's goal67.
                case TaskType.remove_ghost: return "goal_txt_goal68";
                case TaskType.remove_wolf: return "goal_txt_goal69";
                case TaskType.remove_idol: return "goal_txt_goal69";
                case TaskType.remove_bear: return "goal_txt_goal68";
                case TaskType.build_christmas_tree: return "goal_txt_goal65";
                case TaskType.build_christmas_ball: return "goal_txt_goal67";
                
                // Tasks with no case, including any added to TaskType later, get an empty string.
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Casts the stored number to AchievementType with no range check; a number with no case
        /// leaves both outputs empty.
        /// </summary>
        public static void GetTrophieStrings(int type, out string title, out string body)
        {
            GetTrophieStrings((AchievementType)type, out title, out body);
        }

        /// <summary>
        /// Returns an achievement's title and description keys as a pair through the out
        /// parameters. Each case sets both from the same stem, differing only in the _name and
        /// _description endings.
        /// </summary>
        public static void GetTrophieStrings(AchievementType type, out string title, out string body)
        {
            // Both outputs are set before the switch because it has no default case; an out
            // parameter must be assigned on every path, and this makes unmatched types come back
            // as two empty strings.
            title = string.Empty;
            body = string.Empty;

            switch (type) 
            {
                case AchievementType.Sinker:
                    title = "achievements_txt_goal01_name";
                    body = "achievements_txt_goal01_description";
                    break;

                case AchievementType.Worker:
                    title = "achievements_txt_goal02_name";
                    body = "achievements_txt_goal02_description";
                    break;

                case AchievementType.Builder:
                    title = "achievements_txt_goal03_name";
                    body = "achievements_txt_goal03_description";
                    break;

                // The key numbers are not in enum order: Gremlin100 uses goal06, while goal04 and
                // goal05 appear further down for ChristmasTree and Humourist, so a key cannot be
                // derived from an achievement's position.
                case AchievementType.Gremlin100:
                    title = "achievements_txt_goal06_name";
                    body = "achievements_txt_goal06_description";
                    break;

                // The seven Christmas toy achievements use mission01 to mission07 in step with
                // their ordinal names.
                case AchievementType.FirstChristmasToy:
                    title = "achievements_txt_mission01_name";
                    body = "achievements_txt_mission01_description";
                    break;

                case AchievementType.SecondChristmasToy:
                    title = "achievements_txt_mission02_name";
                    body = "achievements_txt_mission02_description";
                    break;

                case AchievementType.ThirdChristmasToy:
                    title = "achievements_txt_mission03_name";
                    body = "achievements_txt_mission03_description";
                    break;

                case AchievementType.FourthChristmasToy:
                    title = "achievements_txt_mission04_name";
                    body = "achievements_txt_mission04_description";
                    break;

                case AchievementType.FifthChristmasToy:
                    title = "achievements_txt_mission05_name";
                    body = "achievements_txt_mission05_description";
                    break;

                case AchievementType.SixthChristmasToy:
                    title = "achievements_txt_mission06_name";
                    body = "achievements_txt_mission06_description";
                    break;

                case AchievementType.SeventhChristmasToy:
                    title = "achievements_txt_mission07_name";
                    body = "achievements_txt_mission07_description";
                    break;

                case AchievementType.Pupil:
                    title = "achievements_txt_bonus01_name";
                    body = "achievements_txt_bonus01_description";
                    break;

                case AchievementType.TimeMasters:
                    title = "achievements_txt_bonus02_name";
                    body = "achievements_txt_bonus02_description";
                    break;

                case AchievementType.Humourist:
                    title = "achievements_txt_goal05_name";
                    body = "achievements_txt_goal05_description";
                    break;

                case AchievementType.Wizard50:
                    title = "achievements_txt_goal07_name";
                    body = "achievements_txt_goal07_description";
                    break;

                case AchievementType.Boatman:
                    title = "achievements_txt_bonus03_name";
                    body = "achievements_txt_bonus03_description";
                    break;

                // The three Expert achievements map to stars01 to stars03 in order.
                case AchievementType.Expert01:
                    title = "achievements_txt_stars01_name";
                    body = "achievements_txt_stars01_description";
                    break;

                case AchievementType.Expert02:
                    title = "achievements_txt_stars02_name";
                    body = "achievements_txt_stars02_description";
                    break;

                case AchievementType.Expert03:
                    title = "achievements_txt_stars03_name";
                    body = "achievements_txt_stars03_description";
                    break;

                case AchievementType.AllTrophies:
                    title = "achievements_txt_alltrophies_name";
                    body = "achievements_txt_alltrophies_description";
                    break;

                case AchievementType.ChristmasTree:
                    title = "achievements_txt_goal04_name";
                    body = "achievements_txt_goal04_description";
                    break;
            }
        }
    }
}
