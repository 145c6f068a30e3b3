/*
 * Singleton wrapper around a spline. It gives an approximate total length, computed on first
 * request, and the parameter of the spline point nearest a given position.
 */
using UnityEngine;

public class LevelPathFreshControl : MonoBehaviour {
	public Spline splinePath;
	
	public float splineLength;
	
	public float currentPosition = 0;
	public Vector3 prePosition, nextPosition;
	
	private static LevelPathFreshControl instance;
	
	public static LevelPathFreshControl GetInstance() {
		return instance;	
	}
	
	void Awake() {
		instance = this;	
	}
	
	// Use this for initialization
	void Start () {
		// -1 marks the length as not yet measured, so GetLength does the work once and caches it.
		splineLength = -1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public float GetLength() {
		if(splineLength == -1) {
			splineLength = 0;
			currentPosition = 0;
			prePosition = splinePath.GetPositionOnSpline(currentPosition);
			// 200 steps of 0.005 walk the parameter from 0 to 1. The length is the sum of the
			// straight chords between samples, so it slightly underestimates a curved path.
			for(int i=0;i < 200;i++){
				currentPosition += 0.005f;
				nextPosition = splinePath.GetPositionOnSpline(currentPosition);
				splineLength += Vector3.Distance(prePosition, nextPosition);
				prePosition = nextPosition;
			}
		}
		return splineLength;
	}
	
	public float GetPositionPercent(Vector3 tempPosition) {
		return splinePath.GetClosestPointParam(tempPosition,5);
	}
}
