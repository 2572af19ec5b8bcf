using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace TimeManagerEngine.Example
{
	/// <summary>
	/// Plays Unity's part: builds the scene, runs frames and takes typed commands, one a line.
	/// </summary>
	public static class Program
	{
		private const string Commands = "Commands: wait SECONDS, click ID, demolish ID, press NAME, boost TYPE, level N, tutorial on|off, show, quit.";

		private static readonly List<string> heard = new List<string>();

		static Program()
		{
			// This subscribes once for the process, and every clip played is recorded until Run
			// clears the list.
			AudioSource.Played += source => heard.Add(source.clip.name);
		}

		public static void Main()
		{
			GameScene.Load();
			Console.WriteLine("Level " + Player.I.CurrentLevel + ". " + Commands);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				// Runs of spaces give no empty words, so extra spacing is harmless.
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
					// A missing word, a bad number or a failing command prints its message and
					// play goes on. Whatever the command did before it threw stays done.
					Console.WriteLine("error: " + e.Message);
				}
			}
		}

		/// <summary>
		/// Runs the command; what it prints ends with the sounds played meanwhile.
		/// </summary>
		public static string Run(string[] words)
		{
			heard.Clear();
			string text = Command(words);
			if (heard.Count > 0)
			{
				// Repeats collapse in order of first play. For example, three clicks then one pick
				// give "sound_btn_click x3, sound_resources_picked".
				text += "sounds: " + string.Join(", ", heard.GroupBy(a => a).Select(a => a.Count() > 1 ? a.Key + " x" + a.Count() : a.Key)) + "\n";
			}
			return text;
		}

		private static string Command(string[] words)
		{
			switch (words[0])
			{
				case "wait":
					// Invariant culture makes "1.5" parse the same under any locale.
					Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					return "game time " + AppTimer.I.gameTime.ToString("0.0", CultureInfo.InvariantCulture) + "\n";
				case "click":
				case "demolish":
					BaseObject obj = ObjectsManager.I.GetObjectById(int.Parse(words[1]));
					string refusal = Refusal(obj, words[1]);
					if (refusal != null)
					{
						return refusal;
					}
					if (words[0] == "click")
					{
						// This is the same item a tap reaches, so the click passes through the
						// prefab's HandleClick message.
						obj.GetComponent<tk2dUIItem>().Click();
					}
					else if (GameLogicManager.I.GetResourcesAmountForAction(ActionType.Act_Obj_Demolish, obj).haveWorkers)
					{
						// The missing GUI's demolish button, on what objects.txt lets demolish
						// (houses and production buildings), by the same checks as a click.
						GameLogicManager.I.TryAddAction(ActionType.Act_Obj_Demolish, obj);
					}
					else
					{
						return "#" + words[1] + " is no house or production building\n";
					}
					// One frame runs so the click's results appear in Show.
					Engine.Frame(0f);
					return Show();
				case "press":
					// GameObject.Find returns only active objects, so a hidden tutorial step's
					// buttons count as not shown.
					GameObject button = GameObject.Find(words[1]);
					if (button == null)
					{
						return "no button " + words[1] + " is shown\n";
					}
					button.GetComponent<tk2dUIItem>().Click();
					Engine.Frame(0f);
					return "pressed " + words[1] + "\n";
				case "boost":
					// The name is matched ignoring case; an unknown name throws and prints as an
					// error.
					BoostsManager.I.UseBoost((BoostsManager.BoostType)Enum.Parse(typeof(BoostsManager.BoostType), words[1], true));
					Engine.Frame(0f);
					return Boosts();
				case "tutorial":
					// Any word but on turns the tutorial off.
					Player.I.TutorialEnabled = words[1] == "on";
					Engine.Frame(0f);
					Engine.Frame(0f);
					return Show();
				case "level":
					Player.I.CurrentLevel = int.Parse(words[1]);
					// Reloading builds the whole scene again for the new level.
					GameScene.Load();
					return Show();
				case "show":
					return Show();
				default:
					return "unknown command. " + Commands + "\n";
			}
		}

		/// <summary>
		/// Why a tap on the object does nothing, or null when it reaches the object.
		/// </summary>
		private static string Refusal(BaseObject obj, string id)
		{
			if (obj == null)
			{
				return "no object has the id " + id + "\n";
			}
			// The blocker covers both a finished level and a tutorial step waiting for its button.
			if (GameGUIManager.I.uiBlocker.activeSelf)
			{
				return GameGUIManager.I.IsLevelEnded ? "the level is complete: the map is blocked until the next level loads\n" : "the map is blocked: press the tutorial's button\n";
			}
			SphereCollider collider = obj.GetComponent<SphereCollider>();
			// An object with no collider can always be tapped.
			return collider != null && !collider.enabled ? "#" + id + " can't be tapped now\n" : null;
		}

		/// <summary>
		/// The level, time, resources, goals, and each map object with its state, queued action
		/// and workers.
		/// </summary>
		public static string Show()
		{
			var text = new StringBuilder();
			if (GameGUIManager.I.IsLevelEnded)
			{
				text.AppendLine("level complete: play has stopped; `level N` plays the next level");
			}
			text.AppendFormat(CultureInfo.InvariantCulture, "level {0}, game time {1:0.0}\n", Player.I.CurrentLevel, AppTimer.I.gameTime);
			text.AppendFormat(CultureInfo.InvariantCulture, "level time {0:0.0}, stars {1}, stars of levels {2}\n",
				UnityEngine.Object.FindObjectOfType<TimerPanel>().levelTime, Player.I.currStarsAmount, string.Join(" ", Player.I.levelStars));
			text.AppendLine("resources: " + Player.I.ResourcesHave);
			text.Append(Boosts());
			for (int i = 0; i < TaskManager.I.taskType.Length; i++)
			{
				// The three task arrays run in parallel by index.
				text.AppendFormat("task {0}: {1}/{2}\n", (TaskType)TaskManager.I.taskType[i], TaskManager.I.taskHaveAmount[i], TaskManager.I.taskAmount[i]);
			}
			foreach (BaseObject obj in ObjectsManager.I.objectsList)
			{
				text.AppendFormat("#{0} {1}{2}", obj.ObjectID, obj.ObjectType, State(obj));
				if (obj.currentAction_passive != ActionType.Act_None)
				{
					text.Append(", queued " + obj.currentAction_passive);
				}
				var animator = obj.GetComponent<tk2dSpriteAnimator>();
				if (animator != null && animator.Playing)
				{
					text.Append(", plays " + animator.Library.name);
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
			for (int i = 0; i < EffectManager.I.transform.childCount; i++)
			{
				text.AppendLine("effect " + EffectManager.I.transform.GetChild(i).name);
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
				// Steps are the tutorial's children, so a currentStep at or past their count means
				// the tutorial is done.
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
			// A hidden step lists no buttons.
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
			// Any public field named state on the object's class is printed; otherwise a restored
			// map object says so.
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
