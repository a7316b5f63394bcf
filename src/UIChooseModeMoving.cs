/*
 * Scrolls two children, "1" and "2", left at Speed units per second as an endless strip. The
 * trailing child is kept Edge-2 to the right of the leading one, and the two swap roles once the
 * leader passes -Edge.
 */
using UnityEngine;

public class UIChooseModeMoving : MonoBehaviour
{
	protected Transform PreMoving;
	protected Transform LaterMoving;
	protected Vector3 DeltaPos;
	private float PosY_;
	protected float Edge = 596f;
	public float Speed = 1f;

	public void Awake ()
	{
		PreMoving = transform.Find ("1");
		LaterMoving = transform.Find ("2");
		PosY_ = PreMoving.localPosition.y;
	}

	public void Update ()
	{
		DeltaPos = Speed * Time.deltaTime * Vector3.left;
		PreMoving.localPosition += DeltaPos;
		LaterMoving.localPosition += DeltaPos;

		LaterMoving.localPosition = PreMoving.localPosition + Vector3.right * (Edge - 2);

		if (PreMoving.localPosition.x <= -Edge) {
			// The leader wraps to the right side, keeping its overshoot. With Edge 596 and x =
			// -600, the overshoot is 4 and the new x is 592.
			PreMoving.localPosition = Vector3.right * (Edge - Mathf.Abs (-Edge - PreMoving.localPosition.x)) + Vector3.up * PosY_;
			var tmp = PreMoving;
			PreMoving = LaterMoving;
			LaterMoving = tmp;
		}
	}
}
