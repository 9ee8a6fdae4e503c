using UnityEngine;

/// <summary>
/// A video ad zone with its id and type
/// </summary>
public class ADCVideoZone 
{
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;

	// Constructor
	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType) 
	{
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
}
