/*
 * Singleton fare dashboard. BeginCounter picks a stop. Update then adds time to that stop,
 * computes its current fare and shows time and fare, turning red past the limit. EndCounter banks
 * the fare: on-time trips first tween the fare up to the full amount, then AddFareToHasOwn tweens
 * the earned total up and the fare display down to 0, stopping the coin sound at the end.
 * GetLevelGrade turns the earned share of totalOwn into a 0–3 star grade.
 */
using UnityEngine;
using Holoville.HOTween;

public class PathSimulatorControl : MonoBehaviour {
	public int totalOwn;
	public int hasOwnMoney;
	
	public int oldFare;
	
	public tk2dTextMesh timeTextMesh;
	public tk2dTextMesh OwnTextMesh;
	public tk2dTextMesh currentOwnTextMesh;
	public StopStage currentDestination;
	public bool inCounting = false;
	
	public AudioSource coinSound;
	
	private static PathSimulatorControl instance = null;
	
	public static PathSimulatorControl GetInstance() {
		return instance;	
	}
	
	void Awake(){
		instance = this;
		// With no destination yet, this only clears inCounting and plays no sound.
		EndCounter();
	}
	
	public Color warningColor;
	Color generalColor;
	
	// Use this for initialization
	void Start () {
		generalColor = timeTextMesh.color;
		warningColor = new Color(1, 0, 0, 1);
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// The earned/total text updates even while paused or after game over, so the banking
		// tweens stay visible.
		OwnTextMesh.text = hasOwnMoney.ToString()+"/"+totalOwn;
		if(GameData.isStop || GameData.isGameOver) {
			return;	
		}
		
		currentOwnTextMesh.text = oldFare.ToString();
		
		if(inCounting) {
			if(currentDestination == null) {
				return;	
			}
			
			currentDestination.usedTime += Time.deltaTime;
			
			if(currentDestination.usedTime > currentDestination.timeLimit) {
				timeTextMesh.color = warningColor;
				
				// Pickup stops earn nothing, so their fare shows 0.
				if(currentDestination.isGetOnArea) {
					currentOwnTextMesh.color = warningColor;
					currentOwnTextMesh.text = "0";
				} else {
					if(currentDestination.usedTime < 2 * currentDestination.timeLimit) {
						// Past the limit, the fare falls linearly from totalFare to 0 at twice the
						// limit. For example, total 100, limit 20, used 25 gives 100*(2-1.25)=75.
						currentDestination.currentFare = currentDestination.totalFare*(2 - currentDestination.usedTime/currentDestination.timeLimit);
					} else {
						 currentDestination.currentFare = 0;
					}
					
					currentOwnTextMesh.text = ((int)currentDestination.currentFare).ToString();
				}
				
			} else {
				timeTextMesh.color = generalColor;
				currentOwnTextMesh.color = generalColor;
				if(currentDestination.isGetOnArea) {
					currentOwnTextMesh.text = "0";
					
				} else {
					// Within the limit, the fare rises with time. For example, total 100, limit
					// 20, used 10 gives 50, reaching totalFare at the limit.
					currentDestination.currentFare = currentDestination.totalFare*(currentDestination.usedTime/currentDestination.timeLimit);
	
					currentOwnTextMesh.text = ((int)currentDestination.currentFare).ToString();
				}
			}
			
			// Used time is truncated to whole seconds for display.
			timeTextMesh.text = ((int)currentDestination.usedTime).ToString()+"/"+currentDestination.timeLimit.ToString();
		}
		
	}
	
	public void BeginCounter(StopStage target) {
		currentDestination = target;
		inCounting = true;
	}
	
	public void EndCounter() {
		inCounting = false;
		
		if(currentDestination != null && !currentDestination.isGetOnArea) {
			coinSound.Play();
			
			oldFare = (int)currentDestination.currentFare;
			// On time, the shown fare is first tweened to the full totalFare over 0.5 s, and that
			// amount is banked. Late trips bank the reduced current fare at once.
			if(currentDestination.usedTime < currentDestination.timeLimit) {
				HOTween.To(this, 0.5f,new TweenParms().Prop("oldFare", currentDestination.totalFare).Ease(EaseType.Linear).OnComplete( AddFareToHasOwn ) );
			} else {
				AddFareToHasOwn();
			}
			
		}
	}
	
	public void AddFareToHasOwn() {
		Debug.Log("add Fare To Has Own "+Time.time);
		// The target is fixed now from the current values. Both tweens run 1.5 s, so the fare
		// display drains to 0 while the total climbs.
		int targetMoney = hasOwnMoney + oldFare;
		Debug.Log("hasOwnMoney : "+targetMoney.ToString());
		HOTween.To(this, 1.5f, new TweenParms().Prop("hasOwnMoney", targetMoney ).Ease(EaseType.Linear).OnComplete(StopCoinEffect));
		HOTween.To(this, 1.5f, new TweenParms().Prop("oldFare", 0 ).Ease(EaseType.Linear));
		
	}
	
	public void StopCoinEffect() {
		coinSound.Stop();
	}
	
	public void ShowDashBoard() {
		gameObject.transform.localScale = Vector3.one;	
	}
	
	public void HideDashBoard() {
		gameObject.transform.localScale = Vector3.zero;
	}
	
	/// <summary>
	/// Starting a new total also resets earnings to 0.
	/// </summary>
	public void SetTotalOwn(int totalOwnValue) {
		totalOwn = totalOwnValue;
		hasOwnMoney = 0;
	}
	
	public int GetLevelGrade() {
		int grade = -1;
		
		// The thresholds are strict and only grade 3 needs an on-time run. With totalOwn 100: 95
		// on time gives 3, 95 late gives 2, exactly 80 gives 1, and 60 gives 0.
		if(!Car.GetInstance().BeenLate() && hasOwnMoney > totalOwn*0.9f) {
			grade = 3;	
		} else if(hasOwnMoney > totalOwn*0.8f) {
			grade = 2;	
		} else if(hasOwnMoney > totalOwn*0.6f) {
			grade = 1;	
		} else {
			grade = 0;	
		}
		return grade;
	}
}
