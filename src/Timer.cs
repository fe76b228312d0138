/*
 * Counts down on its own Text each time the object is enabled, then deactivates the object when
 * done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    Text text;

    public int timeToStartAt = 10;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    void OnEnable()
    {
        StartCoroutine(timerBegin(timeToStartAt));
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator timerBegin(int time)
    {
        // A start of 10 shows 10 down to 1, one per second; 0 or less deactivates the object at
        // once.
        for (int i = 0; i < time; i++)
        {
            text.text = (time - i).ToString();

            yield return new WaitForSeconds(1);
        }
        gameObject.SetActive(false);
    }
}
