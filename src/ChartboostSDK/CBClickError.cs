/// <summary>
/// Enums used in conjuction with the Chartboost SDK
/// </summary>
///

using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Members have implicit values, so reordering them changes their numbers.
	/// </summary>
	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
