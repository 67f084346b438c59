/*
 * Picks a quality level once at start from memory size, processor count and graphics memory,
 * unless a saved flag shows the user already chose; low-end devices also get a saved qualityLow
 * flag.
 */
using UnityEngine;

public class QualitySettingsControl : MonoBehaviour {
	public int MinMemorySizeForLowQuality = 1024;
	public int MinProcessorCountForLowQuality = 2;
	public int MinGraphicsMemoryForLowQuality = 180;

	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("userGraphicSwithed") == 1){
			//do nothing
		}else if(SystemInfo.systemMemorySize <= MinMemorySizeForLowQuality || SystemInfo.processorCount <= MinProcessorCountForLowQuality || SystemInfo.graphicsMemorySize <= MinGraphicsMemoryForLowQuality){
			PlayerPrefs.SetInt("qualityLow", 1);
			QualitySettings.SetQualityLevel(1);
		}else{
			QualitySettings.SetQualityLevel(2);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
