/*
 * Tests for loading a level and for the map it builds: the state shown at the start, reloading
 * through the "level" command, the first background render before game time and music start,
 * shortest routes on a small graph with obstacles, and the object manager's prefab lookup, id
 * lookup, worker path checks and clearing. Each test first calls TestGame.Start, which resets the
 * engine, empties the save folder and loads the scene for the given level. Commands go through
 * Example.Program.Run, whose returned text is what the assertions search.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace TimeManagerEngine.Tests
{
	public class LevelTests
	{
		/// <summary>
		/// Passes the words as one command to the example program and returns the text it gives
		/// back, so tests can match on what "show" and other commands report.
		/// </summary>
		private static string Command(params string[] words)
		{
			return Example.Program.Run(words);
		}

		[Fact]
		public void TheGameStartsOnTheLevelFromItsFile()
		{
			TestGame.Start();
			string shown = Command("show");
			Assert.Contains("level 1,", shown);
			Assert.Contains("resources: food 0, wood 6, stone 2, gem 0, workers 1,", shown);
			Assert.Contains("task gather_food: 0/2", shown);
			Assert.Contains("#1 Obj_House01, workers 1 at home of 1", shown);
			Assert.Contains("#7 Obst_Swamp01", shown);
		}

		[Fact]
		public void ALevelCommandReloadsTheScene()
		{
			TestGame.Start();
			var oldManager = ObjectsManager.I;
			var audio = AudioManager.I;
			string shown = Command("level", "5");
			// Compared with == rather than Assert.Null because a destroyed Unity object compares
			// equal to null while the C# reference still exists; this proves the reload destroyed
			// the old manager.
			Assert.True(oldManager == null);
			// The audio manager must be the same instance after the reload, unlike the objects
			// manager.
			Assert.Same(audio, AudioManager.I);
			Assert.Contains("level 5,", shown);
			Assert.Contains("#6 Obst_Bridge01", shown);
			Assert.DoesNotContain("Obst_Swamp01", shown);
		}

		[Fact]
		public void TheBackgroundIsRenderedOnceThenGameTimeAndMusicRun()
		{
			TestGame.Start();
			// Game time stays frozen until the first background render has happened.
			Assert.Equal(0f, AppTimer.I.gameTimeScale);
			Engine.Run(1.1f);
			RenderTexture texture = BackgroundRenderTexture.I.backRTexture;
			Assert.Equal(1, texture.renderCount);
			Assert.Equal(1f, AppTimer.I.gameTimeScale);
			// Field reads a private field by reflection, walking up the base types until it finds
			// the name.
			var music = TestGame.Field<AudioSource>(AudioManager.I, "musicSource");
			Assert.True(music.isPlaying);
			Assert.Equal("music_game", music.clip.name);
		}

		[Fact]
		public void PathsTakeTheShortestOpenRoute()
		{
			TestGame.Start();
			// Route 1→2→3 runs along y = 0 and is 100 + 100 = 200; route 1→4→3 is about 316.2 +
			// 316.2 = 632.5, so the search must prefer 2 over 4.
			PathGraph.I.LoadData(new List<LDPathPoint>
			{
				new LDPathPoint { id = 1, pos_x = 0, pos_y = 0, links = { 2, 4 } },
				new LDPathPoint { id = 2, pos_x = 100, pos_y = 0, links = { 3 } },
				new LDPathPoint { id = 3, pos_x = 200, pos_y = 0 },
				new LDPathPoint { id = 4, pos_x = 100, pos_y = 300, links = { 3 } },
			});
			PathPoint from = PathGraph.I.GetPathPointById(1), to = PathGraph.I.GetPathPointById(3);
			PathInfo path = PathGraph.I.CalculatePath(from, to, false);
			Assert.Equal(200f, path.length, 3);
			Assert.Equal(new[] { 1, 2, 3 }, path.points.ConvertAll(p => p.id));

			// Blocking both middle points leaves no open route, so the length is the PNT_NO_WAY
			// marker.
			Obstacle near = Block(2), far = Block(4);
			Assert.Equal(PathPointToFind.PNT_NO_WAY, PathGraph.I.CalculatePath(from, to, false).length);
			// With the last argument true the blocked points are passed through and the 200-long
			// route comes back.
			Assert.Equal(200f, PathGraph.I.CalculatePath(from, to, true).length, 3);
			// A path may still end on a blocked point: 1→2 is 100.
			Assert.Equal(100f, PathGraph.I.CalculatePath(from, near.ObjectPathPoint, false).length, 3);

			// Removing the far obstacle reopens point 4, so the longer route is taken when it is
			// the only open one.
			far.DeInit(false, 0f);
			path = PathGraph.I.CalculatePath(from, to, false);
			Assert.Equal(new[] { 1, 4, 3 }, path.points.ConvertAll(p => p.id));
		}

		/// <summary>
		/// Init with a stone type must be what marks the point as blocked, since the obstacle is
		/// placed on the point before Init.
		/// </summary>
		private static Obstacle Block(int pointId)
		{
			var obstacle = new GameObject("stone").AddComponent<Obstacle>();
			obstacle.ObjectPathPoint = PathGraph.I.GetPathPointById(pointId);
			obstacle.Init(ObjectType.Obst_Stone01);
			return obstacle;
		}

		[Fact]
		public void TheMapGivesPrefabsObjectsAndReachableWorkers()
		{
			TestGame.Start(5);
			ObjectsManager map = ObjectsManager.I;
			// The prefab arrays are indexed by the building level minus one, e.g. Obj_House02 maps
			// to prefabs_houses[1].
			Assert.Same(map.prefabs_houses[1], map.GetPrefab(ObjectType.Obj_House02));
			Assert.Same(map.prefabs_humoristHouses[2], map.GetPrefab(ObjectType.Obj_HumoristHouse03));
			Assert.Same(map.prefabs_mines[2], map.GetPrefab(ObjectType.Obj_Mine03));
			// Resources and obstacles such as bridges share prefab_obstacle, while the second
			// sleepyhead, the altar and the gremlin have their own prefabs.
			Assert.Same(map.prefab_obstacle, map.GetPrefab(ObjectType.Res_Food));
			Assert.Same(map.prefab_obstacle, map.GetPrefab(ObjectType.Obst_Bridge04));
			Assert.Same(map.prefab_sleepyhead2, map.GetPrefab(ObjectType.Obst_Slepyhead2));
			Assert.Same(map.prefab_altar, map.GetPrefab(ObjectType.Obj_Altar));
			Assert.Same(map.prefab_gremlin, map.GetPrefab(ObjectType.kObject_Enemy_Gremlin));

			Assert.Equal(ObjectType.Res_Stone, map.GetObjectById(7).ObjectType);
			Assert.Null(map.GetObjectById(99));

			// On level 5 one worker can reach object 7, two cannot be sent there, and object 8 is
			// not reachable at all.
			var oneWorker = new ResourcesAmount { worker = 1 };
			Assert.True(map.PathExists(map.GetObjectById(7), oneWorker));
			Assert.False(map.PathExists(map.GetObjectById(7), new ResourcesAmount { worker = 2 }));
			Assert.False(map.PathExists(map.GetObjectById(8), oneWorker));

			// Taking down the houses must also take their workers out of the player's resources.
			map.DeInitHouses();
			Assert.Equal(0, Player.I.ResourcesHave.worker);
			map.ClearAll();
			Assert.Empty(map.objectsList);
			Assert.Empty(map.housesList);
			Assert.Empty(map.hallsList);
		}
	}
}
