namespace TimeManagerEngine
{
	/// <summary>
	/// One slot a trophy in Player.achievements; AchievementManager takes slot 19 for AllTrophies.
	/// </summary>
	public enum AchievementType
	{
		Sinker,
		Worker,
		Builder,
		Gremlin100,
		FirstChristmasToy,
		SecondChristmasToy,
		ThirdChristmasToy,
		FourthChristmasToy,
		FifthChristmasToy,
		SixthChristmasToy,
		SeventhChristmasToy,
		Pupil,
		TimeMasters,
		Humourist,
		Wizard50,
		Boatman,
		Expert01,
		Expert02,
		Expert03,
		AllTrophies = 19,
		ChristmasTree = 20
	}
}
