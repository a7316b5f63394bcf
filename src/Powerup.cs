/*
 * Bobs an object up and down on a sine wave while not paused, leaving x and z as they are.
 */
using UnityEngine;

public class Powerup : MonoBehaviour
{
    private float Offset_;
    private float OriginalPos_;
    private bool Paused_;
		
	public float verticalSpeed;	// Speed multiplier for sine signal generation
	public float verticalDistance; // Distance multiplier for resulting sine signal 
    private Vector3 _InitPos;
    private Vector3 NextPos_ = new Vector3();

    void Awake()
    {
        OriginalPos_ = transform.position.y;
        _InitPos = transform.position;
    }

    void OnEnable()
    {
        transform.position = _InitPos;
        Paused_ = false;
    }

    void Update()
    {
        if (!Paused_)
        {
            // The offset runs from 0 to verticalDistance, so the object never drops below its
            // starting y. With verticalDistance 2 and a sine of 0, it sits 1 above.
            Offset_ = (1f + Mathf.Sin(Time.time * verticalSpeed)) * verticalDistance / 2f;
            NextPos_ = transform.position;
            NextPos_.y = OriginalPos_ + Offset_;
            transform.position = NextPos_;
        }
    }

    public void SetPauseState(bool newState)
    {
        Paused_ = newState;
    }
}
