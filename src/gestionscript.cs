/*
 * Runs one race level of a 2D hill-racing scene. It builds the track and the field of cars from a
 * per-country level record kept in PlayerPrefs, then runs the start-light countdown. Each frame it
 * passes touch input to the player's car, sells nitro, bonuses, lives and continues for in-game
 * money, ranks every car and refreshes the HUD. When the race ends it writes rewards and the
 * updated level record back to PlayerPrefs. Main looks up the scene objects and allocates arrays,
 * Start reads the start-light sounds, and Update runs a one-off setup pass and then the per-frame
 * race logic, with the string modemove acting as the shared state that gates most steps.
 */
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class gestionscript : MonoBehaviour{
	
	/// <summary>
	/// Country and level numbers, read from PlayerPrefs in the setup pass; if either is 0 the scene
	/// loads the country screen instead of building the race.
	/// </summary>
	public int countrymap;
	public int numlevel;
	
	/// <summary>
	/// Track prefab instance for this level; setup attaches decorations to its children named
	/// pitstop, pitstopfin and nitrobtl, nitrobtl2, nitrobtl4 and nitrobtl8.
	/// </summary>
	private GameObject terrain;
	private GameObject animfond;
	/// <summary>
	/// Background camera found by Main; the country's animated background is parented to it so the
	/// background moves with that camera.
	/// </summary>
	private GameObject fondcamera;
	
	/// <summary>
	/// Lap counter text and a second copy of it; every update writes the same string to both.
	/// </summary>
	private TextMesh affichelap;
	private TextMesh affichelapbis;
	
	/// <summary>
	/// Place counter text and its copy, written as place over the count of cars still racing.
	/// </summary>
	private TextMesh afficheposition;
	private TextMesh affichepositionbis;
	
	/// <summary>
	/// Place icons for 1st, 2nd, 3rd and 4th-or-worse; the one in use is moved to local y -2.23 and
	/// the other three are parked at y 20.
	/// </summary>
	private GameObject affichepositioncoupeo;
	private GameObject affichepositioncoupea;
	private GameObject affichepositioncoupeb;
	private GameObject affichepositioncoupen;
	
	/// <summary>
	/// Race clock text and its copy; the first one's text is also what gets stored as the level's
	/// best time at the finish.
	/// </summary>
	private TextMesh affichetime;
	private TextMesh affichetimebis;
	
	private GameObject guicamera;
	private GameObject guigas;
	private GameObject guipause;
	private GameObject guipausefond;
	private GameObject guibuybonus;
	private GameObject guibuybonusfond;
	private GameObject bonusimg;
	private GameObject guistart;
	private GameObject guinolife;
	
	/// <summary>
	/// Start-light board. Start reads its first two AudioSource components as the red-light and
	/// green-light sounds, so the board must carry at least two.
	/// </summary>
	public GameObject guitableaulight;
	private Color guiselectedlight;
	/// <summary>
	/// guitlight is the 0 to 1 fade of the red light being lit, and guinbrlight the light's index:
	/// 0 to 4 are the red lights, 5 turns them all green and starts the race, and 6 means the
	/// countdown is over.
	/// </summary>
	private float guitlight = 0;
	private int guinbrlight = 0;
	
	/// <summary>
	/// Renderer that shows the captured race screenshot on the finish panel; its texture stays null
	/// until the first finish frame assigns it.
	/// </summary>
	private MeshRenderer screenshotrend;
	
	/// <summary>
	/// Set in country 1 for levels 3, 5, 7, 9 and 11; that level's tutorial appears once, after six
	/// seconds of racing, and the flag is then cleared.
	/// </summary>
	private bool miseenplacetuto;
	public bool tutoenplace;
	
	/// <summary>
	/// Reset to 0 whenever nitro is used; in country 1 level 2 the nitro tutorial opens once it
	/// reaches 6.
	/// </summary>
	public float notusednitro;
	/// <summary>
	/// When true during a country 1 level 1 race, the respawn tutorial is shown and the flag is
	/// cleared.
	/// </summary>
	public bool dotutorespawn = false;
	
	private GameObject departvoitures;
	public GameObject pitstop;
	public GameObject pitstopfin;
	
	/// <summary>
	/// Gas and brake pedal states, copied from the touch controls on every racing frame.
	/// </summary>
	public bool gas = false;
	public bool brake = false;
	/// <summary>
	/// Lives. One is spent when the first red light comes on, and one is given back for a top-three
	/// finish, but only while below 5.
	/// </summary>
	public int nbrlife;
	/// <summary>
	/// Item the buy button purchases: startnitro, continue, bonus1 to bonus5 or buylife. An empty
	/// string disables the button, and it is cleared on every racing frame, so offers only last
	/// while the race is stopped.
	/// </summary>
	public string addmoneyitem;
	
	/// <summary>
	/// Shortfall of the last failed purchase. For example, a bonus costs 9, so with 4 money in hand
	/// this becomes 5.
	/// </summary>
	public int neededmoney;
	
	/// <summary>
	/// Guards the end-of-race rewards and the save so that they run only once per scene.
	/// </summary>
	private bool givedlotwinner = false;

	/// <summary>
	/// Seconds of racing, counted only while modemove is move; the clock text and the letsrock gate
	/// both come from it.
	/// </summary>
	public float racetime = 0;

	public bool zerogravity = false;

	/// <summary>
	/// Speed and position of the player's car, copied each frame from its moteur component for
	/// other code to read.
	/// </summary>
	public float vitesseplayer;
	public float positionxplayer;
	public float positionyplayer;
	
	/// <summary>
	/// Player's current place, and the place held one frame earlier.
	/// </summary>
	public int placeplayer;
	private int oldplaceplayer;
	
	/// <summary>
	/// Overtaking-streak state. tplaceplayer is when the current 2 s window ends, tnextplaceplayer
	/// is the time before which no new streak is judged, and typeplaceplayer is the net count of
	/// places gained (+) or lost (-) in the window.
	/// </summary>
	private float tplaceplayer = 0;
	private float tnextplaceplayer = 0;
	private int typeplaceplayer = 0;
	
	/// <summary>
	/// Race state. The values tested are startaff, move, pause, nolife, finish and gameover; an
	/// empty value starts the light countdown.
	/// </summary>
	public string modemove;

	/// <summary>
	/// Saved country record. Entries are separated by ';', entry 0 holds the country fields and
	/// entry N the fields of level N, with the fields inside each entry separated by ','.
	/// </summary>
	public string infocountrylevel;
	/// <summary>
	/// The record split into entries, entry 0 split into country fields, and entry numlevel split
	/// into level fields. The level fields read here are 1 best time, 2 result letter, 3 bonus
	/// digits, 4 lap count, 6 to 10 bot counts by power 1 to 5, 11 reward kind and 12 reward
	/// amount.
	/// </summary>
	public string[] countryleveltab;
	public string[] countrytab;
	public string[] leveltab;
	/// <summary>
	/// Nitro charges. Country 1 starts with 4; before the start a purchase adds one for 2 money
	/// while the count is below 4.
	/// </summary>
	public float nbrnitro;
	
	/// <summary>
	/// Stock of each bonus, and whether the level allows it (from the digits of level field 3).
	/// </summary>
	public int nbrbonus1 = 0;
	public bool openbonus1 = false;
	public int nbrbonus2 = 0;
	public bool openbonus2 = false;
	public int nbrbonus3 = 0;
	public bool openbonus3 = false;
	public int nbrbonus4 = 0;
	public bool openbonus4 = false;
	public int nbrbonus5 = 0;
	public bool openbonus5 = false;

	/// <summary>
	/// Becomes true once racetime reaches 5 s; bonuses can be neither used nor bought before then.
	/// </summary>
	public bool letsrock = false;
	/// <summary>
	/// Money, saved to PlayerPrefs every time the buy button is pressed.
	/// </summary>
	public int nbrmoney;
	/// <summary>
	/// Raised when a purchase is refused for lack of money.
	/// </summary>
	public bool moneycameraover = false;

	/// <summary>
	/// Power (1 to 5) of the player's car as saved in PlayerPrefs; 0 sends the player back to the
	/// country screen.
	/// </summary>
	public int playerpower;
	/// <summary>
	/// Index into global.datacar of the car the player drives.
	/// </summary>
	public int playernumdatacar;
	
	/// <summary>
	/// lap mirrors the player car's moteur lap count. lapsize is the x distance from pitstop to
	/// pitstopfin, and maxlap is the lap count from the level record, raised by one with each
	/// continue bought.
	/// </summary>
	public int lap = 0;
	public float lapsize;
	public int maxlap;
	
	/// <summary>
	/// Continues bought this race; each raises the next continue's price by 5 and removes one car
	/// from the displayed field.
	/// </summary>
	public int nbrcontinue = 0;
	
	/// <summary>
	/// Scene path of the player's car. It is empty until setup places that car, and the setup
	/// branch of Update runs only while it is empty.
	/// </summary>
	public string cameraonbody;
	/// <summary>
	/// Slot in voiture of the player's car, picked during setup.
	/// </summary>
	public int startcarplace = 0;
	public int randombonuscar;
	
	/// <summary>
	/// Scroll offset of the pause and buy panel backgrounds, wrapping from 1 back to 0 every 20 s.
	/// </summary>
	public float tguifond;
	/// <summary>
	/// t swings between 0 and 1, taking 0.3 s each way; scaleloop records the direction.
	/// </summary>
	public bool scaleloop = false;
	public float t;
	
	/// <summary>
	/// Slot count for voiture: all racers plus slot 0, which is never filled, so every loop over
	/// cars starts at 1.
	/// </summary>
	public int nbrvoiture;
	/// <summary>
	/// Bots per car power 1 to 5 from the level record, with one extra in the player's power group.
	/// The setup loop counts them down to 0.
	/// </summary>
	public int nbrbotpower1;
	public int nbrbotpower2;
	public int nbrbotpower3;
	public int nbrbotpower4;
	public int nbrbotpower5;
	/// <summary>
	/// racecar holds the global.datacar index of the country's car of each power, with power 5 at
	/// index 0 down to power 1 at index 4. iracecar is the index picked for the slot being filled.
	/// </summary>
	private int iracecar;
	private int[] racecar;
	
	/// <summary>
	/// One entry per racing car, holding its start slot, mode, car object, place, lap distance and
	/// nitro and bonus timers.
	/// </summary>
	public Concurrents[] voiture;
	
	/// <summary>
	/// Set on about one Start in twenty (see Start).
	/// </summary>
	public bool aleaeasy;
	
	
	private UnityScript.Lang.Array startlightsoundtab;
	
	private AudioSource startlight1;
	private AudioSource startlight2;
	
	/// <summary>
	/// Name of the last race event (nitro, bonus1 to bonus5, letsrock, nextlap, finallap, good2,
	/// good3, bad2, bad3) for other components to read; it is only ever overwritten.
	/// </summary>
	public string eventdata;
	
	/// <summary>
	/// When grab is set, OnPostRender copies a band of the screen into texstart, which the finish
	/// panel shows.
	/// </summary>
	public bool grab = false;
	public Texture2D texstart;

	/// <summary>
	/// Reads guitableaulight, which Main looks up, so Main must have run first.
	/// </summary>
	public virtual void Start(){
		// The two AudioSources are taken by position: the first plays for each red light and the
		// second for the green light.
		startlightsoundtab = (UnityScript.Lang.Array)guitableaulight.GetComponents(typeof(AudioSource));
		this.startlight1 = (AudioSource)startlightsoundtab[0];
		this.startlight2 = (AudioSource)startlightsoundtab[1];
		// Turns off 2D physics contacts between layers 19 and 20 for the whole scene, not just
		// this object.
		Physics2D.IgnoreLayerCollision(19, 20);
		modemove = "startaff";
		// Sized to match the rectangle OnPostRender reads. For example, a 1080-pixel-high screen
		// gives a 1080 by 810 texture.
		texstart = new Texture2D(Screen.height, (int)(Screen.height * 0.75f), TextureFormat.RGB24, false);
		// Random.Range with int arguments excludes the upper bound, so this draws 1 to 20 and
		// aleaeasy is set one time in twenty.
		if(UnityEngine.Random.Range(1, 21) == 1)
			aleaeasy = true;
	}

	/// <summary>
	/// Each frame, before the race exists, Update builds it once; after that it runs the pause,
	/// purchase, countdown, input, end-of-race, lap and ranking steps in that order.
	/// </summary>
	public virtual void Update(){
			// t moves by 1/0.3 per second and flips direction only after passing 1 or 0, so it can
			// overshoot either end by one frame's step.
			if(!(this.scaleloop))
				this.t = this.t + Time.deltaTime / 0.3f;
			else
				this.t = this.t - Time.deltaTime / 0.3f;
			if(this.t > 1)
				this.scaleloop = true;
			else if(this.t < 0)
				this.scaleloop = false;
			
			// Setup runs only once the global object reports ready, and repeats each frame until a
			// player car has set cameraonbody.
			if((this.cameraonbody == string.Empty) && (@global.globalready)){
				
				this.countrymap = PlayerPrefs.GetInt("countrymap");
				this.numlevel = PlayerPrefs.GetInt("numlevel");
				
				
				
				// Reports the level being opened to the global object, as text like "level 2 5".
				GameObject.Find("/global(Clone)").SendMessage("sendview", "level " + this.countrymap + " " + this.numlevel);
				
				this.playerpower = PlayerPrefs.GetInt("playerpower");
				// Any zero here means no valid selection was saved, so the scene goes back to
				// country selection.
				if ((this.countrymap == 0) || (this.numlevel == 0) || (this.playerpower == 0))
					Application.LoadLevel("country");
				else {
					// Country 1 gets four free nitros, and its odd levels from 3 to 11 queue their
					// tutorial.
					if (countrymap == 1) {
						this.nbrnitro = 4;
                        if ((numlevel == 3) || (numlevel == 5) || (numlevel == 7) || (numlevel == 9) || (numlevel == 11))
                            this.miseenplacetuto = true;
                    }
                    // Reads the stored country record and the player's inventory; the record's
                    // format is parsed at the Split calls below.
                    this.infocountrylevel = PlayerPrefs.GetString("country" + this.countrymap);
					this.nbrbonus1 = PlayerPrefs.GetInt("nbrbonus1");
					this.nbrbonus2 = PlayerPrefs.GetInt("nbrbonus2");
					this.nbrbonus3 = PlayerPrefs.GetInt("nbrbonus3");
					this.nbrbonus4 = PlayerPrefs.GetInt("nbrbonus4");
					this.nbrbonus5 = PlayerPrefs.GetInt("nbrbonus5");
					this.nbrmoney = PlayerPrefs.GetInt("nbrmoney");
					this.nbrlife = PlayerPrefs.GetInt("nbrlife");
					
					// With no lives left, the no-life panel slides in and the buy button is set to
					// buy lives; otherwise the start panel offers nitro.
					if (this.nbrlife <= 0){
						this.modemove = "nolife";
						setlocalx(this.guinolife, 0);
						this.addmoneyitem = "buylife";
					}
					else{
						setlocalx(this.guistart, 0);
						this.addmoneyitem = "startnitro";
					}
					
					// Splitting on a single character. The record must have at least numlevel + 1
					// entries, or the indexing below throws.
					this.countryleveltab = this.infocountrylevel.Split(";"[0]);
					this.countrytab = this.countryleveltab[0].Split(","[0]);
					this.leveltab = this.countryleveltab[this.numlevel].Split(","[0]);
					
					
					
					// The country's animated background is placed at the background camera's x and
					// y and parented to it.
					this.animfond = (GameObject)Instantiate(Resources.Load("level/country" + this.countrymap + "/animfond"), new Vector2(this.fondcamera.transform.position.x, this.fondcamera.transform.position.y), Quaternion.identity);
					this.animfond.transform.parent = this.fondcamera.transform;
					this.animfond.transform.name = "animfond";
					
					
					
					// The level's track prefab is placed at x 25 and renamed "terrain", so the
					// absolute paths "/terrain/..." used below find it.
					this.terrain = (GameObject)Instantiate(Resources.Load("level/country" + this.countrymap + "/terrain" + this.numlevel), new Vector2(25, 0), Quaternion.identity);
					this.terrain.transform.name = "terrain";
					
					// Each marker child gets its prefab attached at the marker's own position:
					// pitstop and pitstopfin get the garage, nitrobtl* the matching nitro pickup.
					// Other children are left alone.
					foreach(Transform terrainelement in this.terrain.transform){
						

						GameObject element = null;
						if((terrainelement.name == "pitstop") || (terrainelement.name == "pitstopfin")) {
							element = (GameObject)Instantiate(Resources.Load("deco/ecurie"), this.transform.position, Quaternion.identity);
							element.transform.parent = terrainelement;
							element.transform.localPosition = Vector3.zero;
						}
						else if(terrainelement.name == "nitrobtl") {
							element = (GameObject)Instantiate(Resources.Load("deco/nitrobtladd"), this.transform.position, Quaternion.identity);
							element.transform.parent = terrainelement;
							element.transform.localPosition = Vector3.zero;
						}
						else if(terrainelement.name == "nitrobtl2") {
							element = (GameObject)Instantiate(Resources.Load("deco/nitrobtl2add"), this.transform.position, Quaternion.identity);
							element.transform.parent = terrainelement;
							element.transform.localPosition = Vector3.zero;
						}
						else if(terrainelement.name == "nitrobtl4") {
							element = (GameObject)Instantiate(Resources.Load("deco/nitrobtl4add"), this.transform.position, Quaternion.identity);
							element.transform.parent = terrainelement;
							element.transform.localPosition = Vector3.zero;
						}
						else if(terrainelement.name == "nitrobtl8") {
							element = (GameObject)Instantiate(Resources.Load("deco/nitrobtl8add"), this.transform.position, Quaternion.identity);
							element.transform.parent = terrainelement;
							element.transform.localPosition = Vector3.zero;
						}
						
					}
					
					
					// Levels below 10 get one extra space before the number, so one-digit and
					// two-digit level titles line up.
					string levelname = null;
					if (this.numlevel < 10)
						levelname = "Hill Racing World      Level  #" + this.numlevel + "      " + this.countrytab[0] + "";
					else
						levelname = "Hill Racing World      Level #" + this.numlevel + "      " + this.countrytab[0] + "";
					
					((TextMesh)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre1").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre1/titre").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre2").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre2/titre").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre3").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre3/titre").GetComponent(typeof(TextMesh))).text = "" + levelname;
					
					
					((TextMesh)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre1").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre1/titre").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre2").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre2/titre").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre3").GetComponent(typeof(TextMesh))).text = "" + levelname;
					((TextMesh)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre3/titre").GetComponent(typeof(TextMesh))).text = "" + levelname;
					
					
					((SpriteRenderer)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre1/flag1").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					((SpriteRenderer)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre1/flag2").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					
					((SpriteRenderer)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre2/flag1").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					((SpriteRenderer)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre2/flag2").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					
					((SpriteRenderer)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre3/flag1").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					((SpriteRenderer)GameObject.Find("/terrain/pitstop/ecurie(Clone)/titre3/flag2").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					
					((SpriteRenderer)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre1/flag1").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					((SpriteRenderer)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre1/flag2").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					
					((SpriteRenderer)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre2/flag1").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					((SpriteRenderer)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre2/flag2").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					
					((SpriteRenderer)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre3/flag1").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					((SpriteRenderer)GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/titre3/flag2").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					
					
					// Each garage shows the country's five car logos, on two logo rows.
					GameObject marque = null;
					
					// The country's cars sit at datacar indices 1 to 5 plus 5 per earlier country.
					// For example, country 3 uses indices 11 to 15.
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[1 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques1/m1").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[2 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques1/m2").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[3 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques1/m3").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[4 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques1/m4").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[5 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques1/m5").transform;
					marque.transform.localPosition = Vector3.zero;
					
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[1 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques2/m1").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[2 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques2/m2").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[3 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques2/m3").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[4 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques2/m4").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[5 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstop/ecurie(Clone)/marques2/m5").transform;
					marque.transform.localPosition = Vector3.zero;
					
					
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[1 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques1/m1").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[2 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques1/m2").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[3 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques1/m3").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[4 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques1/m4").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[5 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques1/m5").transform;
					marque.transform.localPosition = Vector3.zero;
					
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[1 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques2/m1").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[2 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques2/m2").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[3 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques2/m3").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[4 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques2/m4").transform;
					marque.transform.localPosition = Vector3.zero;
					marque = (GameObject)Instantiate(Resources.Load("marque/" + @global.datacar[5 + (this.countrymap - 1) * 5].marque), this.transform.position, Quaternion.identity);
					marque.transform.parent = GameObject.Find("/terrain/pitstopfin/ecurie(Clone)/marques2/m5").transform;
					marque.transform.localPosition = Vector3.zero;
					
					
					// Each digit of level field 3 opens one bonus. For example, "135" opens
					// bonuses 1, 3 and 5; other characters are ignored.
					for(int i = 0; i < ((string)this.leveltab[3]).Length; i++) {
						if (((string)this.leveltab[3]).Substring(i, 1) == "1")
							this.openbonus1 = true;
						else if (((string)this.leveltab[3]).Substring(i, 1) == "2")
							this.openbonus2 = true;
						else if (((string)this.leveltab[3]).Substring(i, 1) == "3")
							this.openbonus3 = true;
						else if (((string)this.leveltab[3]).Substring(i, 1) == "4")
							this.openbonus4 = true;
						else if (((string)this.leveltab[3]).Substring(i, 1) == "5")
							this.openbonus5 = true;
					}
					// When the level allows no bonus, the nobonus cover is moved over the bonus
					// buttons.
					if (((this.openbonus1 == false) && (this.openbonus2 == false)) && ((this.openbonus3 == false) && (this.openbonus4 == false) && (this.openbonus5 == false)))
						setlocalx(GameObject.Find("/guicamera/touch/tableaubord/nobonus"), -2.855f);
					
					

					this.pitstop = GameObject.Find("/terrain/pitstop");
					this.pitstopfin = GameObject.Find("/terrain/pitstopfin");
					
					// Distance of one lap along x. It turns a car's lap count into track distance
					// when ranking.
					this.lapsize = this.pitstopfin.transform.position.x - this.pitstop.transform.position.x;
					
					// The HUD shows lap 1 of maxlap before the player's car reports any lap.
					this.maxlap = UnityBuiltins.parseInt((string)this.leveltab[4]);
					this.affichelap.text = "1/" + this.maxlap;
					this.affichelapbis.text = "1/" + this.maxlap;


                    // The starting grid is placed 25 units left of and 1 unit above the pit stop;
                    // its children car1, car2 and so on are the slot positions used below.
                    this.departvoitures = (GameObject)Instantiate(Resources.Load("deco/departvoitures"), new Vector2(this.pitstop.transform.position.x - 25, this.pitstop.transform.position.y + 1), Quaternion.identity);
					this.departvoitures.transform.name = "departvoitures";
					
					
					// Bot counts per power come from level fields 6 to 10.
					this.nbrbotpower1 = UnityBuiltins.parseInt((string)this.leveltab[6]);
					this.nbrbotpower2 = UnityBuiltins.parseInt((string)this.leveltab[7]);
					this.nbrbotpower3 = UnityBuiltins.parseInt((string)this.leveltab[8]);
					this.nbrbotpower4 = UnityBuiltins.parseInt((string)this.leveltab[9]);
					this.nbrbotpower5 = UnityBuiltins.parseInt((string)this.leveltab[10]);
					
					// The player counts as one more car in its own power group, so the grid
					// builder reserves a slot for it there.
					if (this.playerpower == 1)
						this.nbrbotpower1++;
					else if (this.playerpower == 2)
						this.nbrbotpower2++;
					else if (this.playerpower == 3)
						this.nbrbotpower3++;
					else if (this.playerpower == 4)
						this.nbrbotpower4++;
					else if (this.playerpower == 5)
						this.nbrbotpower5++;
					
					// The leading 1 is slot 0, which is never filled. For example, 2 power-5 bots
					// plus 3 power-4 bots and a power-4 player give 1 + 2 + 4 = 7 slots, filled as
					// 1 to 6.
					this.nbrvoiture = 1 + this.nbrbotpower1 + this.nbrbotpower2 + this.nbrbotpower3 + this.nbrbotpower4 + this.nbrbotpower5;
					this.iracecar = this.nbrvoiture;
					this.voiture = new Concurrents[nbrvoiture];
					
					// For the country's car category (country field 4), the last matching car of
					// each power wins its racecar entry.
					for(int i = 0; i < @global.datacar.Length; i++) {
						if ((@global.datacar[i].categorie == this.countrytab[4]) && (@global.datacar[i].power == 5))
							this.racecar[0] = i;
						if ((@global.datacar[i].categorie == this.countrytab[4]) && (@global.datacar[i].power == 4))
							this.racecar[1] = i;
						if ((@global.datacar[i].categorie == this.countrytab[4]) && (@global.datacar[i].power == 3))
							this.racecar[2] = i;
						if ((@global.datacar[i].categorie == this.countrytab[4]) && (@global.datacar[i].power == 2))
							this.racecar[3] = i;
						if ((@global.datacar[i].categorie == this.countrytab[4]) && (@global.datacar[i].power == 1))
							this.racecar[4] = i;
					}
					
					// Slots are filled from the strongest power down. When a group's counter
					// reaches 0 and its power equals playerpower, that slot becomes the player's,
					// so the player starts at the back of its group. In the 7-slot example, slots
					// 1 and 2 are power 5, 3 to 6 are power 4, and the player gets slot 6.
					for(int j = 1; j < this.nbrvoiture; j++) {
						if (this.nbrbotpower5 > 0) {
							this.iracecar = this.racecar[0];
							this.nbrbotpower5--;
							if ((this.nbrbotpower5 == 0) && (this.startcarplace == 0) && (this.playerpower == @global.datacar[this.iracecar].power))
								this.startcarplace = j;
						}
						else if (this.nbrbotpower4 > 0) {
							this.iracecar = this.racecar[1];
							this.nbrbotpower4--;
							if ((this.nbrbotpower4 == 0) && (this.startcarplace == 0) && (this.playerpower == @global.datacar[this.iracecar].power))
								this.startcarplace = j;
						}
						else if (this.nbrbotpower3 > 0) {
							this.iracecar = this.racecar[2];
							this.nbrbotpower3--;
							if ((this.nbrbotpower3 == 0) && (this.startcarplace == 0) && (this.playerpower == @global.datacar[this.iracecar].power))
								this.startcarplace = j;
						}
						else if (this.nbrbotpower2 > 0) {
							this.iracecar = this.racecar[3];
							this.nbrbotpower2--;
							if ((this.nbrbotpower2 == 0) && (this.startcarplace == 0) && (this.playerpower == @global.datacar[this.iracecar].power))
								this.startcarplace = j;
						}
						else if (this.nbrbotpower1 > 0) {
							this.iracecar = this.racecar[4];
							this.nbrbotpower1--;
							if ((this.nbrbotpower1 == 0) && (this.startcarplace == 0) && (this.playerpower == @global.datacar[this.iracecar].power))
								this.startcarplace = j;
						}
						
						// Each car prefab is created at its grid marker and made its child, so its
						// path is "/departvoitures/carN/" followed by the prefab's resource name.
						this.voiture[j] = new Concurrents();
						this.voiture[j].numerodepart = j;
						this.voiture[j].carpower = @global.datacar[this.iracecar].power;
						this.voiture[j].positiondepart = GameObject.Find("/departvoitures/car" + j);
						this.voiture[j].objetvoiture = (GameObject)Instantiate(Resources.Load("voitures/" + @global.datacar[this.iracecar].ressource), this.voiture[j].positiondepart.transform.position, Quaternion.identity);
						this.voiture[j].objetvoiture.transform.parent = this.voiture[j].positiondepart.transform;
						this.voiture[j].objetvoiture.transform.name = @global.datacar[this.iracecar].ressource;
						
						// The player's car gets mode "player" on both its record and its moteur,
						// and its path becomes cameraonbody, which ends the setup pass.
						if (j == this.startcarplace) {
							this.voiture[j].mode = "player";
							((moteur)this.voiture[j].objetvoiture.GetComponent(typeof(moteur))).mode = "player";
							this.cameraonbody = "/departvoitures/car" + j + "/" + @global.datacar[this.iracecar].ressource;
							this.playernumdatacar = this.iracecar;
						}
						else {
							// Bots get a random flag 1 to 10, shown on their large and small flag
							// sprites.
							this.voiture[j].mode = "bot";
							((moteur)this.voiture[j].objetvoiture.GetComponent(typeof(moteur))).mode = "bot";
							this.voiture[j].flags = UnityEngine.Random.Range(1, 11);
							((SpriteRenderer)GameObject.Find("/departvoitures/car" + j + "/" + @global.datacar[this.iracecar].ressource + "/crbig").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.voiture[j].flags, typeof(Sprite)));
							((SpriteRenderer)GameObject.Find("/departvoitures/car" + j + "/" + @global.datacar[this.iracecar].ressource + "/crlittle").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.voiture[j].flags, typeof(Sprite)));
						}
						
						// With playerpower 0 the middle slot (nbrvoiture / 2, e.g. slot 3 of 7)
						// takes the camera.
						if ((this.playerpower == 0) && (j == Mathf.Floor(this.nbrvoiture / 2)) && (this.cameraonbody == string.Empty)) {
							this.startcarplace = j;
							this.cameraonbody = "/departvoitures/car" + j + "/" + @global.datacar[this.iracecar].ressource;
						}
					}
				}
			}
			else {
				
				// Advances 1/20 per second, so the panel backgrounds scroll one full texture width
				// every 20 s.
				this.tguifond = this.tguifond + Time.deltaTime / 20;
				if(this.tguifond > 1)
					this.tguifond = this.tguifond - 1;
				
				if(this.modemove == "pause") {
					this.guipausefond.renderer.material.SetTextureOffset("_MainTex", new Vector2(this.tguifond, 0));
					this.guibuybonusfond.renderer.material.SetTextureOffset("_MainTex", new Vector2(this.tguifond, 0));
				}
				
				// The pause button toggles pause. It pauses only a running race ("move"): not
				// before the start, nor under the no-life, continue, finish or game-over panel.
				if((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).pause) && (this.modemove == "move")) {
					this.modemove = "pause";
					setlocalx(this.guipause, 0);
				}
				else if((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).pause) && (this.modemove == "pause")) {
					this.modemove = "move";
					setlocalx(this.guipause, -20);
					setlocalx(this.guibuybonus, -80);
					UnityEngine.Object.Destroy(this.bonusimg);
					this.addmoneyitem = string.Empty;
				}
				
				// A buy press does nothing without an item, or while modemove is empty, which is
				// during the countdown.
				if((this.addmoneyitem != string.Empty) && (((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).buymoneyitem) && (this.modemove != string.Empty)) {
				    // Pre-race nitro costs 2 each and can't push the stock past 4; a press at 4
				    // nitros charges nothing.
				    if ((this.addmoneyitem == "startnitro") && (this.nbrmoney >= 2)) {
						if (this.nbrnitro < 4) {
							this.nbrmoney = this.nbrmoney - 2;
							this.nbrnitro = this.nbrnitro + 1;
						}
					}
					else if ((this.addmoneyitem == "continue") && (this.nbrmoney >= this.nbrcontinue * 5 + 5)) {
						this.nbrmoney = this.nbrmoney - (this.nbrcontinue * 5 + 5);
						((TextMesh)GameObject.Find("/guicamera/guicontinue/timecontinue").GetComponent(typeof(TextMesh))).text = "6";
						// The continue countdown text is reset to 6 and the panel slides out of
						// view.
						GameObject.Find("/guicamera/guicontinue/timecontinue").transform.localScale = new Vector3(1, 1, 1);
						((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).tcontinue = 0;
						setlocalx(GameObject.Find("/guicamera/guicontinue"), -60);
						
						this.addmoneyitem = string.Empty;
						this.nbrcontinue++;
						// One extra lap is granted to finish the race after continuing.
						this.maxlap++;
						
						// Every car currently in first place is dropped 2000 units and given lap
						// -10, which puts it out of the race. This is why the place display
						// subtracts nbrcontinue from the field.
						for(int k = 1; k < this.nbrvoiture; k++) {
							if (this.voiture[k].place == 1) {
								setpositiony(this.voiture[k].objetvoiture, this.voiture[k].objetvoiture.transform.position.y - 2000);
								((moteur)this.voiture[k].objetvoiture.GetComponent(typeof(moteur))).lap = -10;
								((moteur)this.voiture[k].objetvoiture.GetComponent(typeof(moteur))).nomovepause = false;
							}
						}
						// Clearing lap makes the lap check later in this frame see a change and
						// rewrite the lap display.
						this.lap = 0;
						this.modemove = "move";
					}
					else if ((this.addmoneyitem == "bonus1") && (this.nbrmoney >= 9)) {
						this.nbrmoney = this.nbrmoney - 9;
						this.nbrbonus1 = this.nbrbonus1 + 3;
						PlayerPrefs.SetInt("nbrbonus1", this.nbrbonus1);
						this.modemove = "move";
						setlocalx(this.guibuybonus, -80);
						UnityEngine.Object.Destroy(this.bonusimg);
						this.addmoneyitem = string.Empty;
					}
					else if ((this.addmoneyitem == "bonus2") && (this.nbrmoney >= 9)) {
						this.nbrmoney = this.nbrmoney - 9;
						this.nbrbonus2 = this.nbrbonus2 + 3;
						PlayerPrefs.SetInt("nbrbonus2", this.nbrbonus2);
						this.modemove = "move";
						setlocalx(this.guibuybonus, -80);
						UnityEngine.Object.Destroy(this.bonusimg);
						this.addmoneyitem = string.Empty;
					}
					else if ((this.addmoneyitem == "bonus3") && (this.nbrmoney >= 9)) {
						this.nbrmoney = this.nbrmoney - 9;
						this.nbrbonus3 = this.nbrbonus3 + 3;
						PlayerPrefs.SetInt("nbrbonus3", this.nbrbonus3);
						this.modemove = "move";
						setlocalx(this.guibuybonus, -80);
						UnityEngine.Object.Destroy(this.bonusimg);
						this.addmoneyitem = string.Empty;
					}
					else if ((this.addmoneyitem == "bonus4") && (this.nbrmoney >= 9)) {
						this.nbrmoney = this.nbrmoney - 9;
						this.nbrbonus4 = this.nbrbonus4 + 3;
						PlayerPrefs.SetInt("nbrbonus4", this.nbrbonus4);
						this.modemove = "move";
						setlocalx(this.guibuybonus, -80);
						UnityEngine.Object.Destroy(this.bonusimg);
						this.addmoneyitem = string.Empty;
					}
					else if ((this.addmoneyitem == "bonus5") && (this.nbrmoney >= 9)) {
						this.nbrmoney = this.nbrmoney - 9;
						this.nbrbonus5 = this.nbrbonus5 + 3;
						PlayerPrefs.SetInt("nbrbonus5", this.nbrbonus5);
						this.modemove = "move";
						setlocalx(this.guibuybonus, -80);
						UnityEngine.Object.Destroy(this.bonusimg);
						this.addmoneyitem = string.Empty;
					}
					else if ((this.addmoneyitem == "buylife") && (this.nbrmoney >= 18)) {
						this.nbrmoney = this.nbrmoney - 18;
						this.nbrlife = 5;
						PlayerPrefs.SetInt("nbrlife", 4);
						PlayerPrefs.SetFloat("startaddlife", 0);
						this.modemove = "startaff";
						setlocalx(this.guinolife, -100);
						setlocalx(this.guistart, 0);
						this.addmoneyitem = "startnitro";
					}
					else {
						if (this.addmoneyitem == "startnitro")
							this.neededmoney = 2 - this.nbrmoney;
						else if (this.addmoneyitem == "continue")
							this.neededmoney = (this.nbrcontinue * 5 + 5) - this.nbrmoney;
						else if (this.addmoneyitem == "bonus1")
							this.neededmoney = 9 - this.nbrmoney;
						else if (this.addmoneyitem == "bonus2")
							this.neededmoney = 9 - this.nbrmoney;
						else if (this.addmoneyitem == "bonus3")
							this.neededmoney = 9 - this.nbrmoney;
						else if (this.addmoneyitem == "bonus4")
							this.neededmoney = 9 - this.nbrmoney;
						else if (this.addmoneyitem == "bonus5")
							this.neededmoney = 9 - this.nbrmoney;
						else if (this.addmoneyitem == "buylife")
							this.neededmoney = 18 - this.nbrmoney;
						this.moneycameraover = true;
					}
					// Money is saved on every buy press, whether the purchase succeeded or not.
					PlayerPrefs.SetInt("nbrmoney", this.nbrmoney);
				}
				
					// The countdown runs when modemove is empty, and keeps running while the light
					// board is below y 6 and the game is not paused, so it can finish its exit
					// after the race starts.
					if ((this.modemove == string.Empty) || ((this.guitableaulight.transform.position.y < 6) && (this.modemove != "pause"))) {
						// Phase 1: the board slides down at 10 units per second until it reaches y
						// 2.5.
						if ((this.guitableaulight.transform.position.y > 2.5f) && (this.guinbrlight < 6)) {
							this.guitableaulight.transform.Translate(Vector3.down * Time.deltaTime * 10);
						}
						else if (this.guinbrlight < 5) {
							if (this.guitlight == 0) {
								// Lighting the first light spends a life. The life-timer stamp is
								// written only if none is stored, and a notification is requested
								// for (5 - lives) wait periods.
								if (this.guinbrlight == 0) {
									this.nbrlife--;
									PlayerPrefs.SetInt("nbrlife", this.nbrlife);
									if (PlayerPrefs.GetFloat("startaddlife") == 0)
										PlayerPrefs.SetFloat("startaddlife", Mathf.Floor((float)(System.DateTime.Now - new System.DateTime(2015, 1, 1, 0, 0, 0)).TotalSeconds));
									GameObject.Find("/global(Clone)").SendMessage("sendnotif", (5 - this.nbrlife) * @global.tempsattentelife);
								}
								this.startlight1.Play();
							}
							((SpriteRenderer)GameObject.Find("/guicamera/tableaulight/light" + this.guinbrlight).GetComponent(typeof(SpriteRenderer))).color = Color.Lerp(Color.white, Color.red, this.guitlight);
							((SpriteRenderer)this.guigas.GetComponent(typeof(SpriteRenderer))).color = Color.Lerp(Color.white, new Color(1, 0.5f, 0.5f), this.guitlight);
							// Fade speed of 2 per second; when the fade passes 1 the next light
							// starts at 0, so at most one light fades at a time.
							this.guitlight = this.guitlight + Time.deltaTime * 2;
							if (this.guitlight > 1) {
								this.guinbrlight++;
								this.guitlight = 0;
							}
						}
						else if (this.guinbrlight < 6) {
							this.startlight2.Play();
							((SpriteRenderer)GameObject.Find("/guicamera/tableaulight/light0").GetComponent(typeof(SpriteRenderer))).color = Color.green;
							((SpriteRenderer)GameObject.Find("/guicamera/tableaulight/light1").GetComponent(typeof(SpriteRenderer))).color = Color.green;
							((SpriteRenderer)GameObject.Find("/guicamera/tableaulight/light2").GetComponent(typeof(SpriteRenderer))).color = Color.green;
							((SpriteRenderer)GameObject.Find("/guicamera/tableaulight/light3").GetComponent(typeof(SpriteRenderer))).color = Color.green;
							((SpriteRenderer)GameObject.Find("/guicamera/tableaulight/light4").GetComponent(typeof(SpriteRenderer))).color = Color.green;
							this.guinbrlight++;
							this.modemove = "move";
						}
						else if (!(this.guitableaulight.transform.position.y >= 3))
							this.guitableaulight.transform.Translate(Vector3.up * Time.deltaTime);
						else {
							this.guitableaulight.transform.Translate(Vector3.up * Time.deltaTime * 10);
							// The gas button's colour follows its scale: white above 1.14, grey
							// below 1.06, unchanged in between.
							if (!(this.guigas.transform.localScale.y <= 1.14f))
								((SpriteRenderer)this.guigas.GetComponent(typeof(SpriteRenderer))).color = new Color(1, 1, 1);
							else if (!(this.guigas.transform.localScale.y >= 1.06f))
								((SpriteRenderer)this.guigas.GetComponent(typeof(SpriteRenderer))).color = new Color(0.8f, 0.8f, 0.8f);
						}
					}
					
					// Tutorials and input are handled while racing, and also during the countdown
					// (empty modemove).
					if((this.modemove == "move") || (this.modemove == string.Empty)) {
						
						// Country 1 tutorials pause the race and create the tutorial prefab at x
						// -1000; tutoenplace tells other code that one is open.
						if (this.countrymap == 1) {
							if (this.numlevel == 1 && this.dotutorespawn) {
								this.dotutorespawn = false;
								this.modemove = "pause";
								UnityEngine.Object.Instantiate(Resources.Load("deco/tutorespawn"), new Vector3(-1000, 0, -10), Quaternion.identity);
								this.tutoenplace = true;
							}
							else if ((this.numlevel == 2) && (this.notusednitro >= 6)) {
								this.notusednitro = 0;
								this.modemove = "pause";
								UnityEngine.Object.Instantiate(Resources.Load("deco/tutonitro"), new Vector3(-1000, 0, -10), Quaternion.identity);
								this.tutoenplace = true;
							}
							else if ((this.miseenplacetuto) && ((this.modemove == "move") && (this.racetime >= 6))) {
								this.modemove = "pause";
								UnityEngine.Object.Instantiate(Resources.Load("deco/tuto" + this.numlevel), new Vector3(-1000, 0, -10), Quaternion.identity);
								this.tutoenplace = true;
								this.miseenplacetuto = false;
							}
						}
						
						
						// Pedal states are copied every frame, and the purchase item is cleared,
						// ending any pre-race offer.
						this.gas = ((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).gasicone;
						this.brake = ((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).brakeicone;
						this.addmoneyitem = string.Empty;
						// Nitro needs a full charge and a running race; it clears the unused-nitro
						// count and flags the player's car record.
						if ((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).nitroicone) && (this.nbrnitro >= 1) && (this.modemove == "move")) {
							this.nbrnitro = this.nbrnitro - 1;
							this.notusednitro = 0;
							this.eventdata = "nitro";
							this.voiture[this.startcarplace].donitro = true;
						}
						
						// A bonus fires only if the level allows it, the race has run at least 5
						// s, the game is not paused and the car's cooldown time has passed.
						// Outside country 1 it also needs stock and uses one, which is saved; in
						// country 1 it is free.
						if ((this.openbonus1) && (((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus1)
							&& ((this.nbrbonus1 >= 1) || (this.countrymap == 1))
							&& (!(this.voiture[this.startcarplace].timebonus1 >= Time.time))
							&& (this.modemove == "move") && (this.letsrock)) {
							if (this.countrymap != 1) {
								this.nbrbonus1 = this.nbrbonus1 - 1;
								PlayerPrefs.SetInt("nbrbonus1", this.nbrbonus1);
							}
							this.eventdata = "bonus1";
							this.voiture[this.startcarplace].dobonus1 = true;
						}
						else if ((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus1) && (this.nbrbonus1 == 0) && (!(this.voiture[this.startcarplace].timebonus1 >= Time.time)) && (this.letsrock)) {
							// Pressing a bonus with zero stock opens the buy panel for it and
							// pauses the race, once letsrock is true and the cooldown has passed.
							this.addmoneyitem = "bonus1";
							setlocalx(this.guibuybonus, 0);
							this.modemove = "pause";
							((TextMesh)GameObject.Find("/guicamera/guibuybonus/titre").GetComponent(typeof(TextMesh))).text = "Add BigFoot";
							// The preview is the bonus prefab at 1.7 times scale and 0.3 alpha,
							// with its title drawn one sorting step above.
							this.bonusimg = (GameObject)Instantiate(Resources.Load("deco/bonus1"), GameObject.Find("/guicamera/guibuybonus/bonusimg").transform.position, Quaternion.identity);
							this.bonusimg.transform.localScale = new Vector2(1.7f, 1.7f);
							((MeshRenderer)GameObject.Find("/bonus1(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder = (((MeshRenderer)GameObject.Find("/bonus1(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder + 1);
							setalpha(this.bonusimg, 0.3f);
						}
						
						// Same rules as bonus 1, for bonus 2.
						if ((this.openbonus2) && (((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus2)
							&& ((this.nbrbonus2 >= 1) || (this.countrymap == 1))
							&& (!(this.voiture[this.startcarplace].timebonus2 >= Time.time))
							&& (this.modemove == "move") && (this.letsrock)) {
							if (this.countrymap != 1) {
								this.nbrbonus2 = this.nbrbonus2 - 1;
								PlayerPrefs.SetInt("nbrbonus2", this.nbrbonus2);
							}
							this.eventdata = "bonus2";
							this.voiture[this.startcarplace].dobonus2 = true;
						}
						else if ((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus2) && (this.nbrbonus2 == 0) && (!(this.voiture[this.startcarplace].timebonus2 >= Time.time)) && (this.letsrock)) {
							// Same buy prompt as bonus 1, for bonus 2.
							this.addmoneyitem = "bonus2";
							setlocalx(this.guibuybonus, 0);
							this.modemove = "pause";
							((TextMesh)GameObject.Find("/guicamera/guibuybonus/titre").GetComponent(typeof(TextMesh))).text = "Add S. Missile";
							this.bonusimg = (GameObject)Instantiate(Resources.Load("deco/bonus2"), GameObject.Find("/guicamera/guibuybonus/bonusimg").transform.position, Quaternion.identity);
							this.bonusimg.transform.localScale = new Vector2(1.7f, 1.7f);
							((MeshRenderer)GameObject.Find("/bonus2(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder = (((MeshRenderer)GameObject.Find("/bonus2(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder + 1);
							setalpha(this.bonusimg, 0.3f);
						}
						
						// Same rules as bonus 1, for bonus 3.
						if ((this.openbonus3) && (((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus3)
							&& ((this.nbrbonus3 >= 1) || (this.countrymap == 1))
							&& (!(this.voiture[this.startcarplace].timebonus3 >= Time.time))
							&& (this.modemove == "move") && (this.letsrock)) {
							if (this.countrymap != 1) {
								this.nbrbonus3 = this.nbrbonus3 - 1;
								PlayerPrefs.SetInt("nbrbonus3", this.nbrbonus3);
							}
							this.eventdata = "bonus3";
							this.voiture[this.startcarplace].dobonus3 = true;
						}
						else if ((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus3) && (this.nbrbonus3 == 0) && (!(this.voiture[this.startcarplace].timebonus3 >= Time.time)) && (this.letsrock)) {
							// Same buy prompt as bonus 1, for bonus 3.
							this.addmoneyitem = "bonus3";
							setlocalx(this.guibuybonus, 0);
							this.modemove = "pause";
							((TextMesh)GameObject.Find("/guicamera/guibuybonus/titre").GetComponent(typeof(TextMesh))).text = "Add Wood Box";
							this.bonusimg = (GameObject)Instantiate(Resources.Load("deco/bonus3"), GameObject.Find("/guicamera/guibuybonus/bonusimg").transform.position, Quaternion.identity);
							this.bonusimg.transform.localScale = new Vector2(1.7f, 1.7f);
							((MeshRenderer)GameObject.Find("/bonus3(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder = (((MeshRenderer)GameObject.Find("/bonus3(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder + 1);
							setalpha(this.bonusimg, 0.3f);
						}
						
						// Same rules as bonus 1, for bonus 4.
						if ((this.openbonus4) && (((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus4)
							&& ((this.nbrbonus4 >= 1) || (this.countrymap == 1))
							&& (!(this.voiture[this.startcarplace].timebonus4 >= Time.time))
							&& (this.modemove == "move") && (this.letsrock)) {
							if (this.countrymap != 1) {
								this.nbrbonus4 = this.nbrbonus4 - 1;
								PlayerPrefs.SetInt("nbrbonus4", this.nbrbonus4);
							}
							this.eventdata = "bonus4";
							this.voiture[this.startcarplace].dobonus4 = true;
						}
						else if ((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus4) && (this.nbrbonus4 == 0) && (!(this.voiture[this.startcarplace].timebonus4 >= Time.time)) && (this.letsrock)) {
							// Same buy prompt as bonus 1, for bonus 4.
							this.addmoneyitem = "bonus4";
							setlocalx(this.guibuybonus, 0);
							this.modemove = "pause";
							((TextMesh)GameObject.Find("/guicamera/guibuybonus/titre").GetComponent(typeof(TextMesh))).text = "Add Zero G";
							this.bonusimg = (GameObject)Instantiate(Resources.Load("deco/bonus4"), GameObject.Find("/guicamera/guibuybonus/bonusimg").transform.position, Quaternion.identity);
							this.bonusimg.transform.localScale = new Vector2(1.7f, 1.7f);
							((MeshRenderer)GameObject.Find("/bonus4(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder = (((MeshRenderer)GameObject.Find("/bonus4(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder + 1);
							setalpha(this.bonusimg, 0.3f);
						}
						
						// Same rules as bonus 1, for bonus 5.
						if ((this.openbonus5) && (((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus5)
							&& ((this.nbrbonus5 >= 1) || (this.countrymap == 1))
							&& (!(this.voiture[this.startcarplace].timebonus5 >= Time.time))
							&& (this.modemove == "move") && (this.letsrock)) {
							if (this.countrymap != 1) {
								this.nbrbonus5 = this.nbrbonus5 - 1;
								PlayerPrefs.SetInt("nbrbonus5", this.nbrbonus5);
							}
							this.eventdata = "bonus5";
							this.voiture[this.startcarplace].dobonus5 = true;
						}
						else if ((((touchcontrol)this.guicamera.GetComponent(typeof(touchcontrol))).bonus5) && (this.nbrbonus5 == 0) && (!(this.voiture[this.startcarplace].timebonus5 >= Time.time)) && (this.letsrock)) {
							// Same buy prompt as bonus 1, for bonus 5.
							this.addmoneyitem = "bonus5";
							setlocalx(this.guibuybonus, 0);
							this.modemove = "pause";
							((TextMesh)GameObject.Find("/guicamera/guibuybonus/titre").GetComponent(typeof(TextMesh))).text = "Add Ghost";
							this.bonusimg = (GameObject)Instantiate(Resources.Load("deco/bonus5"), GameObject.Find("/guicamera/guibuybonus/bonusimg").transform.position, Quaternion.identity);
							this.bonusimg.transform.localScale = new Vector2(1.7f, 1.7f);
							((MeshRenderer)GameObject.Find("/bonus5(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder = (((MeshRenderer)GameObject.Find("/bonus5(Clone)/titre").GetComponent(typeof(MeshRenderer))).sortingOrder + 1);
							setalpha(this.bonusimg, 0.3f);
						}
					}
					
					// The nitro and bonus timers are compared with Time.time. Pushing them forward
					// by each stopped frame keeps the time left on a cooldown the same across
					// pauses and panels.
					if (this.modemove != "move") {
						for(int l = 1; l < this.nbrvoiture; l++) {
							this.voiture[l].timenitro = this.voiture[l].timenitro + Time.deltaTime;
							this.voiture[l].timebonus1 = this.voiture[l].timebonus1 + Time.deltaTime;
							this.voiture[l].timebonus2 = this.voiture[l].timebonus2 + Time.deltaTime;
							this.voiture[l].timebonus3 = this.voiture[l].timebonus3 + Time.deltaTime;
							this.voiture[l].timebonus4 = this.voiture[l].timebonus4 + Time.deltaTime;
							this.voiture[l].timebonus5 = this.voiture[l].timebonus5 + Time.deltaTime;
						}
					}
					
					// On the first finish frame, the grabbed pixels are uploaded with Apply and
					// shown on the finish panel with the country flag; once the texture is set
					// this block is skipped.
					if((this.modemove == "finish") && (this.screenshotrend.material.mainTexture == null)) {
						this.texstart.Apply();
						this.screenshotrend.material.mainTexture = this.texstart;
						((SpriteRenderer)GameObject.Find("/guicamera/guifinish/shareonfacebook/flag").GetComponent(typeof(SpriteRenderer))).sprite = ((Sprite)Resources.Load("flags/" + this.countrymap, typeof(Sprite)));
					}
					
					// End-of-race bookkeeping runs once, on finish or game over.
					if((this.modemove == "finish") || (this.modemove == "gameover"))
						if(!(this.givedlotwinner)) {
							// A level reward is paid only for a first place on a level not already
							// won ("o"); the reward kind is level field 11 and the amount field
							// 12.
							if ((this.placeplayer == 1) && ((string)this.leveltab[2] != "o")) {
								PlayerPrefs.SetString("winalot", this.countrymap + "i" + this.numlevel);
								if ((string)this.leveltab[11] == "money") {
									this.nbrmoney = this.nbrmoney + UnityBuiltins.parseInt((string)this.leveltab[12]);
									PlayerPrefs.SetInt("nbrmoney", this.nbrmoney);
								}
								else if ((string)this.leveltab[11] == "bonus1") {
									this.nbrbonus1 = this.nbrbonus1 + UnityBuiltins.parseInt((string)this.leveltab[12]);
									PlayerPrefs.SetInt("nbrbonus1", this.nbrbonus1);
								}
								else if ((string)this.leveltab[11] == "bonus2") {
									this.nbrbonus2 = this.nbrbonus2 + UnityBuiltins.parseInt((string)this.leveltab[12]);
									PlayerPrefs.SetInt("nbrbonus2", this.nbrbonus2);
								}
								else if ((string)this.leveltab[11] == "bonus3") {
									this.nbrbonus3 = this.nbrbonus3 + UnityBuiltins.parseInt((string)this.leveltab[12]);
									PlayerPrefs.SetInt("nbrbonus3", this.nbrbonus3);
								}
								else if ((string)this.leveltab[11] == "bonus4") {
									this.nbrbonus4 = this.nbrbonus4 + UnityBuiltins.parseInt((string)this.leveltab[12]);
									PlayerPrefs.SetInt("nbrbonus4", this.nbrbonus4);
								}
								else if ((string)this.leveltab[11] == "bonus5") {
									this.nbrbonus5 = this.nbrbonus5 + UnityBuiltins.parseInt((string)this.leveltab[12]);
									PlayerPrefs.SetInt("nbrbonus5", this.nbrbonus5);
								}
								else if ((string)this.leveltab[11] == "newcar") {
									
									// Winning a new car compares field 12 with the ids of the
									// country's power 2 to 4 cars. For example, in country 2, "7"
									// unlocks power 2, "8" power 3 and "9" power 4; the matching
									// country field 6 to 8 becomes "oui" and the player power is
									// saved.
									if ((string)this.leveltab[12] == ("" + (2 + (this.countrymap * 5) - 5))) {
										this.countrytab[6] = "oui";
										PlayerPrefs.SetInt("playerpower", 2);
									}
									else if ((string)this.leveltab[12] == ("" + (3 + (this.countrymap * 5) - 5))) {
										this.countrytab[7] = "oui";
										PlayerPrefs.SetInt("playerpower", 3);
									}
									else if ((string)this.leveltab[12] == ("" + (4 + (this.countrymap * 5) - 5))) {
										this.countrytab[8] = "oui";
										PlayerPrefs.SetInt("playerpower", 4);
									}
									
									
									// Entry 0 of the record is rebuilt by joining the country
									// fields with commas, so the unlock is saved with the record
									// below.
									this.countryleveltab[0] = string.Empty;
									for(int m = 0; m < this.countrytab.Length; m++) {
										if (m > 0)
											this.countryleveltab[0] = this.countryleveltab[0] + ",";
										this.countryleveltab[0] = this.countryleveltab[0] + this.countrytab[m];
									}
								}
							}
							
							
							// A top-three finish returns a life up to 5; when lives are full, the
							// life-timer stamp and the pending notification are cleared.
							if (this.placeplayer < 4) {
								if (this.nbrlife < 5)
									this.nbrlife++;
								PlayerPrefs.SetInt("nbrlife", this.nbrlife);
								if (this.nbrlife == 5) {
									PlayerPrefs.SetFloat("startaddlife", 0);
									GameObject.Find("/global(Clone)").SendMessage("deletenotif");
								}
								
								// Level field 2 still holds the result stored before this race
								// here. Finishing level 11 in the top three when it held "n"
								// resets the saved player power and country to 0.
								if ((string)this.leveltab[2] == "n") {
									if(this.numlevel == 11)
									{
										PlayerPrefs.SetInt("playerpower", 0);
										PlayerPrefs.SetInt("countrymap", 0);
									}
								}
							}
							
							// The record is rebuilt by joining entries with ';', with entry
							// numlevel replaced by the updated level fields.
							this.infocountrylevel = string.Empty;
							
							for(int n = 0; n < this.countryleveltab.Length; n++) {
								if (n > 0) {
									this.infocountrylevel = this.infocountrylevel + ";";
								}
								// The time is kept if none is stored or if it is lower. The colons
								// are removed before comparing, so "01:15:43" becomes 11543.
								if (n == this.numlevel) {
									if ((string)this.leveltab[1] == string.Empty || ((string)this.leveltab[1] != string.Empty
										&& (UnityBuiltins.parseInt((string)this.affichetime.text.Remove(5, 1).Remove(2, 1)) < UnityBuiltins.parseInt((string)this.leveltab[1].Remove(5, 1).Remove(2, 1)))))
										this.leveltab[1] = this.affichetime.text;
									
									// The result letter only moves up, in the order n, b, a, o for
									// 4th or worse, 3rd, 2nd and 1st; for example, a stored "a"
									// survives a later 3rd place.
									if (this.placeplayer == 1)
										this.leveltab[2] = "o";
									else if ((this.placeplayer == 2) && ((string)this.leveltab[2] != "o"))
										this.leveltab[2] = "a";
									else if ((this.placeplayer == 3) && (((string)this.leveltab[2] != "o")
										&& ((string)this.leveltab[2] != "a")))
										this.leveltab[2] = "b";
									else if ((this.placeplayer >= 4) && (((string)this.leveltab[2] != "o")
										&& ((string)this.leveltab[2] != "a") && ((string)this.leveltab[2] != "b")))
										this.leveltab[2] = "n";
									
									for(int o = 0; o < this.leveltab.Length; o++) {
										if (o != 0)
											this.infocountrylevel = this.infocountrylevel + ",";
										this.infocountrylevel = this.infocountrylevel + this.leveltab[o];
									}
								}
								else
									this.infocountrylevel = this.infocountrylevel + this.countryleveltab[n];
							}
							
							// The whole updated country record is saved under "country" plus the
							// country number.
							PlayerPrefs.SetString("country" + this.countrymap, this.infocountrylevel);
							
							// Asks the object at "/Intertitial ad" to show an ad, passing country
							// and level joined, e.g. "25" for country 2 level 5.
							GameObject.Find("/Intertitial ad").SendMessage("showad", this.countrymap + string.Empty + this.numlevel);
							
							this.givedlotwinner = true;
						}
					
					// The clock runs only while racing, so pauses and panels don't add time.
					if(this.modemove == "move") {
						this.racetime = this.racetime + Time.deltaTime;
						// Minutes, seconds and hundredths. For example, 75.43 s gives 1, 15 and
						// 7543 - 6000 - 1500 = 43, shown as "01:15:43".
						this.affichetime.text = String.Format("{0:00}:{1:00}:{2:00}", Mathf.Floor(this.racetime / 60), Mathf.Floor(this.racetime % 60),
							(Mathf.Floor(this.racetime * 100) - Mathf.Floor(this.racetime / 60) * 6000 - Mathf.Floor(this.racetime % 60) * 100));
						this.affichetimebis.text = this.affichetime.text;
						// After 5 s of racing, bonuses unlock and a letsrock event is sent once.
						if ((!(this.letsrock)) && (!(this.racetime < 5))) {
							this.letsrock = true;
							this.eventdata = "letsrock";
						}
					}
					
					// Reacts only when the player car's moteur lap count changes: reaching maxlap
					// sends finallap, and laps 2 up to maxlap - 1 send nextlap.
					if (this.lap != ((moteur)this.voiture[this.startcarplace].objetvoiture.GetComponent(typeof(moteur))).lap) {
						this.lap = ((moteur)this.voiture[this.startcarplace].objetvoiture.GetComponent(typeof(moteur))).lap;
						
						if (this.lap == this.maxlap)
							this.eventdata = "finallap";
						else if ((this.lap >= 2) && (this.lap < this.maxlap)) {
							this.eventdata = "nextlap";
						}
							
						// The lap display is updated only for laps from 1 to maxlap, so a count
						// past the last lap is not shown.
						if ((this.lap >= 1) && (((moteur)this.voiture[this.startcarplace].objetvoiture.GetComponent(typeof(moteur))).lap <= this.maxlap)) {
							this.affichelap.text = "" + this.lap + "/" + this.maxlap;
							this.affichelapbis.text = "" + this.lap + "/" + this.maxlap;

						}
					}
					
					// The player car's speed and position are copied from its moteur for other
					// components.
					this.vitesseplayer = ((moteur)this.voiture[this.startcarplace].objetvoiture.GetComponent(typeof(moteur))).vitessevoiture;
					this.positionxplayer = ((moteur)this.voiture[this.startcarplace].objetvoiture.GetComponent(typeof(moteur))).positionvoiturex;
					this.positionyplayer = ((moteur)this.voiture[this.startcarplace].objetvoiture.GetComponent(typeof(moteur))).positionvoiturey;
					
					// Race distance = laps × lap length + x. For example, with lapsize 100, a car
					// on lap 2 at x 30 scores 230.
					for(int p = 1; p < this.nbrvoiture; p++)
						this.voiture[p].positionxlap = ((moteur)this.voiture[p].objetvoiture.GetComponent(typeof(moteur))).lap * this.lapsize + this.voiture[p].objetvoiture.transform.position.x;
					// Each car's place is 1 plus the number of other cars with a strictly greater
					// distance. Ties share a place, so two cars level in front both rank 1.
					for(int q = 1; q < this.nbrvoiture; q++) {
						this.voiture[q].place = 1;
						for(int r = 1; r < this.nbrvoiture; r++)
							if ((this.voiture[q].numerodepart != this.voiture[r].numerodepart) && !(this.voiture[q].positionxlap >= this.voiture[r].positionxlap))
								this.voiture[q].place = this.voiture[q].place + 1;
					}
					
					
					// The HUD is refreshed only when the place changed between the last two
					// frames. Because placeplayer is updated after this check, the display trails
					// the ranking by one frame.
					if (this.oldplaceplayer != this.placeplayer) {
						this.afficheposition.text = "" + this.placeplayer + "/" + (this.nbrvoiture - 1 - this.nbrcontinue);
						this.affichepositionbis.text = "" + this.placeplayer + "/" + (this.nbrvoiture - 1 - this.nbrcontinue);
						if (this.placeplayer > 3) {
							setlocaly(this.affichepositioncoupen, -2.23f);
							setlocaly(this.affichepositioncoupeo, 20);
							setlocaly(this.affichepositioncoupea, 20);
							setlocaly(this.affichepositioncoupeb, 20);
							
						}
						else if (this.placeplayer == 3) {
							setlocaly(this.affichepositioncoupeb, -2.23f);
							setlocaly(this.affichepositioncoupeo, 20);
							setlocaly(this.affichepositioncoupea, 20);
							setlocaly(this.affichepositioncoupen, 20);
						}
						else if (this.placeplayer == 2) {
							setlocaly(this.affichepositioncoupea, -2.23f);
							setlocaly(this.affichepositioncoupeo, 20);
							setlocaly(this.affichepositioncoupeb, 20);
							setlocaly(this.affichepositioncoupen, 20);
						}
						else if (this.placeplayer == 1) {
							setlocaly(this.affichepositioncoupeo, -2.23f);
							setlocaly(this.affichepositioncoupea, 20);
							setlocaly(this.affichepositioncoupeb, 20);
							setlocaly(this.affichepositioncoupen, 20);
						}
					}
					
					// The player's place is taken from its slot's ranking after the HUD step.
					this.oldplaceplayer = this.placeplayer;
					this.placeplayer = this.voiture[this.startcarplace].place;
					
					// Streak detection is paused for 9 s after a streak message. Each place change
					// extends a 2 s window and moves the net count by one, stopping at ±3.
					if (!(this.tnextplaceplayer >= Time.time)) {
						if ((this.placeplayer != this.oldplaceplayer) && ((this.typeplaceplayer > -3) &&
							(this.typeplaceplayer < 3))) {
							this.tplaceplayer = Time.time + 2;
							if (this.placeplayer < this.oldplaceplayer)
								this.typeplaceplayer = this.typeplaceplayer + 1;
							else if (this.placeplayer > this.oldplaceplayer)
								this.typeplaceplayer = this.typeplaceplayer - 1;
						}
						// When the window closes, or the count reaches ±3, a net of +2 or more
						// sends good2/good3 and -2 or less sends bad2/bad3, followed by the 9 s
						// pause. The count then goes back to 0; for example, two overtakes 1 s
						// apart send good2 two seconds after the second one.
						if ((this.tplaceplayer < Time.time) || ((this.typeplaceplayer >= 3) || (this.typeplaceplayer <= -3))) {
							if (this.typeplaceplayer == 2) {
								this.eventdata = "good2";
								this.tnextplaceplayer = Time.time + 9;
							}
							else if (this.typeplaceplayer >= 3) {
								this.eventdata = "good3";
								this.tnextplaceplayer = Time.time + 9;
							}
							else if (this.typeplaceplayer == -2) {
								this.eventdata = "bad2";
								this.tnextplaceplayer = Time.time + 9;
							}
							else if (this.typeplaceplayer <= -3) {
								this.eventdata = "bad3";
								this.tnextplaceplayer = Time.time + 9;
							}
							this.typeplaceplayer = 0;
						}
					}
			}
		}
	
	/// <summary>
	/// Copies the screen band only on the frame grab is set, then clears it; Unity calls
	/// OnPostRender only on a component attached to a camera.
	/// </summary>
	public virtual void OnPostRender(){
		if(grab) {
			// Reads a rectangle Screen.height wide and 0.75 × Screen.height tall, starting 0.125 ×
			// Screen.height from the bottom, matching texstart's size. For a 1080-pixel-high
			// screen that is 1080 by 810 pixels from y 135.
			this.texstart.ReadPixels(new Rect(0, Screen.height * 0.125f, Screen.height, Screen.height * 0.75f), 0, 0);
			grab = false;
		}
	}

	/// <summary>
	/// Looks up every HUD and panel object by absolute path and allocates the working arrays. Start
	/// and Update read these fields, so this has to run before them, and each path must exist or a
	/// later call fails.
	/// </summary>
	public virtual void Main(){
		this.fondcamera = GameObject.Find("/fondcamera");
		
		this.affichelap = (TextMesh)GameObject.Find("/guicamera/touch/afflap").GetComponent(typeof(TextMesh));
		this.affichelapbis = (TextMesh)GameObject.Find("/guicamera/touch/afflap/afflapbis").GetComponent(typeof(TextMesh));
		this.afficheposition = (TextMesh)GameObject.Find("/guicamera/touch/affplace").GetComponent(typeof(TextMesh));
		this.affichepositionbis = (TextMesh)GameObject.Find("/guicamera/touch/affplace/affplacebis").GetComponent(typeof(TextMesh));
		this.affichepositioncoupeo = GameObject.Find("/guicamera/touch/affplace/minicoupeo");
		this.affichepositioncoupea = GameObject.Find("/guicamera/touch/affplace/minicoupea");
		this.affichepositioncoupeb = GameObject.Find("/guicamera/touch/affplace/minicoupeb");
		this.affichepositioncoupen = GameObject.Find("/guicamera/touch/affplace/minicoupen");
		this.affichetime = (TextMesh)GameObject.Find("/guicamera/touch/afftime").GetComponent(typeof(TextMesh));
		this.affichetimebis = (TextMesh)GameObject.Find("/guicamera/touch/afftime/afftimebis").GetComponent(typeof(TextMesh));
		
		this.guicamera = GameObject.Find("/guicamera");
		this.guigas = GameObject.Find("/guicamera/touch/tableaubord/gas");
		this.guipause = GameObject.Find("/guicamera/guipause");
		this.guipausefond = GameObject.Find("/guicamera/guipause/guifond");
		this.guibuybonus = GameObject.Find("/guicamera/guibuybonus");
		this.guibuybonusfond = GameObject.Find("/guicamera/guibuybonus/guifond");
		this.guistart = GameObject.Find("/guicamera/guistart");
		this.guinolife = GameObject.Find("/guicamera/guinolife");
		this.guitableaulight = GameObject.Find("/guicamera/tableaulight");
		
		this.screenshotrend = (MeshRenderer)GameObject.Find("guicamera/guifinish/shareonfacebook/screenshot").GetComponent(typeof(MeshRenderer));

		// Placeholders until setup replaces the three string arrays with the split record; racecar
		// keeps its five slots, one per car power.
		this.countryleveltab = new string[20];
		this.countrytab = new string[20];
		this.leveltab = new string[20];
		
		this.racecar = new int[5];
		
	}

	/// <summary>
	/// Transform.localPosition returns a copy of the vector, so it is changed and then assigned
	/// back whole; setting .x on the property directly would not compile.
	/// </summary>
	private static void setlocalx(GameObject obj, float x){
		Vector3 pos = obj.transform.localPosition;
		pos.x = x;
		obj.transform.localPosition = pos;
	}

	/// <summary>
	/// Same copy-and-assign pattern, for the local y coordinate.
	/// </summary>
	private static void setlocaly(GameObject obj, float y){
		Vector3 pos = obj.transform.localPosition;
		pos.y = y;
		obj.transform.localPosition = pos;
	}

	/// <summary>
	/// Works on the world position, not the local one, as the continue step needs to drop a car in
	/// world space.
	/// </summary>
	private static void setpositiony(GameObject obj, float y){
		Vector3 pos = obj.transform.position;
		pos.y = y;
		obj.transform.position = pos;
	}

	/// <summary>
	/// SpriteRenderer.color is also returned as a copy, so the alpha is changed on the copy and
	/// then assigned back; the object must have a SpriteRenderer.
	/// </summary>
	private static void setalpha(GameObject obj, float alpha){
		SpriteRenderer rend = (SpriteRenderer)obj.GetComponent(typeof(SpriteRenderer));
		Color col = rend.color;
		col.a = alpha;
		rend.color = col;
	}
}
