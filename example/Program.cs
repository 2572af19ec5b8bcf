using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace TimeManagerEngine.Example
{
	/// <summary>
	/// Plays Unity's part: builds the scene, runs frames and takes typed commands, one a line.
	/// </summary>
	public static class Program
	{
		private const string Commands = "Commands: wait SECONDS, click ID, press NAME, boost TYPE, level N, tutorial on|off, show, quit.";

		public static void Main()
		{
			GameScene.Load();
			Console.WriteLine("Level " + Player.I.CurrentLevel + ". " + Commands);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				if (words[0] == "quit")
				{
					break;
				}
				try
				{
					Console.Write(Run(words));
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
		}

		public static string Run(string[] words)
		{
			switch (words[0])
			{
				case "wait":
					Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					return "game time " + AppTimer.I.gameTime.ToString("0.0", CultureInfo.InvariantCulture) + "\n";
				case "click":
					if (GameGUIManager.I.uiBlocker.activeSelf)
					{
						return "the map is blocked: press the tutorial's button\n";
					}
					ObjectsManager.I.GetObjectById(int.Parse(words[1])).GetComponent<tk2dUIItem>().Click();
					Engine.Frame(0f);
					return Show();
				case "press":
					GameObject button = GameObject.Find(words[1]);
					if (button == null)
					{
						return "no button " + words[1] + " is shown\n";
					}
					button.GetComponent<tk2dUIItem>().Click();
					Engine.Frame(0f);
					return "pressed " + words[1] + "\n";
				case "boost":
					BoostsManager.I.UseBoost((BoostsManager.BoostType)Enum.Parse(typeof(BoostsManager.BoostType), words[1], true));
					Engine.Frame(0f);
					return Boosts();
				case "tutorial":
					Player.I.TutorialEnabled = words[1] == "on";
					Engine.Frame(0f);
					Engine.Frame(0f);
					return Show();
				case "level":
					Player.I.CurrentLevel = int.Parse(words[1]);
					GameScene.Load();
					return Show();
				case "show":
					return Show();
				default:
					return "unknown command. " + Commands + "\n";
			}
		}

		/// <summary>
		/// The level, time, resources, goals, and each map object with its state, queued action
		/// and workers.
		/// </summary>
		public static string Show()
		{
			var text = new StringBuilder();
			text.AppendFormat(CultureInfo.InvariantCulture, "level {0}, game time {1:0.0}\n", Player.I.CurrentLevel, AppTimer.I.gameTime);
			text.AppendFormat(CultureInfo.InvariantCulture, "level time {0:0.0}, stars {1}, stars of levels {2}\n",
				UnityEngine.Object.FindObjectOfType<TimerPanel>().levelTime, Player.I.currStarsAmount, string.Join(" ", Player.I.levelStars));
			text.AppendLine("resources: " + Player.I.ResourcesHave);
			text.Append(Boosts());
			for (int i = 0; i < TaskManager.I.taskType.Length; i++)
			{
				text.AppendFormat("task {0}: {1}/{2}\n", (TaskType)TaskManager.I.taskType[i], TaskManager.I.taskHaveAmount[i], TaskManager.I.taskAmount[i]);
			}
			foreach (BaseObject obj in ObjectsManager.I.objectsList)
			{
				text.AppendFormat("#{0} {1}{2}", obj.ObjectID, obj.ObjectType, State(obj));
				if (obj.currentAction_passive != ActionType.Act_None)
				{
					text.Append(", queued " + obj.currentAction_passive);
				}
				var house = obj as House;
				if (house != null)
				{
					text.AppendFormat(", workers {0} at home of {1}", house.workers.FindAll(a => a.isAtHome).Count, house.workers.Count);
				}
				text.AppendLine();
				if (house != null)
				{
					house.workers.ForEach(a => text.AppendLine(Worker(a)));
				}
			}
			var trophies = new StringBuilder("trophies:");
			foreach (AchievementType type in Enum.GetValues(typeof(AchievementType)))
			{
				if (Player.I.achievements[(int)type] > 0)
				{
					trophies.Append(" " + type);
				}
			}
			text.AppendLine(trophies.ToString());
			var tutorial = UnityEngine.Object.FindObjectOfType<TutorialImplementation>();
			if (tutorial != null)
			{
				bool finished = tutorial.currentStep >= tutorial.transform.childCount;
				Transform step = finished ? null : tutorial.transform.GetChild(tutorial.currentStep);
				text.AppendFormat("tutorial {0}: {1}\n", tutorial.GetType().Name, finished ? "finished" : string.Format("step {0} of {1}{2}{3}",
					tutorial.currentStep + 1, tutorial.transform.childCount, step.gameObject.activeSelf ? ", shown, buttons:" : ", hidden", Buttons(step)));
			}
			return text.ToString();
		}

		private static string Buttons(Transform step)
		{
			var names = new StringBuilder();
			for (int i = 0; step.gameObject.activeSelf && i < step.childCount; i++)
			{
				if (step.GetChild(i).GetComponent<tk2dUIItem>() != null)
				{
					names.Append(" " + step.GetChild(i).name);
				}
			}
			return names.ToString();
		}

		private static string Boosts()
		{
			var text = new StringBuilder("boosts:");
			foreach (BoostsManager.Boost boost in BoostsManager.I.boosts.Values)
			{
				text.AppendFormat(CultureInfo.InvariantCulture, " {0} {1}", boost.type,
					boost.isActive ? "active" : boost.isReadyToUse ? "ready" : string.Format(CultureInfo.InvariantCulture, "in {0:0.0}", boost.RemainingCooldownTime));
			}
			return text.AppendLine().ToString();
		}

		private static string Worker(Unit unit)
		{
			if (unit.isAtHome)
			{
				return "  " + unit.name + ": at home";
			}
			return string.Format("  {0}: {1} on #{2}, {3}", unit.name, unit.currentAction, unit.target.ObjectID, unit.currentAnimation);
		}

		private static string State(BaseObject obj)
		{
			var field = obj.GetType().GetField("state");
			var mapObject = obj as BaseMapObject;
			if (field != null)
			{
				return " (" + field.GetValue(obj) + ")";
			}
			return mapObject != null && mapObject.restored ? " (restored)" : "";
		}
	}
}
