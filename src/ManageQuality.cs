using UnityEngine;

public class ManageQuality : MonoBehaviour
{
	// 0 is the lowest quality level, 1 the highest and 0.5 the middle one.
	public void SetQuality(float quality)
	{
		QualitySettings.SetQualityLevel(Mathf.RoundToInt(quality * (QualitySettings.names.Length - 1)));
	}
}
