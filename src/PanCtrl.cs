/*
 * Touch steering wheel. A touch that begins on this collider grabs the wheel. While that finger is
 * down, the wheel turns by the finger's change in angle around the wheel's screen centre, and the
 * total is clamped to ±360°. After release, the angle drifts back toward 0 at backSpeed degrees
 * per second. The sprite is drawn at 0.6 alpha when idle and fully opaque when held.
 */
using UnityEngine;

public class PanCtrl : MonoBehaviour {

	public float angle = 0;
	private float nowAngle = 0;
	private Vector2 panCenter;
	private Vector2 cPoint, sPoint;
	public Camera UIcamera;
	public float backSpeed = 50;
	
	private bool isTouch = false;
	private int fId;
	private Touch nowTouch;
	
	private tk2dSprite sprite;
	
	// Use this for initialization
	void Start () {
		// The screen centre is measured once, here. The angle maths assumes the wheel does not
		// move on screen afterwards.
		Vector3 screenCenter = UIcamera.WorldToScreenPoint(transform.position);
		panCenter.Set(screenCenter.x,screenCenter.y);
		
		sprite = GetComponent<tk2dSprite>();
		sprite.color = new Color(1, 1, 1, 0.6f);
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		Ray ray;
		bool onWheel = false;
			
	
	
		// Only a touch in its Began phase over the collider can grab the wheel. Its fingerId is
		// kept so other fingers are ignored.
		if (!isTouch) {
			for (int i=0;i<Input.touchCount;i++) {
				Touch t = Input.GetTouch(i);
				ray = UIcamera.ScreenPointToRay(t.position);
				onWheel = collider.Raycast(ray, out hit, 100000000f);
				if (onWheel && t.phase == TouchPhase.Began) {
					isTouch = true;
					sprite.color = new Color(1, 1, 1, 1);
					fId = t.fingerId;
					nowTouch = t;
					cPoint.Set(nowTouch.position.x, nowTouch.position.y);
					cPoint = cPoint - panCenter;
					sPoint = cPoint;
					break;
				}
			}
		
		} else {
			// Only the tracked finger ending or being cancelled releases the wheel.
			for (int i=0;i<Input.touchCount;i++) {
				Touch t = Input.GetTouch(i);
				if ((t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) && t.fingerId == fId) {
					sprite.color = new Color(1, 1, 1, 0.6f);
					isTouch = false;	
					break;
				}
			}
		}
		
		if (isTouch) {
			foreach (Touch touch in Input.touches) {
				if (touch.fingerId == fId) {
					cPoint = touch.position;
				}
			}
			
			cPoint = cPoint - panCenter;
			int flag = 0;
			float u1,u2;
			// The sign of the cross product sPoint x cPoint (positive counter-clockwise) only decides
			// the sign that flag gives to the unsigned Vector2.Angle.
			u1 = sPoint.x * cPoint.y;
			u2 = sPoint.y * cPoint.x;
			if (u1 > u2) {
				flag = 1;
			} else {
				flag = -1;	
			}
			
			
			// Example: sPoint (1,0) and cPoint (0,1) give u1=1 > u2=0, so flag is 1 and the wheel
			// turns +90°.
			nowAngle = flag * Vector2.Angle(cPoint, sPoint);
			
			angle += nowAngle;
			nowAngle = 0;
			
			// The current vector becomes the next frame's reference. Each frame adds only the
			// small change, so one drag can accumulate more than 180°.
			sPoint = cPoint;
			
			if (angle > 360) {
				angle = 360;	
			}
			if (angle < -360) {
				angle = -360;	
			}
			transform.rotation = Quaternion.Euler(new Vector3(0,0, angle));
			
			
		} else {
			// Mathf.Ceil sets where the drift stops. At 0.3, Ceil gives 1, so the angle keeps
			// dropping. At -0.7, Ceil gives 0, so it stops. The wheel rests anywhere in (-1, 0].
			if (Mathf.Ceil(angle) > 0) {
				angle -= backSpeed * Time.deltaTime;
			}
			
			if (Mathf.Ceil(angle) < 0) {
				angle += backSpeed * Time.deltaTime;
			}
			transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
		}
		
		
	}
}
