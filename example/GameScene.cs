using System;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine.Example
{
	/// <summary>
	/// Stands for the game's scene file: makes its objects with their inspector values, and is
	/// registered for Application.LoadLevel. Art is blank.
	/// </summary>
	public static class GameScene
	{
		public const string Name = "Game";

		/// <summary>
		/// Loads (or reloads) the scene at the end of a frame, and runs the frame that starts it.
		/// </summary>
		public static void Load()
		{
			// Build stands in for the scene file whenever the level named Name loads.
			Application.RegisterLevel(Name, Build);
			Application.LoadLevel(Name);
			// The load waits for the end of a frame, so this frame performs it. The second frame
			// is the new scene's first frame, where its objects start.
			Engine.Frame(0f);
			Engine.Frame(0f);
		}

		private static void Build()
		{
			// Globals go first and wake on their own. On a reload the new copies destroy
			// themselves, as BuildGlobals describes.
			BuildGlobals();

			// The scene's objects wake together once their inspector values are set.
			var scene = new GameObject("Scene");
			scene.SetActive(false);
			Add<GameLogicManager>(scene, "GameLogicManager");
			Add<PathGraph>(scene, "PathGraph");
			Add<TaskManager>(scene, "TaskManager");
			Add<BoostsManager>(scene, "BoostsManager");
			Add<EnemyManager>(scene, "EnemyManager");
			Add<HexGrid>(scene, "HexGrid");
			Add<EnvironmentManager>(scene, "EnvironmentManager");
			Add<EffectManager>(scene, "EffectManager");
			var gui = Add<GameGUIManager>(scene, "GameGUIManager");
			// Program.Refusal reads whether this object is active, and while it is, the map takes
			// no taps. It starts inactive so the map is open.
			gui.uiBlocker = new GameObject("UIBlocker");
			gui.uiBlocker.transform.parent = gui.transform;
			gui.uiBlocker.SetActive(false);
			Add<TimerPanel>(scene, "TimerPanel").transform.position = new Vector3(100f, 700f, -50f);
			Add<AchievementManager>(scene, "AchievementManager").panel = Add<GameAchievementPanel>(scene, "GameAchievementPanel");
			var queue = Add<ActionsQueueManager>(scene, "ActionsQueueManager");
			queue.prefab_checkmark = GameObject.CreatePrefab("checkmark");
			queue.prefab_circle = GameObject.CreatePrefab("circle");
			var objects = Add<ObjectsManager>(scene, "ObjectsManager");
			BuildObjectsManager(objects);
			// A tap on the empty map reaches ObjectsManager through this method name, so the name
			// must match a method there.
			var backgroundItem = Add<tk2dUIItem>(scene, "Background");
			backgroundItem.sendMessageTarget = objects.gameObject;
			backgroundItem.SendMessageOnClickMethodName = "OnBGColliderClicked";

			// The field is named by a string, so it must match the TutorialsManager field name
			// exactly.
			Inspector.Set(Add<TutorialsManager>(scene, "TutorialsManager"), "implementationsPrefabsDescriptions", Tutorials());

			var mainCamera = Add<tk2dCamera>(scene, "MainCamera");
			mainCamera.gameObject.AddComponent<Camera>();
			var background = Add<BackTextureManager>(scene, "BackTextureManager");
			background.backTextureCamera = Add<Camera>(scene, "BackTextureCamera");
			background.backTK2dCamera = background.backTextureCamera.gameObject.AddComponent<tk2dCamera>();
			background.backTextureCamera.gameObject.SetActive(false);
			scene.SetActive(true);
		}

		/// <summary>
		/// Each component gets its own child of parent, named so it can be found by name.
		/// </summary>
		private static T Add<T>(GameObject parent, string name) where T : Component, new()
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go.AddComponent<T>();
		}

		/// <summary>
		/// The managers that live through scene loads; a second copy destroys itself.
		/// </summary>
		private static void BuildGlobals()
		{
			var globals = new GameObject("Globals");
			globals.SetActive(false);
			globals.AddComponent<ProjectSettings>();
			globals.AddComponent<AppTimer>();
			// Program.Show prints a playing animator's library by its name, so this library needs
			// one.
			Inspector.Set(globals.AddComponent<AnimationsLibsManager>(), "waterlilySpriteAnimation", new tk2dSpriteAnimation { name = "waterlily" });
			globals.AddComponent<BackgroundRenderTexture>().backMaterial = new Material();
			var sounds = new List<AudioClipEntity>();
			// Every id but music_game becomes a half-second sound at volume 0.8, so a new
			// AudioClipId becomes a sound with no change here.
			foreach (AudioClipId id in Enum.GetValues(typeof(AudioClipId)))
			{
				if (id != AudioClipId.music_game)
				{
					sounds.Add(Clip(id, 0.8f, 0.5f));
				}
			}
			var audio = globals.AddComponent<AudioManager>();
			Inspector.Set(audio, "soundAudioClipEntities", sounds);
			// The music clip is the one id kept out of the sound list, at volume 0.6 and 30
			// seconds long.
			Inspector.Set(audio, "musicAudioClipEntities", new List<AudioClipEntity> { Clip(AudioClipId.music_game, 0.6f, 30f) });
			Inspector.Set(audio, "gameMusicIds", new List<AudioClipId> { AudioClipId.music_game });
			globals.SetActive(true);
		}

		/// <summary>
		/// A silent placeholder clip.
		/// </summary>
		private static AudioClipEntity Clip(AudioClipId id, float volume, float length)
		{
			// The clip takes the id's name. Program reports played sounds by clip name, so its
			// output shows AudioClipId names.
			return new AudioClipEntity { Id = id, Volume = volume, TargetAudioClip = AudioClip.Create(id.ToString(), length) };
		}

		private static void BuildObjectsManager(ObjectsManager objects)
		{
			objects.prefab_baseObject = Prefab<BaseObject>("baseObject");
			objects.prefab_worker = WorkerPrefab();
			// Only the fireman has its own unit class; wizard and humorist use plain Unit.
			objects.prefab_fireman = UnitPrefab<Fireman>("fireman");
			objects.prefab_wizard = UnitPrefab<Unit>("wizard");
			objects.prefab_humorist = UnitPrefab<Unit>("humorist");
			objects.prefabs_houses = Houses("house", ResourceType.Res_Worker);
			objects.prefabs_wizardHouses = Houses("wizardHouse", ResourceType.Res_Wizard);
			objects.prefabs_firemanHouses = Houses("firemanHouse", ResourceType.Res_Fireman);
			objects.prefabs_humoristHouses = Houses("humoristHouse", ResourceType.Res_Humorist);
			objects.prefab_hall = Prefab<Hall>("hall");
			objects.prefabs_mills = Producers("mill", ObjectType.Res_Food);
			objects.prefabs_sawmills = Producers("sawmill", ObjectType.Res_Wood);
			objects.prefabs_quarries = Producers("quarry", ObjectType.Res_Stone);
			objects.prefabs_mines = Producers("mine", ObjectType.Res_Gem);
			objects.prefab_obstacle = Prefab<Obstacle>("obstacle");
			// Obstacles alone get a sprite animator, and Program.Show reports it while it plays.
			objects.prefab_obstacle.AddComponent<tk2dSpriteAnimator>();
			objects.prefab_buildingArea = Prefab<BuildingArea>("buildingArea");
			objects.prefab_farm = Prefab<Farm>("farm");
			objects.prefab_lantern = Prefab<Lantern>("lantern");
			objects.prefab_jackLantern = Prefab<JackLantern>("jackLantern");
			objects.prefab_christmasTree = Prefab<ChristmasTree>("christmasTree");
			objects.prefab_christmasBall = Prefab<ChristmasBall>("christmasBall");
			objects.prefab_deadTree = Prefab<DeadTree>("deadTree");
			objects.prefab_gardenTree = Prefab<GardenTree>("gardenTree");
			objects.prefab_stoneHeadge = Prefab<Stoneheadge>("stoneHeadge");
			objects.prefab_waterColumn = Prefab<WaterColumn>("waterColumn");
			objects.prefab_magicTree = Prefab<MagicTree>("magicTree");
			objects.prefab_bees = Prefab<Bees>("bees");
			objects.prefab_beehives = Prefab<Beehives>("beehives");
			objects.prefab_fishnet = Prefab<FishNet>("fishnet");
			objects.prefab_tower = Prefab<Tower>("tower");
			objects.prefab_wharf = Prefab<Wharf>("wharf");
			objects.prefab_portal = Prefab<Portal>("portal");
			objects.prefab_altar = Prefab<Altar>("altar");
			// The altar's product type is the key that ObjectsDataManager.GetAltarReward looks up.
			objects.prefab_altar.GetComponent<Altar>().productType = ObjectType.Res_Gem;
			objects.prefab_castle = Prefab<Castle>("castle");
			objects.prefab_statue = Prefab<Statue>("statue");
			objects.prefab_cableway = Prefab<Cableway>("cableway");
			objects.prefab_gremlin = Prefab<Gremlin>("gremlin");
			// The chest has no class of its own and takes plain BaseObject behaviour.
			objects.prefab_chest = Prefab<BaseObject>("chest");
			objects.prefab_sleepyhead = Prefab<Sleepyhead>("sleepyhead");
			objects.prefab_sleepyhead2 = Prefab<Sleepyhead>("sleepyhead2");
			objects.prefab_troll = Prefab<Obstacle>("troll");
			objects.prefab_troll2 = Prefab<Obstacle>("troll2");
			objects.prefab_ghost = Prefab<Obstacle>("ghost");
			objects.prefab_wolf = Prefab<Obstacle>("wolf");
			objects.prefab_idol = Prefab<Obstacle>("idol");
			objects.prefab_bear = Prefab<Obstacle>("bear");
		}

		/// <summary>
		/// A map object: its class, a blank sprite, a collider for rays, and a UI item whose click
		/// the object takes.
		/// </summary>
		private static GameObject Prefab<T>(string name) where T : BaseObject, new()
		{
			var go = GameObject.CreatePrefab(name);
			go.AddComponent<T>();
			go.AddComponent<tk2dBaseSprite>();
			// Program.Refusal treats a disabled collider as an object that can't be tapped, so the
			// collider doubles as the tap switch.
			go.AddComponent<SphereCollider>().radius = 40f;
			var item = go.AddComponent<tk2dUIItem>();
			item.sendMessageTarget = go;
			// The click is sent as a message by name, so the object's class needs a HandleClick
			// method. The program's click command goes through this item.
			item.SendMessageOnClickMethodName = "HandleClick";
			return go;
		}

		private static List<GameObject> Producers(string name, ObjectType product)
		{
			List<GameObject> producers = Levels<ProductionBuilding>(name);
			producers.ForEach(p => p.GetComponent<ProductionBuilding>().productType = product);
			return producers;
		}

		private static List<GameObject> Levels<T>(string name) where T : BaseObject, new()
		{
			// The level suffixes run from 01 to 03, and list index i holds level i + 1.
			return new List<GameObject> { Prefab<T>(name + "01"), Prefab<T>(name + "02"), Prefab<T>(name + "03") };
		}

		/// <summary>
		/// Each house level holds as many workers as its number.
		/// </summary>
		private static List<GameObject> Houses(string name, ResourceType workerType)
		{
			List<GameObject> houses = Levels<House>(name);
			for (int i = 0; i < houses.Count; i++)
			{
				var house = houses[i].GetComponent<House>();
				house.workerType = workerType;
				// house01 holds 1 worker, house03 holds 3.
				house.workersCount = i + 1;
			}
			return houses;
		}

		private static GameObject UnitPrefab<T>(string name) where T : Unit, new()
		{
			var go = GameObject.CreatePrefab(name);
			go.AddComponent<T>();
			return go;
		}

		/// <summary>
		/// A worker with its three tools, its reward icon, and its animation clips with the receiver of
		/// their events.
		/// </summary>
		private static GameObject WorkerPrefab()
		{
			GameObject go = UnitPrefab<Worker>("worker");
			var worker = go.GetComponent<Worker>();
			worker.pick = GameObject.CreatePrefab("pick", go.transform);
			worker.hammer = GameObject.CreatePrefab("hammer", go.transform);
			worker.axe = GameObject.CreatePrefab("axe", go.transform);
			worker.pickEffectTransform = worker.pick.transform;
			worker.hummerEffectTransform = worker.hammer.transform;
			worker.axeEffectTransform = worker.axe.transform;
			worker.ico_res = GameObject.CreatePrefab("ico_res", go.transform).AddComponent<tk2dBaseSprite>();
			GameObject animation = GameObject.CreatePrefab("animation", go.transform);
			animation.AddComponent<WorkerAnimationEvents>().target = worker;
			var clips = animation.AddComponent<Animation>();
			// Each entry is the clip name, then optionally the event it fires, split on the one
			// space. Clip names can hold no space.
			foreach (string clip in new[] { "idle", "walk", "work", "Hammer Spawn_AxeEffect", "Pick Spawn_PickEffect", "Hammer_2 Spawn_HummerEffect", "take Spawn_TakeEffect" })
			{
				string[] nameAndEvent = clip.Split(' ');
				// The clip is stored under its first word; for example, Hammer_2 fires
				// Spawn_HummerEffect.
				clips.AddClip(Clip(nameAndEvent), nameAndEvent[0]);
			}
			return go;
		}

		/// <summary>
		/// A blank clip; a tool's clip sends its event halfway through.
		/// </summary>
		private static AnimationClip Clip(string[] nameAndEvent)
		{
			var clip = new AnimationClip { name = nameAndEvent[0] };
			if (nameAndEvent.Length > 1)
			{
				// Unity calls the event by name on the animation object's components, where
				// WorkerAnimationEvents receives it.
				clip.AddEvent(new AnimationEvent { time = 0.5f, functionName = nameAndEvent[1] });
			}
			return clip;
		}

		/// <summary>
		/// One tutorial a tutorial level. A step is a list of buttons, each "name handler place":
		/// the place is a map object's id, or x,y; the button lies over it, in front of it.
		/// </summary>
		private static TutorialsManager.ImplementationPrefabDescription[] Tutorials()
		{
			GameObject tutorial3 = Tutorial<TutorialImplementation03>(
				new[] { "Pavilion OnActionPavilionButton_Clicked 2" },
				new[] { "Resource1 OnActionRes1Button_Clicked 3", "Resource2 OnActionRes2Button_Clicked 4" });
			// Child 0 is Step0, so the arrow timer sits under the first step and is shown with it.
			Inspector.Set(tutorial3.GetComponent<TutorialImplementation03>(), "arrowTimer", GameObject.CreatePrefab("ArrowTimer", tutorial3.transform.GetChild(0)));

			// An empty array still makes a step with no buttons, so step indexes stay aligned with
			// the tutorial's steps.
			GameObject tutorial12 = Tutorial<TutorialImplementation12>(
				new string[0],
				new[] { "GremlinsOK OnActionOKButton_Clicked 0" },
				new[] { "Tip OnTip_clicked 200,400" },
				new[] { "GremlinOK OnActionOKButton_Clicked 0" });
			// Child 2 is Step2, and its child 0 is the Tip button. Reordering the steps or buttons
			// breaks this lookup.
			Transform tip = tutorial12.transform.GetChild(2).GetChild(0);
			Inspector.Set(tutorial12.GetComponent<TutorialImplementation12>(), "tip", tip);
			Inspector.Set(tutorial12.GetComponent<TutorialImplementation12>(), "arrow", GameObject.CreatePrefab("Arrow", tip).transform);

			// The first number is the level each tutorial plays on; a level not listed has no
			// tutorial.
			return new[]
			{
				Description(2, Tutorial<TutorialImplementation02>(
					new[] { "Food1 OnResource1Button_Clicked 2", "FoodChain OnResourceChain_Clicked 7" },
					new[] { "Wood OnResource2Button_Clicked 3" },
					new[] { "BuildingArea OnBuildingArea_Clicked 5" },
					new[] { "Food2 OnResource3Button_Clicked 4" },
					new[] { "Farm OnRepairFarm_Clicked 6" },
					new[] { "Product HandleRes2Clicked 660,650", "FarmWork HandleRes2Clicked 6" },
					new[] { "House HandleButtonAndHide 1" },
					new[] { "OK HandleButtonOKAndHide 0" })),
				Description(3, tutorial3),
				Description(4, Tutorial<TutorialImplementation04>(
					new[] { "Queue OnActionQueueButton_Clicked 5" },
					new[] { "Queue2 OnActionQueueButton_Clicked 2" },
					new[] { "Dequeue OnActionDequeuButton_Clicked 2" })),
				Description(6, Tutorial<TutorialImplementation06>(
					new[] { "Beehive OnTutorialButton_ClickedFromBeehive 2" },
					new[] { "HumoristHouse OnTutorialButton_ClickedFromHumoristHouse 4" },
					new[] { "Sawmill OnTutorialButton_ClickedFromSawmill 5" },
					new string[0],
					new[] { "HumoristOK OnTutorialButton_ClickedFromHumoristHouse2 4" },
					new[] { "Sleepyhead OnTutorialButton_ClickedSleepyhead 7" })),
				Description(7, Tutorial<TutorialImplementation07>(
					new[] { "Food OnTutorialButton_Clicked 2" },
					new string[0])),
				Description(8, Tutorial<TutorialImplementation08>(
					new[] { "OK OnActionOkButton_Clicked 0" },
					new[] { "Market OnActionMarketButton_Clicked 2" })),
				Description(9, Tutorial<TutorialImplementation09>(
					new[] { "Queue1 OnActionQueueButton_Clicked 2", "Queue2 OnActionQueueButton_Clicked 3", "Queue3 OnActionQueueButton_Clicked 4" },
					new[] { "Dequeue OnActionDequeuButton_Clicked 4" })),
				Description(10, Tutorial<TutorialImplementation10>(
					new[] { "Hall OnHallBtn_clicked 2" })),
				Description(12, tutorial12),
				Description(14, Tutorial<TutorialImplementation14>(
					new[] { "OK OnActionOKButton_Clicked 0" })),
				Description(19, Tutorial<TutorialImplementation19>(
					new[] { "OK OnActionOKButton_Clicked 0" })),
			};
		}

		private static TutorialsManager.ImplementationPrefabDescription Description(int level, GameObject prefab)
		{
			return new TutorialsManager.ImplementationPrefabDescription { targetLevel = level, targetPrefab = prefab };
		}

		/// <summary>
		/// Each step becomes a child StepN in order, with its buttons as children of it.
		/// Program.Show counts steps by these children.
		/// </summary>
		private static GameObject Tutorial<T>(params string[][] steps) where T : TutorialImplementation, new()
		{
			GameObject root = GameObject.CreatePrefab(typeof(T).Name);
			root.AddComponent<T>();
			for (int i = 0; i < steps.Length; i++)
			{
				GameObject step = GameObject.CreatePrefab("Step" + i, root.transform);
				// Steps start hidden, and GameObject.Find cannot reach a hidden step's buttons.
				step.SetActive(false);
				foreach (string button in steps[i])
				{
					string[] words = button.Split(' ');
					// One number is an object id, two are x,y, and anything not numeric throws.
					// Object 7 lands at (800, 650), objects 1 and 2 share x = 200, and 0, used by
					// OK buttons, lands at (0, 150).
					string[] place = words[2].Split(',');
					int id = int.Parse(place[0]);
					// The level files place object N on x = 200 * ((N + 1) / 2), y = 650 for odd N
					// and 150 for even N. The tutorial stands at z = -10, the map at about 0.
					var position = place.Length == 2 ? new Vector3(id, int.Parse(place[1]), -90f)
						: new Vector3(200 * ((id + 1) / 2), id % 2 == 1 ? 650 : 150, -90f);
					var item = GameObject.CreatePrefab(words[0], step.transform).AddComponent<tk2dUIItem>();
					item.transform.localPosition = position;
					// Clicks go to the tutorial root, whose component must have the method named
					// by the second word.
					item.sendMessageTarget = root;
					item.SendMessageOnClickMethodName = words[1];
					item.gameObject.AddComponent<ButtonSound>();
				}
			}
			return root;
		}
	}
}
