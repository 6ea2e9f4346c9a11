/*
 * A coroutine that logs the time, waits Delay seconds, then logs again. Calling DoWait alone does
 * nothing, so it must be run through StartCoroutine.
 */
using System.Collections;
using UnityEngine;

public class wait : MonoBehaviour
{
	public float Delay = 2f;

	public IEnumerator DoWait()
	{
		Debug.Log("start waiting : " + Time.time);
		yield return new WaitForSeconds(Delay);
		Debug.Log("finished waiting : " + Time.time);
	}
}
