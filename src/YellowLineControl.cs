/*
 * Stretches and turns a line to span two end markers in Awake, then tiles its texture to match the
 * length.
 */
using UnityEngine;

public class YellowLineControl : MonoBehaviour {
	public Transform[] bothEnds;
	
	void Awake()
	{
		transform.parent = null;
		if(bothEnds.Length ==2)
		{
			bothEnds[0].parent = null;
			bothEnds[0].localScale =Vector3.one*5;
			
			bothEnds[1].parent = null;
			bothEnds[1].localScale =Vector3.one*5;
			
			Vector3 tempPosition = (bothEnds[0].position + bothEnds[1].position)/2;
			tempPosition.y = transform.position.y;
			transform.position =tempPosition;
			
			 

			tempPosition = transform.localScale;			
			// Scale x is twice the end distance: ends 10 apart give 20, and the tiling below
			// becomes 20 / 5 = 4.
			tempPosition.x =(bothEnds[0].position - bothEnds[1].position).magnitude*2;
			transform.localScale = tempPosition;
			
			
			tempPosition = (bothEnds[0].position - bothEnds[1].position);			
			
			tempPosition.y = 0;
			
			// Vector3.Angle is unsigned, so the reference axis is picked by the sign of z. The
			// result becomes the yaw, while the x and z rotation are kept.
			if(tempPosition.z <0)
			{
				tempPosition.y = Vector3.Angle(tempPosition,Vector3.right );
			}
			else
			{
				tempPosition.y = Vector3.Angle(tempPosition,Vector3.left );
			}
			  
			tempPosition.x = transform.rotation.eulerAngles.x;
			tempPosition.z = transform.rotation.eulerAngles.z;
			transform.rotation = Quaternion.Euler(tempPosition);
		}
		gameObject.name = "YellowLine";
		
		gameObject.renderer.materials[0].mainTextureScale = new Vector2(transform.localScale.x/5,1);
	}
}
