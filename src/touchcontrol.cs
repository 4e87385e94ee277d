using System;
using UnityEngine;

/// <summary>
/// Holds references to the GUI objects under /guicamera, plus the public flags for touch, bonus,
/// pause and continue state.
/// </summary>
[Serializable]
public class touchcontrol : MonoBehaviour
{
    private GameObject guicamera;

	private GameObject guigas;

	private GameObject guibrake;

	private GameObject guinitro;

	private GameObject guitableaubord;

	private TextMesh affichemoney;

	private TextMesh affichemoneybis;

	private GameObject guibonus1;

	private TextMesh guibonus1nbrtext;

	private SpriteRenderer guibonus1fond;

	private GameObject guibonus2;

	private TextMesh guibonus2nbrtext;

	private SpriteRenderer guibonus2fond;

	private GameObject guibonus3;

	private TextMesh guibonus3nbrtext;

	private SpriteRenderer guibonus3fond;

	private GameObject guibonus4;

	private TextMesh guibonus4nbrtext;

	private SpriteRenderer guibonus4fond;

	private GameObject guibonus5;

	private TextMesh guibonus5nbrtext;

	private SpriteRenderer guibonus5fond;

	private GameObject guicachefondnitro;

	private GameObject guistart;

	private GameObject guistartfond;

	private GameObject guipause;

	private GameObject guinolife;

	private GameObject guinolifefond;

	private GameObject afftimelife;

	private GameObject afftimelifebis;

	private GameObject guistartnbrnitrott;

	private GameObject guifinish;

	private GameObject guifinishfond;

	private GameObject guigameover;

	private GameObject guigameoverfond;

	private GameObject guicontinue;

	private GameObject guicontinuefond;

	private GameObject guitimecontinue;

	private string oldeventdata;

	private float toldeventdata;

	private Transform guieventtransform;

	private float guieventposx;

	private GameObject guievent;

	private TextMesh guitextevent;

	private TextMesh guitexteventbis;

    private GameObject finishcar;

	private bool fondu;
	
	public bool gasicone;
	
	public bool brakeicone;

	public bool nitroicone;
	
	public float tnitroicone;
	
	public bool tnitroiconeloop;
	
	public bool bonus1;
	
	public bool bonus2;
	
	public bool bonus3;
	
	public bool bonus4;
	
	public bool bonus5;
	
	public int timelife;
	
	public bool buymoneyitem;
	
	public bool pause;
	
	public bool startlevel;
	
	public float controltimecontinue;
	
	public float tcontinue;
	
	private bool stopstartmotor;

	public int startcarplace;

	private bool miseenplacebonus;

	private int nbropenbonus;

	private float positionopenbonus;

	private int nbrtouch;

	private string platforme;

	private bool touchscreen;

	private RaycastHit2D hit;

	private string touchname;

	private gestionscript vgestionscript;

	private bool exitmode;

	private bool restartmode;

	private GameObject guitomove;

	private string bestracetime;
	

	/// <summary>
	/// guievent is assigned in Main, so it must already be found when Start runs, or its transform
	/// lookup throws.
	/// </summary>
	public void Start()
	{
		vgestionscript = (gestionscript) Camera.main.GetComponent(typeof(gestionscript));
		guieventtransform = guievent.transform;
		// touchscreen becomes true only on the Android and iPhone players. On every other platform
		// it stays false.
		platforme = Application.platform.ToString();
		if (platforme=="Android" || platforme=="IPhonePlayer")
		{
			touchscreen = true;
		}
		// The level number saved under "numlevel" selects the music. GetInt returns 0 when the key
		// has never been saved.
		global.newmusic = PlayerPrefs.GetInt("numlevel");
	}

	/// <summary>
	/// Marks the finished result as shared by rewriting the finish panel's share text.
	/// GameObject.Find does not return inactive objects, so this throws if the finish panel or that
	/// text object is missing or inactive.
	/// </summary>
	public void shareimageok()
	{
		TextMesh textMesh = (TextMesh) GameObject.Find("/guicamera/guifinish/shareonfacebook").GetComponent(typeof(TextMesh));
		textMesh.text = "<size=40>f</size> already posted";
	}

