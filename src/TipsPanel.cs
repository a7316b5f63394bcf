/*
 * Shows a timed toast message. ShowText sets the text, activates the panel, plays the open
 * animation and starts TimeEventOut. That coroutine plays the close animation after the timeout, 3
 * seconds by default, and hides the panel. A new call stops the pending coroutine first, so only
 * the latest tip shows and its timer starts from zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TipsPanel : MonoBehaviour
{
	public static TipsPanel Instance;
	private Text TipText_;
	private Animator TipAnimator_;
	private static float TimeOut_ = 3f;
	private Coroutine Task_;

	private void Awake ()
	{
		Instance = this;
		TipText_ = transform.Find ("Scroll View/Content/Text").GetComponent<Text> ();
		TipAnimator_ = transform.GetComponent<Animator> ();
		transform.gameObject.SetActive (false);
	}

	public void ShowText (string text)
	{
		ShowText (text, TimeOut_);
	}

	public void ShowText (string text, float timeOut)
	{
		if (Task_ != null) {
			StopCoroutine (Task_);
			transform.gameObject.SetActive (false);
		}
		TipText_.text = text;
		transform.gameObject.SetActive (true);
		TipAnimator_.Play ("Tips_ani");
		Task_ = StartCoroutine (TimeEventOut (timeOut));
	}

	private IEnumerator TimeEventOut (float timeOut)
	{
		var currTime = 0f;
		// Adds up each frame's deltaTime until the total exceeds timeOut, then waits another 0.5
		// seconds for the close animation before hiding.
		while (currTime <= timeOut) {
			var deltaTime = Time.deltaTime;
			currTime += deltaTime;
			yield return new WaitForSeconds (deltaTime);
		}
		TipAnimator_.Play ("TipsClose_ani");
		yield return new WaitForSeconds (0.5f);
		transform.gameObject.SetActive (false);
		yield return 0;
	}
}
