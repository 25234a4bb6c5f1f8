/*
 * Plays a timed intro: at one second it plays the first clip and shows a subtitle chosen in Start
 * by the current language; at five seconds it plays the second clip with a localized subtitle; at
 * 7.5 seconds it stops. Update advances the timer and sets the flags, and OnGUI only reads them.
 */
using UnityEngine;

public class BrianIntro : MonoBehaviour {
	
	public AudioClip Soundfile1;
	public AudioClip Soundfile2;
	public GUIStyle Gstyl;
	float timer=0;
	float time1=1f;
	float time2=5f;
	bool t1d;
	bool t2d;
	bool t3d;
	string Sent1dk="Bob har narkolepsi";
	string Sent1Eng="Bob has narcolepsy";
	string Chosen1;

	// Use this for initialization
	void Start () {
		if (LocalizationManager.CurrentLanguage==LocalizationManager.Language.English) 
		{
			Chosen1=Sent1Eng;
		}
		else 
		{
			Chosen1=Sent1dk;
		}
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// The window below time1+1 keeps the first clip from replaying after its flag is cleared
		// at four seconds, so the first subtitle shows from one to four seconds.
		if (timer>=time1&&timer<time1+1&&t1d==false&&t3d==false)
		{
			t1d=true;
			audio.clip=Soundfile1;
			audio.Play();
		}
		else if(timer>=time1+3&&t1d==true&&t3d==false)
		{
			t1d=false;
		}
		else if(timer>=time2&&t2d==false&&t3d==false)
		{
			t2d=true;
			audio.clip=Soundfile2;
			audio.Play();
		}
		else if (timer>=7.5f&&t3d==false)
		{
			t3d=true;
		}
	}

	void OnGUI()
	{
		if(t1d==true&&t2d==false){
			// This centers a 500-wide label horizontally, with its top two thirds of the way down;
			// for a 1080-high screen, y is 720.
			Rect hejrect = new Rect(Screen.width/2-500/2,Screen.height-Screen.height/3*1,500,100);
			GUI.Label(hejrect,Chosen1,Gstyl);
		}
		if(t2d==true&&t3d==false){
			Rect rect2 = new Rect(Screen.width/2-500/2,Screen.height-Screen.height/3*1,500,100);
			GUI.Label(rect2,LocalizationManager.GetStringResource("TutorialSubsHeWillFallAsleep"),Gstyl);
		}
	}

}