	/// <summary>
	/// Each frame the flags are cleared, then the clicks (touches on Android and iPhone) on the HUD
	/// are read through the guicamera: gas and brake while held, the other buttons on the frame they
	/// are pressed. It also runs the start, the tutorial steps, the end of the race and the
	/// continue countdown, and shows the coins, nitros, bonus counts, events and the time to the
	/// next life. Nothing is read while the store is over the race.
	/// </summary>
	public void Update()
	{
		gasicone = false;
		brakeicone = false;
		nitroicone = false;
		bonus1 = false;
		bonus2 = false;
		bonus3 = false;
		bonus4 = false;
		bonus5 = false;
		pause = false;
		buymoneyitem = false;
		if (vgestionscript.moneycameraover == true)
			return;
		//---clic ou touch
		nbrtouch = 0;
		if (touchscreen) { nbrtouch = Input.touchCount; }
		else {
			if (Input.GetMouseButton(0)) { nbrtouch = 1; } }
		for (int k = 0; k < nbrtouch; k++)
		{
			if (touchscreen) {
				hit = Physics2D.Raycast(guicamera.camera.ScreenToWorldPoint(Input.GetTouch(k).position), Vector2.zero); }
			else {
				hit = Physics2D.Raycast(guicamera.camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); }
			touchname = string.Empty;
			if (hit.collider != null)
				touchname = hit.collider.name;
			// gas and brake act as long as they are held.
			if (touchname == "gas") gasicone = true;
			if (touchname == "brake") brakeicone = true;
			// The other buttons act once, on the frame the touch begins or the mouse goes down.
			if (touchscreen) {
				if (Input.GetTouch(k).phase != TouchPhase.Began) { continue; } }
			else {
				if (!Input.GetMouseButtonDown(0)) { continue; } }
			// While a tutorial is shown, any press steps or closes it, and does nothing else.
			if (vgestionscript.tutoenplace == true)
			{
				if (GameObject.Find("/tutoplay(Clone)") != null) ((tutoplay)GameObject.Find("/tutoplay(Clone)").GetComponent(typeof(tutoplay))).passetuto = true;
				if (GameObject.Find("/tutonitro(Clone)") != null) ((tutonitro)GameObject.Find("/tutonitro(Clone)").GetComponent(typeof(tutonitro))).passetuto = true;
				if (GameObject.Find("/tutorespawn(Clone)") != null) ((tutorespawn)GameObject.Find("/tutorespawn(Clone)").GetComponent(typeof(tutorespawn))).passetuto = true;
				if (GameObject.Find("/tuto" + vgestionscript.numlevel + "(Clone)") != null) ((tutopowerup)GameObject.Find("/tuto" + vgestionscript.numlevel + "(Clone)").GetComponent(typeof(tutopowerup))).passetuto = true;
				continue;
			}
			if (touchname == "nitro") nitroicone = true;
			if (touchname == "bonus1") bonus1 = true;
			if (touchname == "bonus2") bonus2 = true;
			if (touchname == "bonus3") bonus3 = true;
			if (touchname == "bonus4") bonus4 = true;
			if (touchname == "bonus5") bonus5 = true;
			if (touchname == "pause") pause = true;
			if (touchname == "buy") buymoneyitem = true;
			// Level 1 of country 1 begins with the play tutorial; its last step starts the lights.
			if (touchname == "start" && vgestionscript.modemove == "startaff")
			{
				setlocalx(guistart, -40);
				if (vgestionscript.countrymap == 1 && vgestionscript.numlevel == 1)
				{
					Instantiate(Resources.Load("deco/tutoplay"), new Vector3(-1000, 0, -10), Quaternion.identity);
					vgestionscript.tutoenplace = true;
				}
				else
					vgestionscript.modemove = string.Empty;
			}
			if (touchname == "shareonfacebook")
				GameObject.Find("/global(Clone)").SendMessage("shareimage", string.Empty);
			if (touchname == "exit")
				Application.LoadLevel("country");
			if (touchname == "restart")
				Application.LoadLevel("level");
		}
		// Once the player's lap passes maxlap, the top three finish; a worse place is offered a
		// continue for 6 seconds.
		if (vgestionscript.modemove == "move" && vgestionscript.lap > vgestionscript.maxlap)
		{
			if (vgestionscript.placeplayer <= 3)
			{
				vgestionscript.modemove = "finish";
				setlocalx(guifinish, 0);
				vgestionscript.grab = true;
			}
			else
			{
				vgestionscript.modemove = "continue";
				vgestionscript.addmoneyitem = "continue";
				setlocalx(guicontinue, 0);
			}
		}
		if (vgestionscript.modemove == "continue")
		{
			tcontinue = tcontinue + Time.deltaTime;
			if (tcontinue >= 6)
			{
				vgestionscript.modemove = "gameover";
				setlocalx(guicontinue, -60);
				setlocalx(guigameover, 0);
			}
			else
				((TextMesh)guitimecontinue.GetComponent(typeof(TextMesh))).text = "" + (6 - Mathf.Floor(tcontinue));
		}
		affichemoney.text = "" + vgestionscript.nbrmoney;
		affichemoneybis.text = affichemoney.text;
		((TextMesh)guistartnbrnitrott.GetComponent(typeof(TextMesh))).text = "" + vgestionscript.nbrnitro;
		// Once the race is set up, the bonuses that the level opens stand side by side from the
		// first slot; the others leave the view, so they cannot be pressed.
		if (miseenplacebonus == false && vgestionscript.cameraonbody != string.Empty)
		{
			miseenplacebonus = true;
			positionopenbonus = guibonus1.transform.localPosition.x;
			placebonus(guibonus1, vgestionscript.openbonus1);
			placebonus(guibonus2, vgestionscript.openbonus2);
			placebonus(guibonus3, vgestionscript.openbonus3);
			placebonus(guibonus4, vgestionscript.openbonus4);
			placebonus(guibonus5, vgestionscript.openbonus5);
		}
		guibonus1nbrtext.text = "" + vgestionscript.nbrbonus1;
		guibonus2nbrtext.text = "" + vgestionscript.nbrbonus2;
		guibonus3nbrtext.text = "" + vgestionscript.nbrbonus3;
		guibonus4nbrtext.text = "" + vgestionscript.nbrbonus4;
		guibonus5nbrtext.text = "" + vgestionscript.nbrbonus5;
		// A new event shows in plain words for 2 s while the banner slides in, then it slides out
		// and the event is cleared, so that the same event again shows again.
		if (vgestionscript.eventdata != oldeventdata && vgestionscript.eventdata != string.Empty)
		{
			oldeventdata = vgestionscript.eventdata;
			toldeventdata = Time.time + 2;
			if (oldeventdata == "nitro") guitextevent.text = "Nitro!";
			if (oldeventdata == "bonus1") guitextevent.text = "BigFoot";
			if (oldeventdata == "bonus2") guitextevent.text = "S. Missile";
			if (oldeventdata == "bonus3") guitextevent.text = "Wood Box";
			if (oldeventdata == "bonus4") guitextevent.text = "Zero G";
			if (oldeventdata == "bonus5") guitextevent.text = "Ghost";
			if (oldeventdata == "letsrock") guitextevent.text = "Let's rock!";
			if (oldeventdata == "nextlap") guitextevent.text = "Next lap";
			if (oldeventdata == "finallap") guitextevent.text = "Final lap";
			if (oldeventdata == "good2") guitextevent.text = "2 places up";
			if (oldeventdata == "good3") guitextevent.text = "3 places up";
			if (oldeventdata == "bad2") guitextevent.text = "2 places down";
			if (oldeventdata == "bad3") guitextevent.text = "3 places down";
			if (oldeventdata == "respawn") guitextevent.text = "Respawn";
			guitexteventbis.text = guitextevent.text;
		}
		else if (toldeventdata < Time.time)
			oldeventdata = vgestionscript.eventdata = string.Empty;
		guieventposx = Mathf.Lerp(guieventposx, (toldeventdata < Time.time) ? 20 : 0, Time.deltaTime * 10);
		setlocalx(guievent, guieventposx);
		// With no life left, the no-life panel shows the time to the next life, counted as the
		// map counts it: tempsattentelife seconds from the startaddlife stamp.
		if (vgestionscript.modemove == "nolife")
		{
			timelife = (int) (global.tempsattentelife - (Mathf.Floor((float) (System.DateTime.Now - new System.DateTime(2015, 1, 1, 0, 0, 0)).TotalSeconds) - PlayerPrefs.GetFloat("startaddlife")));
			((TextMesh)afftimelife.GetComponent(typeof(TextMesh))).text = String.Format("{0:00}:{1:00}", Mathf.Floor(timelife / 60), timelife % 60);
			((TextMesh)afftimelifebis.GetComponent(typeof(TextMesh))).text = ((TextMesh)afftimelife.GetComponent(typeof(TextMesh))).text;
		}
	}

