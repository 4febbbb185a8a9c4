/*
 * Five level type codes numbered 1 to 5, so 0 matches none.
 */
namespace ChartboostSDK {

	public enum CBLevelType
	{
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}
}
