// Stand-in for the Time of Day sky asset (TOD_Sky, TOD_Time): the hour of the day and its progress.
// The sky renderer itself is not rebuilt.
using UnityEngine;

public class TOD_CycleParameters { public float Hour; }

public class TOD_Sky : MonoBehaviour
{
	public static TOD_Sky Instance;
	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
	void Awake() => Instance = this;
}

public class TOD_Time : MonoBehaviour
{
	/// <summary>A whole day takes 24 minutes of game time.</summary>
	public bool ProgressTime;
	void Update()
	{
		var c = GetComponent<TOD_Sky>().Cycle;
		if (ProgressTime) c.Hour = Mathf.Repeat(c.Hour + Time.deltaTime / 60, 24);
	}
}
