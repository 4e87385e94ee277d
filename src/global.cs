/*
 * Holds game-wide state on one persistent GameObject and in static fields: a music cross-fader, a
 * social-login flag, a life wait time and a 50-car catalogue. Start collects the AudioSource
 * components on the same GameObject. Each frame, Update watches the static newmusic: once another
 * script writes a track index there, the current track fades out over about a second and the
 * chosen track starts. Main keeps the object alive across scene loads, seeds PlayerPrefs on a
 * first launch and replaces five specific saved country strings. It then refills the static
 * datacar array, which callers read by slot index, so Main must have run before anything reads
 * datacar.
 */
using Boo.Lang;
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// The class name carries @ because global is a C# contextual keyword; the escape lets it be used
/// as a plain identifier.
/// </summary>
[Serializable]
public class @global : MonoBehaviour
{
	/// <summary>
	/// Private, and nothing in this class assigns it, so it keeps its default of false. It chooses
	/// the starting money and the set of country strings in Main's first-launch block.
	/// </summary>
	private bool test;

	/// <summary>
	/// Static, so every scene reads the same value; Main sets it to 1800 on each call and nothing
	/// else here changes it.
	/// </summary>
	[NonSerialized]
	public static int tempsattentelife;

	/// <summary>
	/// Its static initializer sets it to true and this class never changes it; Unity does not
	/// serialize static fields, so NonSerialized changes nothing here.
	/// </summary>
	[NonSerialized]
	public static bool globalready = true;

	/// <summary>
	/// Written by changefacebookconnect and cleared by Main, so a call to Main that comes after
	/// changefacebookconnect wipes the stored result.
	/// </summary>
	[NonSerialized]
	public static bool facebookconnect;

	/// <summary>
	/// Request slot for the cross-fader: -1 means no change is pending, and a value from 0 upward
	/// is an index into musictab. Update returns it to -1 only when a switch finishes, so a value
	/// written mid-fade just changes which track starts at the end.
	/// </summary>
	[NonSerialized]
	public static int newmusic;

	/// <summary>
	/// Every AudioSource on this GameObject, in the order GetComponents returns them; newmusic and
	/// oldmusic are positions in this array, so an index past its end throws in Update.
	/// </summary>
	private Component[] musictab;

	/// <summary>
	/// The source being faded, or the one started last. It stays null until the first fade begins,
	/// which keeps the track-0 volume test in Update false until then.
	/// </summary>
	private AudioSource musicencours;

	/// <summary>
	/// Index of the track treated as current; Start sets it to 0 without calling Play.
	/// </summary>
	private int oldmusic;

	/// <summary>
	/// True while a fade is running and its starting volume has already been captured, so later
	/// frames do not re-read the volume they have already lowered.
	/// </summary>
	private bool oldmusicvolumeok;

	/// <summary>
	/// Starting volume of the fading source; Update uses it both as the fade rate per second and as
	/// the level restored after Stop.
	/// </summary>
	private float oldmusicvolume;

	/// <summary>
	/// Write cursor for datacar while Main fills it; when Main ends it equals 51, one past the last
	/// filled slot.
	/// </summary>
	[NonSerialized]
	public static int idatacar;

	/// <summary>
	/// Car catalogue that Main rebuilds; slot 0 holds a Datacar with no fields set, and the cars
	/// sit in slots 1 to 50.
	/// </summary>
	[NonSerialized]
	public static Datacar[] datacar;

	/// <summary>
	/// GetComponents(typeof(AudioSource)) returns a Component array, which is why Update casts each
	/// entry to AudioSource. Setting newmusic to -1 here discards any request written to the static
	/// before Start ran.
	/// </summary>
	public virtual void Start()
	{
		musictab = GetComponents(typeof(AudioSource));
		oldmusic = 0;
		newmusic = -1;
	}

	/// <summary>
	/// Runs a fade-then-switch over several frames: it lowers the current track each frame and
	/// starts the requested one only after the current one reaches zero.
	/// </summary>
	public virtual void Update()
	{
		// A negative value means nothing is requested, and the whole method does nothing.
		if (newmusic >= 0)
		{
			// A switch is needed when the requested track differs from the current one. A request
			// for track 0 also restarts it when the current source has fallen below 0.4 volume. A
			// request that matches the current track outside that case stays in newmusic and
			// changes nothing.
			if (newmusic != oldmusic || (newmusic == 0 && musicencours != null && !(musicencours.volume >= 0.4f)))
			{
				// Re-fetched each frame from oldmusic, so the fade always acts on the track that
				// was current when the request came in, even if newmusic changes meanwhile.
				musicencours = (AudioSource)musictab[oldmusic];
				// The volume is captured only on a fade's first frame; the flag stays set until
				// the source reaches zero.
				if (!oldmusicvolumeok)
				{
					oldmusicvolume = musicencours.volume;
					oldmusicvolumeok = true;
				}
				// Subtracting deltaTime times the starting volume makes each fade last about one
				// second at any starting level. For example, from 0.8 at 50 frames per second each
				// frame removes 0.016, and the source reaches 0 after 50 frames.
				musicencours.volume -= Time.deltaTime * oldmusicvolume;
				// Unity clamps AudioSource.volume to the 0–1 range, so the lowered value stops at
				// 0, and this negated test is true there.
				if (!(musicencours.volume > 0))
				{
					// Stopping before restoring the volume means the track plays at its earlier
					// level the next time it is chosen.
					musicencours.Stop();
					musicencours.volume = oldmusicvolume;
					// Clearing the flag lets the next fade capture a new starting volume.
					oldmusicvolumeok = false;
					// The new track starts at whatever volume its source already has; there is no
					// fade-in.
					musicencours = (AudioSource)musictab[newmusic];
					musicencours.Play();
					oldmusic = newmusic;
					// Clearing the request ends the switch; until this line runs, each Update
					// keeps lowering the volume.
					newmusic = -1;
				}
			}
		}
	}

