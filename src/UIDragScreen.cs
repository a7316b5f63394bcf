/*
 * Pans the main camera horizontally between x = 0 and x = -Edge_ by dragging, and eases it to one
 * end after release. Dragging right moves the camera toward -Edge_, and dragging left moves it
 * toward 0. Within MinRestrict_ of the end being left, the camera follows the drag fully; beyond
 * that, movement is scaled down by Min_, Max_ and Adjust_. Update then eases the camera to the end
 * matching the last clear drag direction. Drags with more than one touch are ignored.
 */
using UnityEngine.EventSystems;
using UnityEngine;

public class UIDragScreen : MonoBehaviour,IBeginDragHandler,IEndDragHandler,IDragHandler
{
	private Transform Target_;
	private Camera Cam_;

	public float Smooth = 0.03f;
	public float Threshold = 0.01f;
    //左右两游戏边最小间距
    public float MinRestrict_ = 2f;
    //左游戏边距离左边缘为右边的的位置
    public float MaxRestrict_ = 4f;
	private float Edge_ = 12.75f;
	//行走最小误差
	private float ErrorLimit_ = 0.05f;
    //移动比率
    public float Min_ = 0.01f;
    public float Max_ = 0.6f;
	//校正比率
	public float Adjust_ = 1f;

	private bool CanMove_;
	//拖动方向:true为右，false为左
	private bool IsDragToRight_;

	//开始拖拽时的位置
	private Vector3 BeginPos_;

    private void Awake()
    {
        Cam_ = Camera.main;
		Target_ = Cam_.transform;
    }

	private void OnEnable()
	{
		// Clears any pending snap so that re-enabling the component does not move the camera on
		// its own.
		CanMove_ = false;
	}

	public void OnBeginDrag (PointerEventData eventData)
	{
		if (Input.touchCount > 1)
			return;
		BeginPos_ = Cam_.ScreenToWorldPoint (eventData.position);
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (Input.touchCount > 1)
			return;

		var currPos = Cam_.ScreenToWorldPoint (eventData.position);
		// delta is measured from the point where the drag began, not from the previous OnDrag
		// call.
		var delta = Mathf.Abs (currPos.x - BeginPos_.x);
		//拖动到右边
		if ((currPos.x - BeginPos_.x) > 0) {
			// A direction is recorded only after the drag exceeds ErrorLimit_, so tiny jitters do
			// not change the end the camera snaps to.
			if (delta > ErrorLimit_)
				IsDragToRight_ = true;

			if (Target_.position.x - delta >= -MinRestrict_) {
				Target_.position -= Vector3.right * delta;
			} else if (Target_.position.x - delta >= -Edge_) {
				// Past -MinRestrict_ the step shrinks toward Min_. At x = -3 with MaxRestrict_ 4,
				// Clamp01 gives 0.75, and Lerp(0.01, 0.6, 0.25) gives about 0.16 of delta.
				Target_.position -= Vector3.right * delta * Mathf.Lerp (Min_, Max_, 1 - Mathf.Clamp01 (-Target_.position.x / MaxRestrict_)) * Adjust_;
			}
		}
		//拖动到左边
        else if ((currPos.x - BeginPos_.x) < 0)
        {
			if (delta > ErrorLimit_)
				IsDragToRight_ = false;

			if (Target_.position.x + delta <= -Edge_ + MinRestrict_) {
				Target_.position += Vector3.right * delta;
			} else if (Target_.position.x + delta <= 0) {
				// This mirrors the right-drag rule, measured from -Edge_. At x = -10, (12.75 - 10)
				// / 4 = 0.6875, which gives a factor of about 0.19.
				Target_.position += Vector3.right * delta * Mathf.Lerp (Min_, Max_, 1 - Mathf.Clamp01 ((Edge_ + Target_.position.x) / MaxRestrict_)) * Adjust_;
			}
        }
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if (Input.touchCount > 1)
			return;
		CanMove_ = true;
	}

    private void Update()
    {
		// A mouse-up also arms the snap, so release works even when OnEndDrag was skipped for
		// multiple touches.
		if (Input.GetMouseButtonUp(0))
			CanMove_ = true;

		if (CanMove_ && !Input.GetMouseButton (0)) {
			if (IsDragToRight_) {
				if (Target_.position.x > -Edge_) {
					// Each frame the camera covers a Smooth share of the remaining gap, 3% by
					// default. The position is rebuilt from x and z only, which sets y to 0.
					Target_.position = Vector3.right * Mathf.Lerp (Target_.position.x, -Edge_, Smooth) + Vector3.forward * Target_.position.z;
	                if (Mathf.Abs(Target_.position.x - -Edge_) < Threshold)
	                {
						Target_.position = Vector3.right * -Edge_ + Vector3.forward * Target_.position.z;
						CanMove_ = false;
	                }
				}
			} else {
				if (Target_.position.x < 0) {
					Target_.position = Vector3.right * Mathf.Lerp (Target_.position.x, 0, Smooth) + Vector3.forward * Target_.position.z;
					if (Mathf.Abs (Target_.position.x) < Threshold) {
						Target_.position = Vector3.forward * Target_.position.z;
						CanMove_ = false;
					}
				}
			}
		}
    }
}
