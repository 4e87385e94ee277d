using System;
using UnityEngine;

/// <summary>
/// Controller for the country map screen. The store reads nbrmoney, neededmoney and moneycameraover
/// from it on the main camera.
/// </summary>
[Serializable]
public class gestioncountry : MonoBehaviour
{

    private GameObject monde;

    private GameObject cerclemonde;

    private GameObject selectcountry;

    private GameObject levelmap;

    private GameObject flechegauche;

    private GameObject flechedroite;

    private GameObject cadenasbis;

    private GameObject todounlockcar;

    private GameObject flechecountry;

    private GameObject flechehaut;

    private GameObject flechebas;

    private GameObject flagbta;

    private Transform damiertransform;

    private GameObject selectedcar;

    public GameObject objectselectedcar;

    private int iobjectselectedcar;

    private string[] todounlockcartab;

    public int playerpower;

    private GameObject afflife;

    private GameObject afftimelife;

    private GameObject afftimelifebis;

    public int nbrlife;

    public int timelife;

    public bool chargementglobal;

    public string changecar;

    public string changecountry;

    public float changecountryy;

    private bool predefcountry;

    public int selectedgrille;

    public float rotationmonde;

    public float startanimrotationmonde;

    public float targetrotationmonde;

    public float distancerotationmonde;

    public bool backworld;

    public string[] countrystattab;

    public int nextcadenas;

    public int nbro;

    public int nbra;

    public int nbrb;

    public int nbrn;

    public string[] subcountrystattab;

    public string[] levelstattab;

    public string[] sublevelstattab;

    public int countrymap;

    public GameObject levelbt;

    public GameObject levelbta;

    public GameObject minicoupe;

    public GameObject minimarque;

    public float levelbtx;

    public float levelbty;

    public bool countryenplace;

    private string winalot;

    private GameObject lotsymboleins;

    private Transform backwinalottrans;

    private GameObject affmoney;

    private GameObject affmoneybis;

    /// <summary>
    /// Current coin count. The store adds bought coins here and persists them.
    /// </summary>
    public int nbrmoney;

    /// <summary>
    /// Shortfall set before opening the store. It decides which four coin packs are offered.
    /// </summary>
    public int neededmoney;

    /// <summary>
    /// While true, the coin store overlay is shown. The store clears it on exit or after crediting
    /// a purchase.
    /// </summary>
    public bool moneycameraover;

    public bool buypower5car;

    public bool scaleloop;

    public float t;

    private int nbrtouch;

    private string platforme;

    private bool touchcontrol;

    private RaycastHit2D hit;

    public virtual void Start()
    {
        platforme = string.Empty + Application.platform;
        if (platforme == "Android" || platforme == "IPhonePlayer") touchcontrol = true;
        // Always loads the bmw-x5m prefab as the displayed car. It relies on selectedcar already
        // being found in Main.
        objectselectedcar = (GameObject) Instantiate(Resources.Load(string.Concat("voitures", "/bmw-x5m")), selectedcar.transform.position, Quaternion.identity);
        ((moteur) objectselectedcar.GetComponent(typeof(moteur))).enabled = false;
        objectselectedcar.transform.parent = selectedcar.transform;
        // Lowers the car to y = -0.5 under its holder, while keeping its x and z.
        objectselectedcar.transform.position = new Vector3(objectselectedcar.transform.position.x, y: -0.5f, z: objectselectedcar.transform.position.z);
        // Renamed so other code can find the displayed car by a fixed name.
        objectselectedcar.transform.name = "voitureencours";
        ((MeshRenderer) todounlockcar.GetComponent(typeof(MeshRenderer))).sortingOrder = 100;
        @global.newmusic = 0;
        nbrmoney = PlayerPrefs.GetInt("nbrmoney");
        nbrlife = PlayerPrefs.GetInt("nbrlife");
        countrymap = PlayerPrefs.GetInt("countrymap");
        // No country chosen (a first run, or level 11 just won): the map opens on the first
        // country whose level 11 has no medal o, a or b yet.
        for (int i = 1; i <= 10; i++)
        {
            if (countrymap == 0)
            {
                levelstattab = PlayerPrefs.GetString("country" + i).Split(";"[0]);
                sublevelstattab = levelstattab[11].Split(","[0]);
                if (sublevelstattab[2] != "o" && sublevelstattab[2] != "a" && sublevelstattab[2] != "b") countrymap = i;
            }
        }
        // Record 0 of the country string is the country itself, records 1 to 11 its levels.
        countrystattab = PlayerPrefs.GetString("country" + countrymap).Split(";"[0]);
        subcountrystattab = countrystattab[0].Split(","[0]);
        playerpower = PlayerPrefs.GetInt("playerpower");
        if (playerpower == 0) playerpower = 1;
    }

