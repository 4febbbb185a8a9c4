/*
 * Four click error codes, numbered 0 to 3 in declaration order.
 */
namespace ChartboostSDK {
	public enum CBClickError
	{
		UriInvalid = 0,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
