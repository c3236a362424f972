/*
 * Holds a zone identifier string paired with its video zone type.
 */
using UnityEngine;

public class ADCVideoZone {
  
	public ADCVideoZone (string newZoneId, ADCVideoZoneType newVideoZoneType) {
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
	
	public ADCVideoZoneType zoneType;
	public string zoneId = "";
}