    public virtual void Update()
    {
        // Lives: one back for each whole tempsattentelife seconds since startaddlife (seconds
        // since 1 January 2015, as the race stamps it), up to 5.
        if (nbrlife < 5)
        {
            timelife = (int) (Mathf.Floor((float) (System.DateTime.Now - new System.DateTime(2015, 1, 1, 0, 0, 0)).TotalSeconds) - PlayerPrefs.GetFloat("startaddlife"));
            if (timelife >= @global.tempsattentelife)
            {
                nbrlife++;
                PlayerPrefs.SetInt("nbrlife", nbrlife);
                if (nbrlife == 5) PlayerPrefs.SetFloat("startaddlife", 0);
                else PlayerPrefs.SetFloat("startaddlife", PlayerPrefs.GetFloat("startaddlife") + @global.tempsattentelife);
            }
        }
        // No input on the map while the store is over it.
        if (moneycameraover) return;
        //---clic ou touch
        nbrtouch = 0;
        if (this.touchcontrol == true)
            nbrtouch = Input.touchCount;
        else
            if (Input.GetMouseButtonDown(0)) nbrtouch = 1;
        for (int k = 0; k < nbrtouch; k++)
        {
            if (this.touchcontrol == true)
                hit = Physics2D.Raycast(Camera.main.camera.ScreenToWorldPoint(Input.GetTouch(k).position), Vector2.zero); else
                hit = Physics2D.Raycast(Camera.main.camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null)
            {
                if (this.touchcontrol)
                    if (Input.GetTouch(k).phase != TouchPhase.Began)
                    {
                        continue;
                    }
                // A level is open when it is the first one or when the level before it has a medal.
                for (int n = 1; n <= 11; n++)
                {
                    if (hit.collider.name == "levelbt" + n)
                    {
                        if (n > 1) sublevelstattab = countrystattab[n - 1].Split(","[0]);
                        if (n == 1 || sublevelstattab[2] == "o" || sublevelstattab[2] == "a" || sublevelstattab[2] == "b")
                        {
                            PlayerPrefs.SetInt("countrymap", countrymap);
                            PlayerPrefs.SetInt("numlevel", n);
                            PlayerPrefs.SetInt("playerpower", playerpower);
                            Application.LoadLevel("level");
                        }
                    }
                }
                // The padlock buys the country's power-5 car, at the price in field 10 of the
                // country record. Too few coins open the store with the shortfall.
                if (hit.collider.name == "cadenasbis")
                {
                    if (nbrmoney >= UnityScript.Lang.UnityBuiltins.parseInt(subcountrystattab[10]))
                    {
                        nbrmoney = nbrmoney - UnityScript.Lang.UnityBuiltins.parseInt(subcountrystattab[10]);
                        subcountrystattab[9] = "oui";
                        countrystattab[0] = string.Join(",", subcountrystattab);
                        PlayerPrefs.SetString("country" + countrymap, string.Join(";", countrystattab));
                        PlayerPrefs.SetInt("nbrmoney", nbrmoney);
                        playerpower = 5;
                    }
                    else
                    {
                        neededmoney = UnityScript.Lang.UnityBuiltins.parseInt(subcountrystattab[10]) - nbrmoney;
                        moneycameraover = true;
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
        monde = GameObject.Find("/cerclemonde/monde");
        cerclemonde = GameObject.Find("/cerclemonde");
        selectcountry = GameObject.Find("/selectcountry");
        levelmap = GameObject.Find("/levelmap");
        flechegauche = GameObject.Find("/selectedcar/flechegauche");
        flechedroite = GameObject.Find("/selectedcar/flechedroite");
        cadenasbis = GameObject.Find("/selectedcar/cadenasbis");
        todounlockcar = GameObject.Find("/selectedcar/cadenasbis/todounlockcar");
        flechecountry = GameObject.Find("/flechecountry");
        flechehaut = GameObject.Find("/flechecountry/flechehaut");
        flechebas = GameObject.Find("/flechecountry/flechebas");
        damiertransform = GameObject.Find("/cerclemonde/damier").transform;
        selectedcar = GameObject.Find("/selectedcar");
        todounlockcartab = new string[6];
        afflife = GameObject.Find("/levelmap/afflife");
        afftimelife = GameObject.Find("/levelmap/afflife/afftimelife");
        afftimelifebis = GameObject.Find("/levelmap/afflife/afftimelifebis");
        countrystattab = new string[20];
        subcountrystattab = new string[20];
        levelstattab = new string[20];
        sublevelstattab = new string[20];
        backwinalottrans = GameObject.Find("/levelmap/winalot/backwinalot").transform;
        affmoney = GameObject.Find("/levelmap/affmoney");
        affmoneybis = GameObject.Find("/levelmap/affmoney/affmoneybis");
    }
}
