/// <summary>
/// Names three video zone kinds: none, interstitial and V4VC.
/// </summary>
public enum ADCVideoZoneType
{
	None,
	
	Interstitial,
	
	V4VC
}
