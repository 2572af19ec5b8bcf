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
			Application.RegisterLevel(Name, Build);
			Application.LoadLevel(Name);
			Engine.Frame(0f);
			Engine.Frame(0f);
		}

		private static void Build()
		{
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
			var backgroundItem = Add<tk2dUIItem>(scene, "Background");
			backgroundItem.sendMessageTarget = objects.gameObject;
			backgroundItem.SendMessageOnClickMethodName = "OnBGColliderClicked";

			var mainCamera = Add<tk2dCamera>(scene, "MainCamera");
			mainCamera.gameObject.AddComponent<Camera>();
			var background = Add<BackTextureManager>(scene, "BackTextureManager");
			background.backTextureCamera = Add<Camera>(scene, "BackTextureCamera");
			background.backTK2dCamera = background.backTextureCamera.gameObject.AddComponent<tk2dCamera>();
			background.backTextureCamera.gameObject.SetActive(false);
			scene.SetActive(true);
		}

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
			Inspector.Set(globals.AddComponent<AnimationsLibsManager>(), "waterlilySpriteAnimation", new tk2dSpriteAnimation());
			globals.AddComponent<BackgroundRenderTexture>().backMaterial = new Material();
			var sounds = new List<AudioClipEntity>();
			foreach (AudioClipId id in Enum.GetValues(typeof(AudioClipId)))
			{
				if (id != AudioClipId.music_game)
				{
					sounds.Add(Clip(id, 0.8f, 0.5f));
				}
			}
			var audio = globals.AddComponent<AudioManager>();
			Inspector.Set(audio, "soundAudioClipEntities", sounds);
			Inspector.Set(audio, "musicAudioClipEntities", new List<AudioClipEntity> { Clip(AudioClipId.music_game, 0.6f, 30f) });
			Inspector.Set(audio, "gameMusicIds", new List<AudioClipId> { AudioClipId.music_game });
			globals.SetActive(true);
		}

		/// <summary>
		/// A silent placeholder clip.
		/// </summary>
		private static AudioClipEntity Clip(AudioClipId id, float volume, float length)
		{
			return new AudioClipEntity { Id = id, Volume = volume, TargetAudioClip = AudioClip.Create(id.ToString(), length) };
		}

		private static void BuildObjectsManager(ObjectsManager objects)
		{
			objects.prefab_baseObject = Prefab<BaseObject>("baseObject");
			objects.prefab_worker = WorkerPrefab();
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
			objects.prefab_altar.GetComponent<Altar>().productType = ObjectType.Res_Gem;
			objects.prefab_castle = Prefab<Castle>("castle");
			objects.prefab_statue = Prefab<Statue>("statue");
			objects.prefab_cableway = Prefab<Cableway>("cableway");
			objects.prefab_gremlin = Prefab<Gremlin>("gremlin");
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
			go.AddComponent<SphereCollider>().radius = 40f;
			var item = go.AddComponent<tk2dUIItem>();
			item.sendMessageTarget = go;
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
		/// A worker with its three tools, its reward icon and the receiver of its animation events.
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
			GameObject.CreatePrefab("animation", go.transform).AddComponent<WorkerAnimationEvents>().target = worker;
			return go;
		}
	}
}
