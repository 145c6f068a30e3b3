/*
 * Downloads a banner description, loads its image into a texture shown through a UITexture, and
 * opens the banner's link when clicked. makeclick builds its request from bannerurl, which
 * loadbanner sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button")]
public class houseadnew : MonoBehaviour
{	
	private string bannerid ="YOUR_BANNER_ID";
	private Texture2D bannerimg;
	private string bannerurl;
	
	public int bwidth=200;
	public int bheight=166;
	public float bxp=0.75f;
	public float byp=0.4f;
	
	private bool loadedinfo=false;
	public int timer=0;
	public bool destroyads=false;
	
	private float ratioscale;
	private float newObjectWidth;
	private float newObjectHeight;

	void Start ()
	{
		// Needs at least four ancestors; renames the fourth one up.
		transform.parent.parent.parent.parent.name = "housead";
		StartCoroutine(loadbanner());
	}
	
	static public UIButton current;
	
	// BUTTON INFO
	public List<EventDelegate> onClick = new List<EventDelegate>();
	
	private IEnumerator loadbanner()
	{
		print(" loadhttp://ads.example/md.request.php?s="+bannerid+"&o=YOUR_PUBLISHER_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
		WWW www = new WWW("http://ads.example/md.request.php?s="+bannerid+"&o=YOUR_PUBLISHER_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
        yield return www;
		// The response text is split on "-vg-". Element 1 is kept as the click base address, and
		// element 2 is the image address fetched next.
		string[] arr=www.text.Split(new string[]{"-vg-"},StringSplitOptions.None);
		bannerurl = arr[1];
		www=new WWW(arr[2]);
		
        // LoadImageIntoTexture resizes this texture to the downloaded image, so 300×250 is only
        // the starting size.
        bannerimg=new Texture2D(300,250,TextureFormat.RGB24,false);
        yield return www;
		www.LoadImageIntoTexture(bannerimg);
		
		print("start "+Screen.width);
		newObjectWidth = bwidth;  newObjectHeight = bheight;
		loadedinfo=true;

		print("loadbanner");
		 gameObject.AddComponent(typeof(UITexture));
		// Writes the banner into tempmat itself, then hands that material to the new UITexture.
		tempmat.mainTexture = bannerimg;
		gameObject.GetComponent<UITexture>().material = tempmat;
		gameObject.GetComponent<UITexture>().shader = null;		
		}
	
	private IEnumerator makeclick()
	{
		WWW www = new WWW(bannerurl+"&givelink=1");
        yield return www;
		if(IsWebLink(www.text))
		{
			Application.OpenURL(www.text);
		}
	}
	
	private static bool IsWebLink(string link)
	{
		Uri uri;
		// Only absolute http or https addresses pass; a relative path or an ftp address returns
		// false.
		return Uri.TryCreate(link, UriKind.Absolute, out uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
	}
	
	public Material tempmat;
	private void OnClick ()
	{
			print("click");
			StartCoroutine(makeclick());
	}
	
	private void OnDestroy()
	{
		print("bye ads");
	}
}