	private static void setlocalx(GameObject obj, float x)
	{
		Vector3 pos = obj.transform.localPosition;
		pos.x = x;
		obj.transform.localPosition = pos;
	}

	// An open bonus takes the next slot from positionopenbonus; a closed one goes out of the view.
	private void placebonus(GameObject bonus, bool open)
	{
		setlocalx(bonus, open ? positionopenbonus + nbropenbonus * 1.1f : 20);
		if (open) nbropenbonus++;
	}
	/// <summary>
	/// Every lookup uses an absolute scene path, so renaming or reparenting any of these objects
	/// breaks it. Find returns null for missing or inactive objects, and the GetComponent calls on
	/// those results then throw.
	/// </summary>
	public void Main()
	{
		guicamera = GameObject.Find("/guicamera");
		
		guigas = GameObject.Find("/guicamera/touch/tableaubord/gas");
		
		guibrake = GameObject.Find("/guicamera/touch/tableaubord/brake");
		
		guinitro = GameObject.Find("/guicamera/touch/tableaubord/nitro");
    	
		guitableaubord = GameObject.Find("/guicamera/touch/tableaubord");
		
		affichemoney = (TextMesh)GameObject.Find("/guicamera/touch/affmoney").GetComponent(typeof(TextMesh));
		
		affichemoneybis = (TextMesh)GameObject.Find("/guicamera/touch/affmoney/affmoneybis").GetComponent(typeof(TextMesh));

		guibonus1 = GameObject.Find("/guicamera/touch/tableaubord/bonus1");
		guibonus1nbrtext = (TextMesh)GameObject.Find("/guicamera/touch/tableaubord/bonus1/nbrtext").GetComponent(typeof(TextMesh));

		guibonus2 = GameObject.Find("/guicamera/touch/tableaubord/bonus2");
		guibonus2nbrtext = (TextMesh)GameObject.Find("/guicamera/touch/tableaubord/bonus2/nbrtext").GetComponent(typeof(TextMesh));

		guibonus3 = GameObject.Find("/guicamera/touch/tableaubord/bonus3");
		guibonus3nbrtext = (TextMesh)GameObject.Find("/guicamera/touch/tableaubord/bonus3/nbrtext").GetComponent(typeof(TextMesh));

		guibonus4 = GameObject.Find("/guicamera/touch/tableaubord/bonus4");
		guibonus4nbrtext = (TextMesh)GameObject.Find("/guicamera/touch/tableaubord/bonus4/nbrtext").GetComponent(typeof(TextMesh));

		guibonus5 = GameObject.Find("/guicamera/touch/tableaubord/bonus5");
		guibonus5nbrtext = (TextMesh)GameObject.Find("/guicamera/touch/tableaubord/bonus5/nbrtext").GetComponent(typeof(TextMesh));

		guicachefondnitro = GameObject.Find("/guicamera/touch/tableaubord/cachefondnitro");
		
		guistart = GameObject.Find("/guicamera/guistart");
		
		guistartfond = GameObject.Find("/guicamera/guistart/guifond");
		
		guipause= GameObject.Find("/guicamera/guipause");
		
		guinolife= GameObject.Find("/guicamera/guinolife");
		
		guinolifefond= GameObject.Find("/guicamera/guinolife/guifond");
		
		afftimelife= GameObject.Find("/guicamera/guinolife/afflife/afftimelife");
		
		afftimelifebis = GameObject.Find("/guicamera/guinolife/afflife/afftimelifebis");
		
		guistartnbrnitrott = GameObject.Find("/guicamera/guistart/nbrnitrott");
		
		guifinish = GameObject.Find("/guicamera/guifinish");
		
		guifinishfond = GameObject.Find("/guicamera/guifinish/guifond");
		
		guigameover = GameObject.Find("/guicamera/guigameover");
		
		guigameoverfond = GameObject.Find("/guicamera/guigameover/guifond");
		
		guicontinue = GameObject.Find("/guicamera/guicontinue");
		
		guicontinuefond = GameObject.Find("/guicamera/guicontinue/guifond");
		
		guitimecontinue = GameObject.Find("/guicamera/guicontinue/timecontinue");
		
		guievent = GameObject.Find("/guicamera/event");
		
		guitextevent = (TextMesh)GameObject.Find("/guicamera/event/textevent").GetComponent(typeof(TextMesh));
		
		guitexteventbis = (TextMesh)GameObject.Find("/guicamera/event/texteventbis").GetComponent(typeof(TextMesh));
	}
	
}
