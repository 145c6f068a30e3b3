/*
 * Two-page help screen that the player swipes sideways. While the pointer is down, `pagesParent`
 * follows the pointer's world x, clamped between `limitVector.x` and `limitVector.y`. On release,
 * `SetCurrentPage` tweens to page 0 or 1 and updates the two page dots.
 */
using UnityEngine;
using Holoville.HOTween;

public class HelpControl : MonoBehaviour 
{
	public GameObject pagesParent;
	
	public Vector2 limitVector;
	
	
	private bool isTouch;
	private float pressTime;
	private Vector3 begin;
	private Vector3 tempPos ;
	private float initPos;

	
	public AudioSource bgMusic;
	
	public tk2dUIItem b_Goback;
	public Camera camera;
	
	public tk2dSprite[] dots;
	
	private Vector3 destination;
	
	public float m_time;
	
	void Start()
	{
	   destination = Vector3.zero;
	   b_Goback.OnClick += GameData.LoadStartSurface;
	   bgMusic.mute=!GameData.isOnBgm;
	   bgMusic.volume = GameData.bgmValue;
	   if(GameData.isOnBgm)
	   {
		    bgMusic.Play();
	   }
	   tempPos = pagesParent.transform.position;
	   SetCurrentPage(0);
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		   {
		      GameData.LoadStartSurface();
		   }
		if(Input.GetMouseButtonDown(0))
		{
			begin = camera.ScreenToWorldPoint(Input.mousePosition);
			initPos = pagesParent.transform.position.x ;
			isTouch = true;
			// Stops any running page tween so it does not fight the drag.
			HOTween.Kill(pagesParent.transform);
		}
		if(isTouch)
		{
			pressTime += Time.deltaTime;
			tempPos.x = initPos + (camera.ScreenToWorldPoint(Input.mousePosition).x - begin.x);
			// At a limit, the drag origin resets to the current pointer and position, so reversing
			// direction moves the pages at once with no dead zone.
			if(tempPos.x >limitVector.y)
			{
				tempPos.x = limitVector.y;
				pagesParent.transform.position = tempPos;
				begin = camera.ScreenToWorldPoint(Input.mousePosition);
				initPos = pagesParent.transform.position.x ;
			}else if(tempPos.x < limitVector.x )
			{
				tempPos.x = limitVector.x;
				pagesParent.transform.position = tempPos;
				begin = camera.ScreenToWorldPoint(Input.mousePosition);
				initPos = pagesParent.transform.position.x ;
			}else
			{
				pagesParent.transform.position = tempPos ;
			}
		}else
		{	
		}
		
		if(Input.GetMouseButtonUp(0) )
		{	
			isTouch = false;
			// After a hold over 0.15 seconds, the page follows position: past -4 (halfway to page
			// 1 at -8) gives page 1. A quicker flick follows direction and needs more than 0.15
			// world units of movement, otherwise nothing changes.
			if(pressTime > 0.15f)
			{
				if(pagesParent.transform.localPosition.x<-4)
				{
					SetCurrentPage(1);
				}else
				{
					SetCurrentPage(0);
				}
			}else
			{
				if(camera.ScreenToWorldPoint(Input.mousePosition).x - begin.x>0.15)
				{
					SetCurrentPage(0);
				}else if(camera.ScreenToWorldPoint(Input.mousePosition).x - begin.x<-0.15)
				{
					SetCurrentPage(1);
				}
			}
			pressTime = 0;
		}
	}
	
	public void SetCurrentPage(int index)
	{
		// Page 0 rests at x 0 and page 1 at x -8. The two dot sprite ids swap to mark the current
		// page.
		if(index == 0)
		{
			destination.x = 0 ;
			HOTween.To(pagesParent.transform, m_time,new TweenParms().Prop("localPosition", destination));
			dots[0].spriteId = 6;
			dots[1].spriteId = 35;
		}else
		{
			destination.x = -8 ;
			HOTween.To(pagesParent.transform, m_time,new TweenParms().Prop("localPosition", destination));
			dots[0].spriteId = 35;
			dots[1].spriteId = 6;
		}
	}
}
