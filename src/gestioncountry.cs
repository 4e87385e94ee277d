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
        ((MeshRenderer) todounlockcar.GetComponent(typeof(MeshRenderer))).sortingOrder = 100;
        @global.newmusic = 0;
        nbrmoney = PlayerPrefs.GetInt("nbrmoney");
        nbrlife = PlayerPrefs.GetInt("nbrlife");
        countrymap = PlayerPrefs.GetInt("countrymap");
        // No country chosen (a first run, or level 11 just won): the map opens on the first
        // country whose level 11 has no medal o, a or b yet, or on the last when all have one.
        for (int i = 1; i <= 10; i++)
        {
            if (countrymap == 0)
            {
                levelstattab = PlayerPrefs.GetString("country" + i).Split(";"[0]);
                sublevelstattab = levelstattab[11].Split(","[0]);
                if (sublevelstattab[2] != "o" && sublevelstattab[2] != "a" && sublevelstattab[2] != "b") countrymap = i;
            }
        }
        if (countrymap == 0) countrymap = 10;
        // The map opens on the car of the saved playerpower; Update loads the country and shows it.
        iobjectselectedcar = PlayerPrefs.GetInt("playerpower");
        if (iobjectselectedcar == 0) iobjectselectedcar = 1;
        changecountry = "oui";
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
        // The coins, the lives and, under 5, the time left to the next one (timelife may still
        // count lives given back above).
        ((TextMesh) affmoney.GetComponent(typeof(TextMesh))).text = "" + nbrmoney;
        ((TextMesh) affmoneybis.GetComponent(typeof(TextMesh))).text = "" + nbrmoney;
        ((TextMesh) afflife.GetComponent(typeof(TextMesh))).text = "" + nbrlife;
        ((TextMesh) afftimelife.GetComponent(typeof(TextMesh))).text = nbrlife < 5 ? String.Format("{0:00}:{1:00}", (@global.tempsattentelife - timelife % @global.tempsattentelife) / 60, (@global.tempsattentelife - timelife % @global.tempsattentelife) % 60) : string.Empty;
        ((TextMesh) afftimelifebis.GetComponent(typeof(TextMesh))).text = ((TextMesh) afftimelife.GetComponent(typeof(TextMesh))).text;
        // A country shown (at the start or by its arrows): its records, its name and how each of
        // its locked cars is won, the level whose newcar reward is that car's datacar index
        // (power + (countrymap - 1) * 5, as the race gives it) or the power-5 price. playerpower
        // starts again from the power-1 car, the shown car being checked next.
        if (changecountry != string.Empty)
        {
            // Record 0 of the country string is the country itself, records 1 to 11 its levels.
            countrystattab = PlayerPrefs.GetString("country" + countrymap).Split(";"[0]);
            subcountrystattab = countrystattab[0].Split(","[0]);
            ((TextMesh) selectcountry.GetComponent(typeof(TextMesh))).text = subcountrystattab[0];
            for (int p = 2; p <= 5; p++)
            {
                todounlockcartab[p] = p == 5 ? "Buy for " + subcountrystattab[10] + " coins" : string.Empty;
                for (int n = 1; n <= 11; n++)
                {
                    sublevelstattab = countrystattab[n].Split(","[0]);
                    if (sublevelstattab[11] == "newcar" && sublevelstattab[12] == "" + (p + countrymap * 5 - 5)) todounlockcartab[p] = "Win level " + n;
                }
            }
            playerpower = 1;
            changecar = "oui";
            changecountry = string.Empty;
        }
        // The shown car: the country's car (category in field 4) of power iobjectselectedcar. The
        // power-1 car, or one whose unlock flag (fields 6 to 9) is "oui", becomes playerpower; a
        // locked one shows the padlock (local x 0 shown, 20 hidden) and how it is won.
        if (changecar != string.Empty)
        {
            if (objectselectedcar != null) Destroy(objectselectedcar);
            for (int i = 0; i < @global.datacar.Length; i++)
                if (@global.datacar[i].categorie == subcountrystattab[4] && @global.datacar[i].power == iobjectselectedcar) objectselectedcar = (GameObject) Instantiate(Resources.Load(string.Concat("voitures/", @global.datacar[i].ressource)), selectedcar.transform.position, Quaternion.identity);
            ((moteur) objectselectedcar.GetComponent(typeof(moteur))).enabled = false;
            objectselectedcar.transform.parent = selectedcar.transform;
            // Lowers the car to y = -0.5 under its holder, while keeping its x and z.
            objectselectedcar.transform.position = new Vector3(objectselectedcar.transform.position.x, y: -0.5f, z: objectselectedcar.transform.position.z);
            // Renamed so other code can find the displayed car by a fixed name.
            objectselectedcar.transform.name = "voitureencours";
            if (iobjectselectedcar == 1 || subcountrystattab[iobjectselectedcar + 4] == "oui") playerpower = iobjectselectedcar;
            cadenasbis.transform.localPosition = new Vector3(x: playerpower == iobjectselectedcar ? 20 : 0, y: cadenasbis.transform.localPosition.y, z: cadenasbis.transform.localPosition.z);
            ((TextMesh) todounlockcar.GetComponent(typeof(TextMesh))).text = todounlockcartab[iobjectselectedcar];
            changecar = string.Empty;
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
                // The car arrows step through the country's five cars.
                if (hit.collider.name == "flechegauche" && iobjectselectedcar > 1)
                {
                    iobjectselectedcar--;
                    changecar = "oui";
                }
                if (hit.collider.name == "flechedroite" && iobjectselectedcar < 5)
                {
                    iobjectselectedcar++;
                    changecar = "oui";
                }
                // The country arrows: up to the next country, down to the one before, when it is
                // open (country 1, or the one before it has a medal on level 11).
                if ((hit.collider.name == "flechehaut" && countrymap < 10) || (hit.collider.name == "flechebas" && countrymap > 1))
                {
                    int c = hit.collider.name == "flechehaut" ? countrymap + 1 : countrymap - 1;
                    if (c > 1) sublevelstattab = PlayerPrefs.GetString("country" + (c - 1)).Split(";"[0])[11].Split(","[0]);
                    if (c == 1 || sublevelstattab[2] == "o" || sublevelstattab[2] == "a" || sublevelstattab[2] == "b")
                    {
                        countrymap = c;
                        changecountry = "oui";
                    }
                }
                // The padlock (shown over a locked car only) buys the country's power-5 car, at the
                // price in field 10 of the country record. Too few coins open the store with the
                // shortfall.
                if (hit.collider.name == "cadenasbis" && iobjectselectedcar == 5)
                {
                    if (nbrmoney >= UnityScript.Lang.UnityBuiltins.parseInt(subcountrystattab[10]))
                    {
                        nbrmoney = nbrmoney - UnityScript.Lang.UnityBuiltins.parseInt(subcountrystattab[10]);
                        subcountrystattab[9] = "oui";
                        countrystattab[0] = string.Join(",", subcountrystattab);
                        PlayerPrefs.SetString("country" + countrymap, string.Join(";", countrystattab));
                        PlayerPrefs.SetInt("nbrmoney", nbrmoney);
                        changecar = "oui";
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
