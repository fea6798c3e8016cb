/*
 * Counts the shared pubvar.timeRemaining down by frame time and formats second counts as mm:ss
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HHFtimer : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
	if (pubvar.timeRemaining > 0)
	{
	    pubvar.timeRemaining -= Time.deltaTime;
	}
    }

    public bool TestXOver()
    {
	return pubvar.timeRemaining <= 0;
    }

    public string timeStr(float timenum)
    {
	// For example, 75.9 seconds gives 1 minute and 15 seconds, shown as "01:15".
	int minutes = (int)(timenum / 60);
	int seconds = (int) (timenum % 60);
	return minutes.ToString("00") + ":" + seconds.ToString("00");
    }
}
