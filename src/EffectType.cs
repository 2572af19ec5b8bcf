/*
 * Effect kinds; EffectManager names each effect object after one.
 */
namespace TimeManagerEngine
{
	public enum EffectType
	{
		kEffect_StoneDestruction,
		kEffect_WorkSpark,
		kEffect_WoodDestruction
	}
}
