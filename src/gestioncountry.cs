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
