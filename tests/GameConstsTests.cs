/*
 * Checks GameConsts lookups at the edges of ObjectType categories and for values that have no
 * entry.
 */
using Xunit;

namespace TimeManagerEngine.Tests
{
	public class GameConstsTests
	{
		[Fact]
		public void UpgradeTypeFollowsTheNumberInTheName()
		{
			Assert.Equal(ObjectType.Obj_Mill03, GameConsts.GetUpgradeType(ObjectType.Obj_Mill02));
			Assert.Equal(ObjectType.Obj_House02, GameConsts.GetUpgradeType(ObjectType.Obj_House01));
			Assert.Equal(ObjectType.Obj_None, GameConsts.GetUpgradeType(ObjectType.Obj_Mill03));
			// Farm03 upgrades back to Farm01, whereas Mill03 has no upgrade, and Lantern01 maps to
			// itself.
			Assert.Equal(ObjectType.Obj_Farm01, GameConsts.GetUpgradeType(ObjectType.Obj_Farm03));
			Assert.Equal(ObjectType.Obj_None, GameConsts.GetUpgradeType(ObjectType.Obst_Stone01));
			Assert.Equal(ObjectType.kObject_Obj_Lantern01, GameConsts.GetUpgradeType(ObjectType.kObject_Obj_Lantern01));
		}

		[Fact]
		public void CategoriesEndAtTheirRangeEdges()
		{
			// Each category is checked on both sides of its edge, for example Obj_Hall and
			// Obj_WizardHouse01 are not houses but Obj_House03 is.
			Assert.False(GameConsts.IsHouse(ObjectType.Obj_Hall));
			Assert.True(GameConsts.IsHouse(ObjectType.Obj_House03));
			Assert.False(GameConsts.IsHouse(ObjectType.Obj_WizardHouse01));
			Assert.True(GameConsts.IsMine(ObjectType.Obj_Mine03));
			Assert.False(GameConsts.IsMine(ObjectType.Obst_Stone01));
			Assert.True(GameConsts.IsProductionBuilding(ObjectType.Obj_Mill01));
			Assert.False(GameConsts.IsProductionBuilding(ObjectType.Obj_FiremanHouse03));
			// The Obst_ prefix does not decide the answer: Obst_Bees is not an obstacle, while
			// Obst_Bear is.
			Assert.False(GameConsts.IsObstacle(ObjectType.Obst_Bees));
			Assert.True(GameConsts.IsObstacle(ObjectType.Obst_Bear));
			Assert.True(GameConsts.IsResource(ObjectType.Res_Key));
			Assert.False(GameConsts.IsResource(ObjectType.Obj_Hall));
		}

		[Fact]
		public void UnknownValuesGetEmptyAnswers()
		{
			Assert.Equal(0f, GameConsts.GetActionTime(ActionType.Act_Res_Product));
			Assert.Equal(string.Empty, GameConsts.ObjectTypeToInfoName(ObjectType.Obj_BuildingPlace));
			Assert.Equal(string.Empty, GameConsts.TaskToString(TaskType.NONE));
			string title, body;
			// An unknown trophy number leaves title and body null or empty, since their
			// concatenation must be empty.
			GameConsts.GetTrophieStrings(99, out title, out body);
			Assert.Equal(string.Empty, title + body);
		}
	}
}
