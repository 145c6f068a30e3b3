/*
 * Scrolling lamp strip. Show lays the lamps out 3 units apart from x -1.3 and starts them moving
 * left by speed each frame. Any lamp past positionLimit.x jumps forward 6 units. A HOTween counts
 * showTime down to 0 and then calls Hide, which scales the lamps to zero and tells GameMain to
 * hide all tips.
 */
using UnityEngine;
using Holoville.HOTween;

public class RaceLamp : MonoBehaviour {

	public tk2dSprite[] lamps;
	public float speed;
	
	public Vector2 positionLimit;
	
	public bool inRuning = false;
	
	public float showTime = 0;
	
	// Use this for initialization
	void Start () {
		// Only the y and z of lamp 0's position are kept. Show overwrites x for every lamp.
		tempPosition = lamps[0].transform.localPosition;
		tempPosition.x = positionLimit.y;
	}
	
	Vector3 tempPosition;
	// Update is called once per frame
	void Update () {
		
		if(inRuning) {
			for(int i=0;i < lamps.Length;i++) {
				// The step is per frame, not per second, so scroll speed depends on frame rate.
				lamps[i].transform.Translate(-speed, 0, 0, Space.Self);
				if(lamps[i].transform.localPosition.x < positionLimit.x) {
					// Six units is two lamp spacings, which keeps the loop seamless.
					lamps[i].transform.Translate(6, 0, 0, Space.Self);
				}
			}
		}
	}
	
	public void Show(float showTimeValue) {
		showTime = showTimeValue;
		
		// Killing the running countdown lets repeated Show calls restart the timer instead of
		// stacking Hide callbacks.
		HOTween.Kill(this);
		HOTween.To(this, showTime,new TweenParms().Prop("showTime", 0).OnComplete( Hide ) );
		inRuning = true;
		tempPosition.x = -1.3f;
		for(int i=0;i < lamps.Length;i++) {
			
			tempPosition.x = -1.3f + i*3;
			lamps[i].transform.localPosition = tempPosition;
			
			lamps[i].transform.localScale = Vector3.one;
		}
	}
	
	public void Hide() {
		HOTween.Kill(this);
		inRuning = false;
		for(int i=0;i < lamps.Length;i++) {
			lamps[i].transform.localScale = Vector3.zero;
		}
		
		GameMain.GetInstance().OnHideAllTips();
	}
}