	/// <summary>
	/// The parameter is typed object so that a boxed value can be passed in;
	/// RuntimeServices.UnboxBoolean from the Boo runtime turns it into a bool before it goes into
	/// the static flag.
	/// </summary>
	public virtual void changefacebookconnect(object isfbconnected)
	{
		facebookconnect = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(isfbconnected);
	}

	/// <summary>
	/// Apart from the first-launch block, every step here runs on each call: keep the object alive,
	/// replace matching saved strings, reset the statics and rebuild the car catalogue.
	/// </summary>
	public virtual void Main()
	{
		// Keeping this GameObject across scene loads keeps its AudioSources and the fade logic in
		// Update alive, so music is not cut when a scene changes.
		DontDestroyOnLoad(transform.gameObject);
		// First-launch guard: the block runs while debutdujeu reads as empty and ends by setting
		// it to "oui", so later launches skip it.
		if (PlayerPrefs.GetString("debutdujeu") == string.Empty)
		{
			// Both counters start at 0.
			PlayerPrefs.SetInt("countrymap", 0);
			PlayerPrefs.SetInt("playerpower", 0);
			// The same test flag picks the country strings further down.
			if (test)
			{
				// Starting money with test set.
				PlayerPrefs.SetInt("nbrmoney", 100);
			}
			else
			{
				// Starting money on the path that runs while test stays false.
				PlayerPrefs.SetInt("nbrmoney", 20);
			}
			// Five lives at first launch.
			PlayerPrefs.SetInt("nbrlife", 5);
			// Stored as a float, unlike the other counters; Main also resets it when it replaces
			// country4 below.
			PlayerPrefs.SetFloat("startaddlife", 0);
			// The five bonus counters, bonus1 to bonus5, all start at 0; the same bonus names
			// appear as reward words in the country strings.
			PlayerPrefs.SetInt("nbrbonus1", 0);
			PlayerPrefs.SetInt("nbrbonus2", 0);
			PlayerPrefs.SetInt("nbrbonus3", 0);
			PlayerPrefs.SetInt("nbrbonus4", 0);
			PlayerPrefs.SetInt("nbrbonus5", 0);
			PlayerPrefs.SetString("winalot", string.Empty);
			PlayerPrefs.SetInt("facebooksharecoins", 0);
			// The numcountry and numlevel counters both start at 0.
			PlayerPrefs.SetInt("numcountry", 0);
			PlayerPrefs.SetInt("numlevel", 0);
			// Each country string is a list of records separated by semicolons. The first record
			// is a comma-separated header, followed by eleven records numbered 1 to 11. Each
			// numbered record ends with a reward word (money, newcar or bonus1 to bonus5) and an
			// amount. In this branch the third field of those records is o, a or b and most header
			// flags read oui.
			if (test)
			{
				// Header fields as written: country name, two colour words, an empty field, a
				// letter, a car type label, four oui/non flags and a number. The letters run from
				// A in country1 to J in country10, matching the categorie values in the catalogue
				// below.
				PlayerPrefs.SetString("country1", "France,rouge,bleu,,A,GT Perf.,oui,oui,oui,oui,59;1,,b,,1,0,0,1,1,0,0,money,10;2,,o,,3,0,1,1,0,0,0,newcar,2;3,,o,1,3,0,1,1,0,0,0,money,20;4,,o,1,5,0,1,1,1,0,0,newcar,3;5,,a,12,3,0,2,2,1,0,0,money,5;6,,o,12,6,0,4,2,2,1,0,money,15;7,,b,123,4,0,2,2,2,2,0,newcar,4;8,,a,123,8,0,3,3,2,1,0,money,15;9,,o,24,5,0,2,2,0,2,0,money,10;10,,b,134,6,0,1,1,1,0,1,money,20;11,,o,25,4,0,2,2,2,1,2,money,30");
				PlayerPrefs.SetString("country2", "Brasil,jaune,vert,,B,Mid-Size SUV,non,non,non,non,79;1,,o,235,4,0,3,0,0,0,0,bonus2,3;2,,o,125,5,0,2,2,0,0,0,bonus1,2;3,,o,34,3,0,3,1,0,0,0,newcar,7;4,,o,123,15,0,5,3,0,0,0,money,20;5,,o,12,4,0,2,2,1,0,0,newcar,8;6,,o,345,3,0,3,2,2,0,0,money,15;7,,o,15,4,0,2,2,2,1,0,bonus5,3;8,,o,24,4,0,2,2,2,2,0,newcar,9;9,,o,15,3,0,2,2,2,2,1,bonus1,4;10,,o,25,5,0,2,2,2,2,1,bonus2,3;11,,o,234,4,0,1,1,2,2,3,money,20");
				PlayerPrefs.SetString("country3", "Japan,rouge,blanc,,C,Compact,non,non,non,non,99;1,,o,123,3,0,5,0,0,0,0,money,10;2,,o,345,12,0,4,3,0,0,0,newcar,12;3,,o,34,4,0,3,3,0,0,0,bonus4,2;4,,o,235,14,0,3,3,3,0,0,newcar,13;5,,o,15,4,0,3,3,3,0,0,bonus5,3;6,,o,123,4,5,2,2,4,0,0,money,15;7,,o,135,10,5,2,2,2,2,0,bonus1,3;8,,o,45,4,5,0,1,1,1,0,newcar,14;9,,o,134,4,5,1,1,3,3,0,money,10;10,,o,12,3,5,2,2,2,2,1,bonus2,4;11,,o,234,10,10,0,0,3,3,3,money,20");
				PlayerPrefs.SetString("country4", "Australia,bleu,rouge,,D,wagon,oui,oui,oui,oui,129;1,,o,25,5,10,2,3,0,0,0,newcar,17;2,,b,34,4,10,2,2,2,0,0,bonus4,3;3,,b,123,4,10,3,3,2,0,0,newcar,18;4,,b,45,5,10,3,3,3,0,0,money,15;5,,b,15,12,10,2,2,2,1,0,bonus5,3;6,,b,23,6,10,2,2,2,2,0,newcar,19;7,,b,35,5,10,1,1,1,1,0,bonus3,3;8,,b,124,4,10,0,2,2,2,1,money,10;9,,b,345,6,10,0,2,2,2,1,bonus3,5;10,,b,125,5,10,2,2,2,2,1,bonus5,4;11,,b,34,15,20,0,0,3,3,3,bonus2,2");
				PlayerPrefs.SetString("country5", "Egypt,rouge,noir,,E,Pick-up,oui,oui,oui,oui,159;1,,o,15,15,20,2,3,3,0,0,money,10;2,,o,234,6,20,2,3,3,0,0,bonus1,3;3,,o,234,12,20,2,2,2,3,0,bonus4,2;4,,o,14,8,20,2,2,2,3,0,newcar,22;5,,a,134,10,20,2,2,2,2,0,bonus5,3;6,,a,123,8,20,3,2,2,2,0,money,15;7,,a,345,6,20,3,2,2,2,0,newcar,23;8,,b,235,25,30,2,2,2,3,0,bonus4,2;9,,b,345,8,20,1,1,1,1,1,newcar,24;10,,b,235,5,30,2,2,2,2,1,bonus2,4;11,,b,234,10,20,0,0,3,3,3,bonus4,2");
				PlayerPrefs.SetString("country6", "Italia,vert,blanc,,F,Roadster,oui,oui,oui,oui,209;1,,o,25,10,20,3,2,1,0,0,bonus2,3;2,,o,345,3,20,4,3,2,0,0,money,20;3,,o,34,6,25,3,3,3,0,0,newcar,27;4,,o,25,5,25,2,2,2,2,0,bonus5,4;5,,a,235,4,25,3,3,3,0,0,newcar,28;6,,a,123,5,25,2,2,4,0,0,money,10;7,,a,135,10,25,0,2,3,2,0,newcar,29;8,,b,245,4,25,0,2,2,4,1,bonus4,2;9,,b,134,4,25,0,1,3,3,2,bonus3,4;10,,b,12,3,25,0,1,2,3,3,bonus2,3;11,,b,123,10,30,0,0,3,3,3,bonus1,3");
				PlayerPrefs.SetString("country7", "S. Korea,bleu,rouge,,G,FullSize Sedan,oui,oui,oui,oui,289;1,,o,245,5,30,3,2,2,1,0,money,10;2,,o,12,5,30,3,3,0,0,0,newcar,32;3,,o,35,4,30,3,3,1,0,0,bonus4,2;4,,o,123,15,30,3,3,3,0,0,bonus3,4;5,,a,15,4,30,3,3,3,0,0,newcar,33;6,,a,234,6,35,2,2,4,0,0,money,15;7,,a,135,5,35,2,2,2,1,0,bonus1,3;8,,b,45,8,35,1,2,3,3,0,newcar,34;9,,b,15,5,35,1,1,2,3,2,money,10;10,,b,24,4,35,1,2,2,2,2,bonus2,4;11,,b,235,10,35,0,0,3,3,3,money,20");
				PlayerPrefs.SetString("country8", "USA,blanc,rouge,,H,Minivans,oui,oui,oui,non,359;1,,o,123,5,0,5,0,0,0,0,bonus1,5;2,,o,345,12,0,4,3,0,0,0,bonus4,3;3,,o,34,4,0,3,3,0,0,0,bonus4,2;4,,o,235,14,0,3,3,3,0,0,newcar,37;5,,a,15,4,0,3,3,3,0,0,newcar,38;6,,a,123,4,10,2,2,4,0,0,bonus5,3;7,,a,135,10,10,2,2,2,2,0,bonus1,3;8,,b,45,4,10,1,2,3,3,0,money,20;9,,b,134,4,10,1,1,3,3,0,newcar,39;10,,b,12,3,10,2,2,2,2,1,bonus2,4;11,,b,234,10,20,0,0,3,3,3,money,20");
				PlayerPrefs.SetString("country9", "Germany,noir,rouge,,I,Luxury Compact,oui,oui,oui,non,479;1,,o,123,5,0,5,0,0,0,0,money,10;2,,o,345,12,0,4,3,0,0,0,newcar,12;3,,o,34,4,0,3,3,0,0,0,bonus4,2;4,,o,235,14,0,3,3,3,0,0,newcar,13;5,,a,15,4,0,3,3,3,0,0,bonus5,3;6,,a,123,4,10,2,2,4,0,0,money,15;7,,a,135,10,10,2,2,2,2,0,bonus1,3;8,,b,45,4,10,1,2,3,3,0,newcar,14;9,,b,134,4,10,1,1,3,3,0,money,10;10,,b,12,3,10,2,2,2,2,1,bonus2,4;11,,b,234,10,20,0,0,3,3,3,money,20");
				PlayerPrefs.SetString("country10", "Russia,noir,rouge,,J,Prestige,oui,oui,oui,non,649;1,,o,123,5,0,5,0,0,0,0,money,10;2,,o,345,12,0,4,3,0,0,0,newcar,12;3,,o,34,4,0,3,3,0,0,0,bonus4,2;4,,o,235,14,0,3,3,3,0,0,newcar,13;5,,a,15,4,0,3,3,3,0,0,bonus5,3;6,,a,123,4,10,2,2,4,0,0,money,15;7,,a,135,10,10,2,2,2,2,0,bonus1,3;8,,b,45,4,10,1,2,3,3,0,newcar,14;9,,b,134,4,10,1,1,3,3,0,money,10;10,,b,12,3,10,2,2,2,2,1,bonus2,4;11,,b,234,10,20,0,0,3,3,3,money,20");
			}
			else
			{
				// Same ten countries with the same header letters as the test branch; every
				// numbered record has n as its third field and every header flag reads non.
				PlayerPrefs.SetString("country1", "France,rouge,bleu,,A,GT Perf.,non,non,non,non,59;1,,n,,3,0,0,1,1,0,0,money,10;2,,n,,3,0,1,1,0,0,0,newcar,2;3,,n,1,3,0,1,1,0,0,0,money,20;4,,n,1,5,0,1,1,1,0,0,newcar,3;5,,n,12,3,0,2,2,1,0,0,money,5;6,,n,12,6,0,4,2,2,1,0,money,15;7,,n,123,4,0,2,2,2,2,0,newcar,4;8,,n,123,8,0,3,3,2,1,0,money,15;9,,n,24,5,0,2,2,0,2,0,money,10;10,,n,134,6,0,1,1,1,0,1,money,20;11,,n,25,4,0,2,2,2,1,2,money,30");
				PlayerPrefs.SetString("country2", "Brasil,jaune,vert,,B,Mid-Size SUV,non,non,non,non,79;1,,n,235,4,0,3,0,0,0,0,bonus2,3;2,,n,125,5,0,2,2,0,0,0,bonus1,2;3,,n,34,3,0,3,1,0,0,0,newcar,7;4,,n,23,15,0,5,3,0,0,0,money,20;5,,n,12,4,0,2,2,1,0,0,newcar,8;6,,n,345,3,0,3,2,2,0,0,money,15;7,,n,15,4,0,2,2,2,1,0,bonus5,3;8,,n,24,4,0,2,2,2,2,0,newcar,9;9,,n,15,3,0,2,2,2,2,1,bonus1,4;10,,n,25,5,0,2,2,2,2,1,bonus2,3;11,,n,234,4,0,1,1,2,2,3,money,20");
				PlayerPrefs.SetString("country3", "Japan,rouge,blanc,,C,Compact,non,non,non,non,99;1,,n,123,5,0,5,0,0,0,0,money,10;2,,n,345,12,0,4,3,0,0,0,newcar,12;3,,n,34,4,0,3,3,0,0,0,bonus4,2;4,,n,235,14,0,3,3,3,0,0,newcar,13;5,,n,15,4,0,3,3,3,0,0,bonus5,3;6,,n,123,4,5,2,2,4,0,0,money,15;7,,n,135,10,5,2,2,2,2,0,bonus1,3;8,,n,45,4,5,0,1,1,1,0,newcar,14;9,,n,134,4,5,1,1,3,3,0,money,10;10,,n,12,3,5,2,2,2,2,1,bonus2,4;11,,n,234,10,10,0,0,3,3,3,money,20");
				PlayerPrefs.SetString("country4", "Australia,bleu,rouge,,D,wagon,non,non,non,non,129;1,,n,25,5,10,2,3,0,0,0,newcar,17;2,,n,34,4,10,2,2,2,0,0,bonus4,3;3,,n,123,4,10,3,3,2,0,0,newcar,18;4,,n,45,5,10,3,3,3,0,0,money,15;5,,n,15,12,10,2,2,2,1,0,bonus5,3;6,,n,23,6,10,2,2,2,2,0,newcar,19;7,,n,35,5,10,1,1,1,1,0,bonus3,3;8,,n,124,4,10,0,2,2,2,1,money,10;9,,n,345,6,10,0,2,2,2,1,bonus3,5;10,,n,125,5,10,2,2,2,2,1,bonus5,4;11,,n,34,15,20,0,0,3,3,3,bonus2,2");
				PlayerPrefs.SetString("country5", "Egypt,rouge,noir,,E,Pick-up,non,non,non,non,159;1,,n,15,15,20,2,3,3,0,0,money,10;2,,n,234,6,20,2,3,3,0,0,bonus1,3;3,,n,234,12,20,2,2,2,3,0,bonus4,2;4,,n,14,8,20,2,2,2,3,0,newcar,22;5,,n,134,10,20,2,2,2,2,0,bonus5,3;6,,n,123,8,20,3,2,2,2,0,money,15;7,,n,345,6,20,3,2,2,2,0,newcar,23;8,,n,235,25,30,2,2,2,3,0,bonus4,2;9,,n,345,8,20,1,1,1,1,1,newcar,24;10,,n,235,5,30,2,2,2,2,1,bonus2,4;11,,n,234,10,20,0,0,3,3,3,bonus4,2");
				PlayerPrefs.SetString("country6", "Italia,vert,blanc,,F,Roadster,non,non,non,non,209;1,,n,25,10,20,3,2,1,0,0,bonus2,3;2,,n,345,3,20,4,3,2,0,0,bonus1,3;3,,n,34,6,25,3,3,3,0,0,newcar,27;4,,n,25,5,25,2,2,2,2,0,bonus5,4;5,,n,235,4,25,3,3,3,0,0,newcar,28;6,,n,123,5,25,2,2,4,0,0,money,10;7,,n,135,10,25,0,2,3,2,0,newcar,29;8,,n,245,4,25,0,2,2,4,1,bonus4,2;9,,n,134,4,25,0,1,3,3,2,bonus3,4;10,,n,12,3,25,0,1,2,3,3,bonus2,3;11,,n,123,10,30,0,0,3,3,3,bonus1,3");
				PlayerPrefs.SetString("country7", "S. Korea,bleu,rouge,,G,FullSize Sedan,non,non,non,non,289;1,,n,245,5,30,3,2,2,1,0,money,10;2,,n,12,5,30,3,3,0,0,0,newcar,32;3,,n,35,4,30,3,3,1,0,0,bonus4,2;4,,n,123,15,30,3,3,3,0,0,bonus3,4;5,,n,15,4,30,3,3,3,0,0,newcar,33;6,,n,234,6,35,2,2,4,0,0,money,15;7,,n,135,5,35,2,2,2,1,0,bonus1,3;8,,n,45,8,35,1,2,3,3,0,newcar,34;9,,n,15,5,35,1,1,2,3,2,money,10;10,,n,24,4,35,1,2,2,2,2,bonus2,4;11,,n,235,10,35,0,0,3,3,3,money,20");
				PlayerPrefs.SetString("country8", "USA,blanc,rouge,,H,Minivans,non,non,non,non,359;1,,n,123,5,0,5,0,0,0,0,bonus1,5;2,,n,345,12,0,4,3,0,0,0,bonus4,3;3,,n,34,4,0,3,3,0,0,0,bonus4,2;4,,n,235,14,0,3,3,3,0,0,newcar,37;5,,n,15,4,0,3,3,3,0,0,newcar,38;6,,n,123,4,10,2,2,4,0,0,bonus5,3;7,,n,135,10,10,2,2,2,2,0,bonus1,3;8,,n,45,4,10,1,2,3,3,0,money,20;9,,n,134,4,10,1,1,3,3,0,newcar,39;10,,n,12,3,10,2,2,2,2,1,bonus2,4;11,,n,234,10,20,0,0,3,3,3,money,20");
				// country9 and country10 share the same eleven numbered records and differ only in
				// their headers; those records also appear inside the strings Main compares
				// against below for country5 to country8.
				PlayerPrefs.SetString("country9", "Germany,noir,rouge,,I,Luxury Compact,non,non,non,non,479;1,,n,,3,0,1,2,2,2,2,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20");
				PlayerPrefs.SetString("country10", "Russia,noir,rouge,,J,Prestige,non,non,non,non,649;1,,n,,3,0,1,2,2,2,2,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20");
			}
			// Written last, as the marker the guard above checks.
			PlayerPrefs.SetString("debutdujeu", "oui");
		}
		// Runs on every call. Only a saved country4 equal to this exact string is replaced, with
		// the same text the first launch writes when test is false, and startaddlife goes back to
		// 0. Any other saved value, including the replacement once stored or a string with
		// progress written into it, is left as it is.
		if (PlayerPrefs.GetString("country4") == "Australia,bleu,rouge,,D,wagon,non,non,non,non,129;1,,n,,3,0,0,1,1,1,1,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20")
		{
			PlayerPrefs.SetString("country4", "Australia,bleu,rouge,,D,wagon,non,non,non,non,129;1,,n,25,5,10,2,3,0,0,0,newcar,17;2,,n,34,4,10,2,2,2,0,0,bonus4,3;3,,n,123,4,10,3,3,2,0,0,newcar,18;4,,n,45,5,10,3,3,3,0,0,money,15;5,,n,15,12,10,2,2,2,1,0,bonus5,3;6,,n,23,6,10,2,2,2,2,0,newcar,19;7,,n,35,5,10,1,1,1,1,0,bonus3,3;8,,n,124,4,10,0,2,2,2,1,money,10;9,,n,345,6,10,0,2,2,2,1,bonus3,5;10,,n,125,5,10,2,2,2,2,1,bonus5,4;11,,n,34,15,20,0,0,3,3,3,bonus2,2");
			PlayerPrefs.SetFloat("startaddlife", 0);
		}
		// Same exact-match replacement for country5, without the startaddlife reset; the
		// replacement equals the test-false first-launch string for Egypt.
		if (PlayerPrefs.GetString("country5") == "Egypt,rouge,noir,,E,Pick-up,non,non,non,non,159;1,,n,,3,0,1,2,2,2,2,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20")
			PlayerPrefs.SetString("country5", "Egypt,rouge,noir,,E,Pick-up,non,non,non,non,159;1,,n,15,15,20,2,3,3,0,0,money,10;2,,n,234,6,20,2,3,3,0,0,bonus1,3;3,,n,234,12,20,2,2,2,3,0,bonus4,2;4,,n,14,8,20,2,2,2,3,0,newcar,22;5,,n,134,10,20,2,2,2,2,0,bonus5,3;6,,n,123,8,20,3,2,2,2,0,money,15;7,,n,345,6,20,3,2,2,2,0,newcar,23;8,,n,235,25,30,2,2,2,3,0,bonus4,2;9,,n,345,8,20,1,1,1,1,1,newcar,24;10,,n,235,5,30,2,2,2,2,1,bonus2,4;11,,n,234,10,20,0,0,3,3,3,bonus4,2");
		// Same exact-match replacement for country6, matching the test-false first-launch text for
		// Italia.
		if (PlayerPrefs.GetString("country6") == "Italia,vert,blanc,,F,Roadster,non,non,non,non,209;1,,n,,3,0,1,2,2,2,2,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20")
			PlayerPrefs.SetString("country6", "Italia,vert,blanc,,F,Roadster,non,non,non,non,209;1,,n,25,10,20,3,2,1,0,0,bonus2,3;2,,n,345,3,20,4,3,2,0,0,bonus1,3;3,,n,34,6,25,3,3,3,0,0,newcar,27;4,,n,25,5,25,2,2,2,2,0,bonus5,4;5,,n,235,4,25,3,3,3,0,0,newcar,28;6,,n,123,5,25,2,2,4,0,0,money,10;7,,n,135,10,25,0,2,3,2,0,newcar,29;8,,n,245,4,25,0,2,2,4,1,bonus4,2;9,,n,134,4,25,0,1,3,3,2,bonus3,4;10,,n,12,3,25,0,1,2,3,3,bonus2,3;11,,n,123,10,30,0,0,3,3,3,bonus1,3");
		// The compared header reads noir and Full-Size Sedan, while the replacement reads bleu and
		// FullSize Sedan, so a match also changes those header fields.
		if (PlayerPrefs.GetString("country7") == "S. Korea,noir,rouge,,G,Full-Size Sedan,non,non,non,non,289;1,,n,,3,0,1,2,2,2,2,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20")
			PlayerPrefs.SetString("country7", "S. Korea,bleu,rouge,,G,FullSize Sedan,non,non,non,non,289;1,,n,245,5,30,3,2,2,1,0,money,10;2,,n,12,5,30,3,3,0,0,0,newcar,32;3,,n,35,4,30,3,3,1,0,0,bonus4,2;4,,n,123,15,30,3,3,3,0,0,bonus3,4;5,,n,15,4,30,3,3,3,0,0,newcar,33;6,,n,234,6,35,2,2,4,0,0,money,15;7,,n,135,5,35,2,2,2,1,0,bonus1,3;8,,n,45,8,35,1,2,3,3,0,newcar,34;9,,n,15,5,35,1,1,2,3,2,money,10;10,,n,24,4,35,1,2,2,2,2,bonus2,4;11,,n,235,10,35,0,0,3,3,3,money,20");
		// The compared header reads noir and the replacement reads blanc; the numbered records
		// become the test-false first-launch ones for USA.
		if (PlayerPrefs.GetString("country8") == "USA,noir,rouge,,H,Minivans,non,non,non,non,359;1,,n,,3,0,1,2,2,2,2,money,20;2,,n,,3,10,1,0,0,0,0,bonus1,2;3,,n,,1,10,1,1,1,1,1,newcar,17;4,,n,,3,10,1,1,1,1,1,money,20;5,,n,,3,10,1,1,1,1,1,newcar,18;6,,n,,3,10,1,1,1,1,1,money,15;7,,n,,3,10,1,1,1,1,1,money,20;8,,n,,3,10,1,1,1,1,1,newcar,19;9,,n,,1,10,1,0,0,0,0,money,50;10,,n,,3,10,1,1,1,1,1,money,20;11,,n,,3,100,1,1,1,1,1,money,20")
			PlayerPrefs.SetString("country8", "USA,blanc,rouge,,H,Minivans,non,non,non,non,359;1,,n,123,5,0,5,0,0,0,0,bonus1,5;2,,n,345,12,0,4,3,0,0,0,bonus4,3;3,,n,34,4,0,3,3,0,0,0,bonus4,2;4,,n,235,14,0,3,3,3,0,0,newcar,37;5,,n,15,4,0,3,3,3,0,0,newcar,38;6,,n,123,4,10,2,2,4,0,0,bonus5,3;7,,n,135,10,10,2,2,2,2,0,bonus1,3;8,,n,45,4,10,1,2,3,3,0,money,20;9,,n,134,4,10,1,1,3,3,0,newcar,39;10,,n,12,3,10,2,2,2,2,1,bonus2,4;11,,n,234,10,20,0,0,3,3,3,money,20");
		// Reset on every call, so anything that changed the static earlier in the session goes
		// back to 1800.
		tempsattentelife = 1800;
		// Cleared on every call, whatever changefacebookconnect stored before.
		facebookconnect = false;
		// Physics2D.IgnoreLayerCollision is a global setting: 2D colliders on layers 5 and 19 stop
		// colliding everywhere, and the setting lasts across scene loads until something changes
		// it.
		Physics2D.IgnoreLayerCollision(5, 19);
		// A new array of 51 slots on each call: slot 0 plus ten categories of five cars. Category
		// k (A is 0) with power p lands in slot 5k + p; for example C with power 3 gives 5·2 + 3 =
		// 13, the Alfa Giulietta QV. Code still holding an earlier array keeps that older one.
		datacar = new Datacar[51];
		// idatacar is static: it is reset here, so that a second Main in the same process fills
		// the catalogue from slot 0 again and the slot indices match the layout.
		idatacar = 0;
		// Slot 0 is filled rather than left null, so a lookup at 0 returns a Datacar with default
		// fields; the cars begin at slot 1.
		datacar[idatacar] = new Datacar();
		idatacar++;
		// Every entry follows one pattern: create the Datacar, set the four strings, power and
		// color, then advance idatacar. Within each category the five entries have power 1 to 5.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "A";
		datacar[idatacar].marque = "Chevrolet";
		datacar[idatacar].ressource = "chevrolet-camaro";
		datacar[idatacar].cnom = "Chevrolet Camaro SS";
		datacar[idatacar].power = 1;
		// Color takes red, green, blue and alpha as floats from 0 to 1; every entry uses alpha 1.
		datacar[idatacar].color = new Color(0.85f, 0.75f, 0f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "A";
		datacar[idatacar].marque = "Porsche";
		datacar[idatacar].ressource = "porsche-911";
		datacar[idatacar].cnom = "Porsche 911 Carrera";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.9f, 0.9f, 0.9f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "A";
		datacar[idatacar].marque = "Audi";
		datacar[idatacar].ressource = "audi-r8-v8";
		datacar[idatacar].cnom = "Audi R8 Coupe V8";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.08f, 0.2f, 0.4f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "A";
		datacar[idatacar].marque = "Jaguar";
		datacar[idatacar].ressource = "jaguar-xkr";
		datacar[idatacar].cnom = "Jaguar XKR-S";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.08f, 0.4f, 0.08f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "A";
		datacar[idatacar].marque = "Ferrari";
		datacar[idatacar].ressource = "ferrari-458";
		datacar[idatacar].cnom = "Ferrari 458 Italia";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.7f, 0.1f, 0.1f, 1f);
		idatacar++;
		// Category B begins at slot 6, after the five A cars in slots 1 to 5.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "B";
		datacar[idatacar].marque = "Infiniti";
		datacar[idatacar].ressource = "infiniti-fx50s";
		datacar[idatacar].cnom = "Infiniti FX50-S";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.4f, 0.25f, 0.25f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "B";
		datacar[idatacar].marque = "Land Rover";
		datacar[idatacar].ressource = "range-rover-supercharged";
		datacar[idatacar].cnom = "Range Rover SC";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.4f, 0.05f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "B";
		datacar[idatacar].marque = "Jeep";
		datacar[idatacar].ressource = "jeep-grand-cherokee-srt8";
		datacar[idatacar].cnom = "Jeep GC SRT8";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.35f, 0.35f, 0.35f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "B";
		datacar[idatacar].marque = "Mercedes";
		datacar[idatacar].ressource = "mercedes-ml-63amg";
		datacar[idatacar].cnom = "Mercedes ML 63AMG";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.6f, 0.6f, 0.65f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "B";
		datacar[idatacar].marque = "Bmw";
		datacar[idatacar].ressource = "bmw-x5m";
		datacar[idatacar].cnom = "BMW X5M F15";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0f, 0.3f, 0.6f, 1f);
		idatacar++;
		// Category C occupies slots 11 to 15; its five colours by power match category G's.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "C";
		datacar[idatacar].marque = "Volkswagen";
		datacar[idatacar].ressource = "volkswagen-golf-gti";
		datacar[idatacar].cnom = "Volkswagen Golf GTI";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.7f, 0f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "C";
		datacar[idatacar].marque = "Renault";
		datacar[idatacar].ressource = "renault-megane-3-rs";
		datacar[idatacar].cnom = "Renault Megane 3 RS";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.9f, 0.7f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "C";
		datacar[idatacar].marque = "Alfa Romeo";
		datacar[idatacar].ressource = "alfa-romeo-giulietta-qv";
		datacar[idatacar].cnom = "Alfa Giulietta QV";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.4f, 0.4f, 0.4f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "C";
		datacar[idatacar].marque = "Opel";
		datacar[idatacar].ressource = "opel-astra-opc";
		datacar[idatacar].cnom = "Opel Astra OPC";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.2f, 0.4f, 0.8f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "C";
		datacar[idatacar].marque = "Seat";
		datacar[idatacar].ressource = "seat-leon-cupra";
		datacar[idatacar].cnom = "Seat Leon Cupra";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.8f, 0.4f, 0.1f, 1f);
		idatacar++;
		// Category D occupies slots 16 to 20.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "D";
		datacar[idatacar].marque = "Volvo";
		datacar[idatacar].ressource = "volvo-v70-t6";
		datacar[idatacar].cnom = "Volvo V70 T6";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.4f, 0.4f, 0.4f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "D";
		datacar[idatacar].marque = "BMW";
		datacar[idatacar].ressource = "bmw-m5-f10";
		datacar[idatacar].cnom = "BMW M5 F10";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.35f, 0.35f, 0.35f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "D";
		datacar[idatacar].marque = "Cadillac";
		datacar[idatacar].ressource = "cadillac-cts-v";
		datacar[idatacar].cnom = "Cadillac CTS-V";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.8f, 0.1f, 0.1f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "D";
		datacar[idatacar].marque = "Audi";
		datacar[idatacar].ressource = "audi-rs6-c7";
		datacar[idatacar].cnom = "Audi RS6 C7";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.7f, 0.7f, 0.7f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "D";
		datacar[idatacar].marque = "Mercedes";
		datacar[idatacar].ressource = "mercedes-e63-amg-s";
		datacar[idatacar].cnom = "Mercedes E63 AMG-S";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.3f, 0.45f, 0.6f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "E";
		datacar[idatacar].marque = "Volkswagen";
		datacar[idatacar].ressource = "volkswagen-amarok";
		datacar[idatacar].cnom = "Volkswagen Amarok";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.35f, 0.35f, 0.35f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "E";
		datacar[idatacar].marque = "Nissan";
		datacar[idatacar].ressource = "nissan-titan";
		datacar[idatacar].cnom = "Nissan Titan";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.05f, 0.05f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "E";
		datacar[idatacar].marque = "Toyota";
		datacar[idatacar].ressource = "toyota-tundra";
		datacar[idatacar].cnom = "Toyota Tundra II";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.8f, 0.1f, 0.1f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "E";
		datacar[idatacar].marque = "Dodge";
		datacar[idatacar].ressource = "dodge-ram-1500";
		datacar[idatacar].cnom = "Dodge Ram 1500";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.7f, 0.7f, 0.7f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "E";
		datacar[idatacar].marque = "Ford";
		datacar[idatacar].ressource = "ford-f-150";
		datacar[idatacar].cnom = "Ford F-150";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.3f, 0.45f, 0.6f, 1f);
		idatacar++;
		// Category F occupies slots 26 to 30.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "F";
		datacar[idatacar].marque = "Mazda";
		datacar[idatacar].ressource = "mazda-mx5";
		datacar[idatacar].cnom = "Mazda MX-5";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.35f, 0.35f, 0.35f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "F";
		datacar[idatacar].marque = "Audi";
		datacar[idatacar].ressource = "audi-tt";
		datacar[idatacar].cnom = "Audi TT Roadster";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.05f, 0.05f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "F";
		datacar[idatacar].marque = "Porsche";
		datacar[idatacar].ressource = "porsche-boxster";
		datacar[idatacar].cnom = "Porsche Boxster";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.8f, 0.1f, 0.1f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "F";
		datacar[idatacar].marque = "Chevrolet";
		datacar[idatacar].ressource = "chevrolet-corvette";
		datacar[idatacar].cnom = "Chevrolet Corvette";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.7f, 0.7f, 0.7f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "F";
		datacar[idatacar].marque = "Lamborghini";
		datacar[idatacar].ressource = "lamborghini-gallardo";
		datacar[idatacar].cnom = "Lamborghini Gallardo";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.3f, 0.45f, 0.6f, 1f);
		idatacar++;
		// Category G occupies slots 31 to 35.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "G";
		datacar[idatacar].marque = "Ford";
		datacar[idatacar].ressource = "ford-taurus";
		datacar[idatacar].cnom = "Ford Taurus SHO";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.7f, 0f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "G";
		datacar[idatacar].marque = "Hyundai";
		datacar[idatacar].ressource = "hyundai-genesis";
		datacar[idatacar].cnom = "Hyundai Genesis R-Spec";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.9f, 0.7f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "G";
		datacar[idatacar].marque = "Chrysler";
		datacar[idatacar].ressource = "chrysler-300";
		datacar[idatacar].cnom = "Chrysler 300 SRT8";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.4f, 0.4f, 0.4f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "G";
		datacar[idatacar].marque = "Jaguar";
		datacar[idatacar].ressource = "jaguar-xjr";
		datacar[idatacar].cnom = "Jaguar XJR";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.2f, 0.4f, 0.8f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "G";
		datacar[idatacar].marque = "Mercedes";
		datacar[idatacar].ressource = "mercedes-s65";
		datacar[idatacar].cnom = "Mercedes S65 AMG";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.8f, 0.4f, 0.1f, 1f);
		idatacar++;
		// Category H occupies slots 36 to 40.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "H";
		datacar[idatacar].marque = "Peugeot";
		datacar[idatacar].ressource = "peugeot-5008";
		datacar[idatacar].cnom = "Peugeot 5008 THP";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.35f, 0.35f, 0.35f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "H";
		datacar[idatacar].marque = "Honda";
		datacar[idatacar].ressource = "honda-odyssey";
		datacar[idatacar].cnom = "Honda Odyssey";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.05f, 0.05f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "H";
		datacar[idatacar].marque = "Kia";
		datacar[idatacar].ressource = "kia-sedona";
		datacar[idatacar].cnom = "Kia Sedona";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.8f, 0.1f, 0.1f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "H";
		datacar[idatacar].marque = "Chrysler";
		datacar[idatacar].ressource = "chrysler-tc";
		datacar[idatacar].cnom = "Chrysler T&C";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.7f, 0.7f, 0.7f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "H";
		datacar[idatacar].marque = "Renault";
		datacar[idatacar].ressource = "renault-espace";
		datacar[idatacar].cnom = "Renault Espace IV";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.3f, 0.45f, 0.6f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "I";
		datacar[idatacar].marque = "Lexus";
		datacar[idatacar].ressource = "lexus-ct";
		datacar[idatacar].cnom = "Lexus-ct-200h";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.35f, 0.35f, 0.35f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "I";
		datacar[idatacar].marque = "Mini";
		datacar[idatacar].ressource = "mini-clubman";
		datacar[idatacar].cnom = "Mini Clubman Cooper S";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.05f, 0.05f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "I";
		datacar[idatacar].marque = "BMW";
		datacar[idatacar].ressource = "bmw-m235i";
		datacar[idatacar].cnom = "BMW M235i F22";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.8f, 0.1f, 0.1f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "I";
		datacar[idatacar].marque = "Mercedes";
		datacar[idatacar].ressource = "mercedes-cla";
		datacar[idatacar].cnom = "Mercedes CLA 45 AMG";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.7f, 0.7f, 0.7f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "I";
		datacar[idatacar].marque = "Audi";
		datacar[idatacar].ressource = "audi-rs3";
		datacar[idatacar].cnom = "Audi RS3 Sportback";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.3f, 0.45f, 0.6f, 1f);
		idatacar++;
		// Category J occupies slots 46 to 50, the last five slots of the array.
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "J";
		datacar[idatacar].marque = "Maserati";
		datacar[idatacar].ressource = "maserati-quattroporte";
		datacar[idatacar].cnom = "Maserati Quattroporte GTS";
		datacar[idatacar].power = 1;
		datacar[idatacar].color = new Color(0.35f, 0.35f, 0.35f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "J";
		datacar[idatacar].marque = "Aston Martin";
		datacar[idatacar].ressource = "aston-martin-rapide";
		datacar[idatacar].cnom = "Aston Martin Rapide S";
		datacar[idatacar].power = 2;
		datacar[idatacar].color = new Color(0.05f, 0.05f, 0.05f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "J";
		datacar[idatacar].marque = "Rolls Royce";
		datacar[idatacar].ressource = "rolls-royce-wraith";
		datacar[idatacar].cnom = "Rolls-Royce Wraith";
		datacar[idatacar].power = 3;
		datacar[idatacar].color = new Color(0.8f, 0.1f, 0.1f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "J";
		datacar[idatacar].marque = "Porsche";
		datacar[idatacar].ressource = "porsche-panamera";
		datacar[idatacar].cnom = "Porsche Panamera Turbo S";
		datacar[idatacar].power = 4;
		datacar[idatacar].color = new Color(0.7f, 0.7f, 0.7f, 1f);
		idatacar++;
		datacar[idatacar] = new Datacar();
		datacar[idatacar].categorie = "J";
		datacar[idatacar].marque = "Bugatti";
		datacar[idatacar].ressource = "bugatti-veyron";
		datacar[idatacar].cnom = "Bugatti Veyron";
		datacar[idatacar].power = 5;
		datacar[idatacar].color = new Color(0.3f, 0.45f, 0.6f, 1f);
		// Leaves idatacar at 51, equal to the array length, so one more entry would need a larger
		// array.
		idatacar++;
	}
}
