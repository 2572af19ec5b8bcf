/*
 * Counts eight resources in named fields, four materials then four worker kinds, and lets callers
 * reach them by ResourceType or by its int value through one switch per direction. The copy
 * constructor and WorkersTypes go through that indexer, so they depend on the enum order matching
 * the switch cases.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// Materials and workers, one field a ResourceType in its order.
	/// </summary>
	[Serializable]
	public class ResourcesAmount
	{
		public int food;
		public int wood;
		public int stone;
		public int gem;
		public int worker;
		public int fireman;
		public int wizard;
		public int humorist;

		public ResourcesAmount()
		{
		}

		public ResourcesAmount(ResourcesAmount other)
		{
			// Needs a non-null source; any index below Res_MaxIndex that is not one of the eight
			// cases makes the copy throw.
			for (int i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
			{
				this[i] = other[i];
			}
		}

		public int this[ResourceType type]
		{
			get { return this[(int)type]; }
			set { this[(int)type] = value; }
		}

		public int this[int index]
		{
			get
			{
				switch ((ResourceType)index)
				{
					case ResourceType.Res_Food: return food;
					case ResourceType.Res_Wood: return wood;
					case ResourceType.Res_Stone: return stone;
					case ResourceType.Res_Gem: return gem;
					case ResourceType.Res_Worker: return worker;
					case ResourceType.Res_Fireman: return fireman;
					case ResourceType.Res_Wizard: return wizard;
					case ResourceType.Res_Humorist: return humorist;
					// Any other value, negative or Res_MaxIndex itself, throws rather than
					// returning 0.
					default: throw new IndexOutOfRangeException();
				}
			}
			set
			{
				switch ((ResourceType)index)
				{
					case ResourceType.Res_Food: food = value; break;
					case ResourceType.Res_Wood: wood = value; break;
					case ResourceType.Res_Stone: stone = value; break;
					case ResourceType.Res_Gem: gem = value; break;
					case ResourceType.Res_Worker: worker = value; break;
					case ResourceType.Res_Fireman: fireman = value; break;
					case ResourceType.Res_Wizard: wizard = value; break;
					case ResourceType.Res_Humorist: humorist = value; break;
					default: throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Zeroes the workers and returns this amount, so the materials alone are left.
		/// </summary>
		public ResourcesAmount ResetWorkers()
		{
			// Changes this instance in place; to keep the original, copy first, as in new
			// ResourcesAmount(have).ResetWorkers().
			worker = fireman = wizard = humorist = 0;
			return this;
		}

		public bool haveWorkers
		{
			get { return worker > 0 || fireman > 0 || wizard > 0 || humorist > 0; }
		}

		public bool haveResources
		{
			get { return food > 0 || wood > 0 || stone > 0 || gem > 0; }
		}

		public bool IsEnoughWorkers(ResourcesAmount need)
		{
			// Only worker kinds are compared and equal counts pass, so a need of 2 workers is met
			// by 2.
			return worker >= need.worker && fireman >= need.fireman && wizard >= need.wizard && humorist >= need.humorist;
		}

		/// <summary>
		/// The worker types with a count above 0.
		/// </summary>
		public List<ResourceType> WorkersTypes
		{
			get
			{
				var types = new List<ResourceType>();
				// Walks the enum from Res_Worker up to Res_MaxIndex, so worker 2 and wizard 1 give
				// [Res_Worker, Res_Wizard].
				for (var type = ResourceType.Res_Worker; type < ResourceType.Res_MaxIndex; type++)
				{
					if (this[type] > 0)
					{
						types.Add(type);
					}
				}
				return types;
			}
		}

		public override string ToString()
		{
			return string.Format("food {0}, wood {1}, stone {2}, gem {3}, workers {4}, firemen {5}, wizards {6}, humorists {7}",
				food, wood, stone, gem, worker, fireman, wizard, humorist);
		}
	}
}
