/*
 * Bobs the object up and down above the height it had when enabled, and SetPauseState freezes it
 * in place.
 */
using UnityEngine;

public class TorpedoIndicator : MonoBehaviour 
{
	public float speed = 5.0f;
	public float distance = 1.0f;

	private float Offset_;
    private float OriginalPos_;

	private Vector3 NextPos_ = new Vector3();	

	private bool Paused_;

	void OnEnable()
	{
        this.OriginalPos_ = this.transform.position.y;
		this.Paused_ = false;
	}

    void Update()
	{
		if (!this.Paused_)
		{
			// Sin ranges from -1 to 1, so the offset runs from 0 to distance. With distance 1 the
			// peak is 1.0 above the origin.
			this.Offset_ = (1 + Mathf.Sin(Time.time*speed))*distance/2;

			this.NextPos_ = this.transform.position;
	        this.NextPos_.y = this.OriginalPos_ + this.Offset_;
			this.transform.position = this.NextPos_;
		}
    }

	public void SetPauseState(bool newState)
	{
		this.Paused_ = newState;
	}
}
