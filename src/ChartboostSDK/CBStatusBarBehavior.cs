/*
 * Three status bar modes with explicit values 0, 1 and 2.
 */
namespace ChartboostSDK {
	public enum CBStatusBarBehavior
	{
		Ignore 			= 0,
		RespectButtons 	= 1,
		Respect 		= 2
	}
}
