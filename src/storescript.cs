/*
 * Runs the coin store that slides over the country map or a race whenever that scene's controller
 * on the main camera (gestioncountry or gestionscript) sets moneycameraover, as gestioncountry
 * does when its padlock is tapped with too few coins. Update polls that flag each frame. On the
 * opening frame it lays out four packs sized to the controller's neededmoney, then shows either
 * the packs or a need-internet notice and turns taps into messages to the global object.
 * fnconnectok and addmoneyitem bring answers back: the first marks the store connected, the second
 * credits a pack's coins to the controller, saves them and closes the store.
 */
using System;
using UnityEngine;

[Serializable]
public class storescript : MonoBehaviour
{

    /// <summary>
    /// The camera the store is drawn by; taps on the store are cast through it rather than through
    /// Camera.main.
    /// </summary>
    private GameObject moneycamera;

    /// <summary>
    /// Root of the store panel: local y 0 shows it, y -10 hides it, and Update reads that y to know
    /// whether it still has to hide it.
    /// </summary>
    private GameObject guistore;

    /// <summary>
    /// Background whose texture offset scrolls while the store is open.
    /// </summary>
    private GameObject guistorefond;

    /// <summary>
    /// Holder of the pack buttons, at local x 0 when connected and x 20 otherwise, always the
    /// opposite of guistoreneedinternet.
    /// </summary>
    private GameObject guistoreitems;

    /// <summary>
    /// Notice shown at local x 0 while the store has no connection and pushed to x 20 once
    /// connected.
    /// </summary>
    private GameObject guistoreneedinternet;

    /// <summary>
    /// Set once the six paid packs' prices have been requested, so prixitem goes out once for the
    /// life of this component, not on every opening.
    /// </summary>
    private bool setprice;

    /// <summary>
    /// Set only by fnconnectok and never cleared here; until then pack taps are ignored and
    /// connectstore is sent again on every frame the store is open.
    /// </summary>
    private bool connectok;

    /// <summary>
    /// Read once in Start; "country" and "level" pick which controller the store reads and writes,
    /// and under any other scene name the store never opens and addmoneyitem does nothing.
    /// </summary>
    private string scenename;

    /// <summary>
    /// Coins still missing, copied from the controller on the opening frame; it picks which four
    /// packs are laid out.
    /// </summary>
    private int neededmoney;

    /// <summary>
    /// Scroll phase of the background, kept between 0 and 1 by wrapping.
    /// </summary>
    private float tguifond;

    private int nbrtouch;

    private string platforme;

    /// <summary>
    /// True on Android and iPhone, where every touch is read instead of the left mouse button.
    /// </summary>
    private bool touchcontrol;

    private RaycastHit2D hit;

    /// <summary>
    /// False until the opening frame's layout is done; cleared when the store is hidden, so the
    /// next opening lays out the packs and reports its view again.
    /// </summary>
    private bool storeenplace;

    /// <summary>
    /// Lets the first connectstore request go out once, as soon as the global object is ready, even
    /// while the store is closed.
    /// </summary>
    private bool demandeconnect;

    /// <summary>
    /// One second after opening; a pack tap counts only once Time.time is past it, so pack taps in
    /// the first second are ignored, while exit is not delayed.
    /// </summary>
    private float timetotouch;

    public virtual void Start()
    {
        // Application.platform is turned into its enum name and compared as a string.
        platforme = string.Empty + Application.platform;
        if (platforme == "Android" || platforme == "IPhonePlayer") touchcontrol = true;
        scenename = Application.loadedLevelName;
    }

    public virtual void Update()
    {
        // The first connectstore request waits for the global flag, since the message goes to the
        // global object found by name.
        if (@global.globalready == true && !demandeconnect)
        {
            GameObject.Find("/global(Clone)").SendMessage("connectstore", string.Empty);
            demandeconnect = true;
        }
        // The store is open while the current scene's controller has moneycameraover set; && binds
        // tighter than ||, so each scene name checks only its own controller.
        if (scenename == "country" && ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).moneycameraover == true || scenename == "level" && ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).moneycameraover == true)
        {
            // Time.deltaTime / 20 moves the offset one full texture width every 20 seconds; once
            // past 1 it drops by 1, so 1.02 becomes 0.02.
            tguifond += Time.deltaTime / 20;
            if (!(tguifond <= 1)) tguifond -= 1;
            guistorefond.renderer.material.SetTextureOffset("_MainTex", new Vector2(-tguifond, 0));
            // Opening frame only: raise the panel to y 0, start the one-second tap delay, report
            // the view and lay out the packs.
            if (!storeenplace)
            {
                guistore.transform.localPosition = new Vector3(guistore.transform.localPosition.x, y: 0, z: guistore.transform.localPosition.z);
                timetotouch = Time.time + 1;
                // The view reported tells whether the store opened with a connection or without
                // one.
                if (connectok == true)
                {
                    GameObject.Find("/global(Clone)").SendMessage("sendview", "store");
                }
                else
                {
                    GameObject.Find("/global(Clone)").SendMessage("sendview", "store nointernet");
                }
                storeenplace = true;
                // All seven packs are first parked at local y -10, out of view; the branch below
                // brings four of them back at y 0 and x 0.05, 2.55, 5.05 and 7.55, 2.5 apart.
                GameObject.Find("/moneycamera/store/items/xs_coins_pack").transform.localPosition = new Vector3(y: -10, x: GameObject.Find("/moneycamera/store/items/xs_coins_pack").transform.localPosition.x, z: GameObject.Find("/moneycamera/store/items/xs_coins_pack").transform.localPosition.z);
                GameObject.Find("/moneycamera/store/items/s_coins_pack").transform.localPosition = new Vector3(y: -10, x: GameObject.Find("/moneycamera/store/items/s_coins_pack").transform.localPosition.x, z: GameObject.Find("/moneycamera/store/items/s_coins_pack").transform.localPosition.z);
                GameObject.Find("/moneycamera/store/items/m_coins_pack").transform.localPosition = new Vector3(y: -10, x: GameObject.Find("/moneycamera/store/items/m_coins_pack").transform.localPosition.x, z: GameObject.Find("/moneycamera/store/items/m_coins_pack").transform.localPosition.z);
                GameObject.Find("/moneycamera/store/items/l_coins_pack").transform.localPosition = new Vector3(y: -10, x: GameObject.Find("/moneycamera/store/items/l_coins_pack").transform.localPosition.x, z: GameObject.Find("/moneycamera/store/items/l_coins_pack").transform.localPosition.z);
                GameObject.Find("/moneycamera/store/items/xl_coins_pack").transform.localPosition = new Vector3(y: -10, x: GameObject.Find("/moneycamera/store/items/xl_coins_pack").transform.localPosition.x, z: GameObject.Find("/moneycamera/store/items/xl_coins_pack").transform.localPosition.z);
                GameObject.Find("/moneycamera/store/items/xxl_coins_pack").transform.localPosition = new Vector3(y: -10, x: GameObject.Find("/moneycamera/store/items/xxl_coins_pack").transform.localPosition.x, z: GameObject.Find("/moneycamera/store/items/xxl_coins_pack").transform.localPosition.z);
                GameObject.Find("/moneycamera/store/items/facebookpost_coins_pack").transform.localPosition = new Vector3(y: -10, x: GameObject.Find("/moneycamera/store/items/facebookpost_coins_pack").transform.localPosition.x, z: GameObject.Find("/moneycamera/store/items/facebookpost_coins_pack").transform.localPosition.z);
                // neededmoney comes from the same controller that opened the store; gestioncountry
                // sets it to the price minus the coins held.
                if (scenename == "country")
                    neededmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).neededmoney;
                else
                    if (scenename == "level")
                        neededmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).neededmoney;
                // Four packs by shortfall: up to 20 shows the share pack first while
                // facebooksharecoins is 0, then xs, s and m; up to 70 xs to l; up to 300 s to xl;
                // above that m to xxl. A price of 500 with 150 coins needs 350, so m, l, xl and
                // xxl show; a shortfall of 15 once the share is claimed falls to xs, s, m and l.
                if (neededmoney <= 20 && PlayerPrefs.GetInt("facebooksharecoins") == 0)
                {
                    GameObject.Find("/moneycamera/store/items/facebookpost_coins_pack").transform.localPosition = new Vector2(0.05f, 0);
                    GameObject.Find("/moneycamera/store/items/xs_coins_pack").transform.localPosition = new Vector2(2.55f, 0);
                    GameObject.Find("/moneycamera/store/items/s_coins_pack").transform.localPosition = new Vector2(5.05f, 0);
                    GameObject.Find("/moneycamera/store/items/m_coins_pack").transform.localPosition = new Vector2(7.55f, 0);
                }
                else
                {
                    if (neededmoney <= 70)
                    {
                        GameObject.Find("/moneycamera/store/items/xs_coins_pack").transform.localPosition = new Vector2(0.05f, 0);
                        GameObject.Find("/moneycamera/store/items/s_coins_pack").transform.localPosition = new Vector2(2.55f, 0);
                        GameObject.Find("/moneycamera/store/items/m_coins_pack").transform.localPosition = new Vector2(5.05f, 0);
                        GameObject.Find("/moneycamera/store/items/l_coins_pack").transform.localPosition = new Vector2(7.55f, 0);
                    }
                    else
                    {
                        if (neededmoney <= 300)
                        {
                            GameObject.Find("/moneycamera/store/items/s_coins_pack").transform.localPosition = new Vector2(0.05f, 0);
                            GameObject.Find("/moneycamera/store/items/m_coins_pack").transform.localPosition = new Vector2(2.55f, 0);
                            GameObject.Find("/moneycamera/store/items/l_coins_pack").transform.localPosition = new Vector2(5.05f, 0);
                            GameObject.Find("/moneycamera/store/items/xl_coins_pack").transform.localPosition = new Vector2(7.55f, 0);
                        }
                        else
                        {
                            GameObject.Find("/moneycamera/store/items/m_coins_pack").transform.localPosition = new Vector2(0.05f, 0);
                            GameObject.Find("/moneycamera/store/items/l_coins_pack").transform.localPosition = new Vector2(2.55f, 0);
                            GameObject.Find("/moneycamera/store/items/xl_coins_pack").transform.localPosition = new Vector2(5.05f, 0);
                            GameObject.Find("/moneycamera/store/items/xxl_coins_pack").transform.localPosition = new Vector2(7.55f, 0);
                        }
                    }
                }
            }
            // Not connected: ask again every frame and show the need-internet notice in place of
            // the packs.
            if (!connectok)
            {
                GameObject.Find("/global(Clone)").SendMessage("connectstore", string.Empty);
                guistoreitems.transform.localPosition = new Vector3(x: 20, y: guistoreitems.transform.localPosition.y, z: guistoreitems.transform.localPosition.z);
                guistoreneedinternet.transform.localPosition = new Vector3(x: 0, y: guistoreneedinternet.transform.localPosition.y, z: guistoreneedinternet.transform.localPosition.z);
            }
            else
            {
                guistoreitems.transform.localPosition = new Vector3(x: 0, y: guistoreitems.transform.localPosition.y, z: guistoreitems.transform.localPosition.z);
                guistoreneedinternet.transform.localPosition = new Vector3(x: 20, y: guistoreneedinternet.transform.localPosition.y, z: guistoreneedinternet.transform.localPosition.z);
                // Prices are asked for the six paid packs only; the share pack gets no price
                // request.
                if (!setprice)
                {
                    GameObject.Find("/global(Clone)").SendMessage("prixitem", "xs_coins_pack");
                    GameObject.Find("/global(Clone)").SendMessage("prixitem", "s_coins_pack");
                    GameObject.Find("/global(Clone)").SendMessage("prixitem", "m_coins_pack");
                    GameObject.Find("/global(Clone)").SendMessage("prixitem", "l_coins_pack");
                    GameObject.Find("/global(Clone)").SendMessage("prixitem", "xl_coins_pack");
                    GameObject.Find("/global(Clone)").SendMessage("prixitem", "xxl_coins_pack");
                    setprice = true;
                }
            }
            // Input is read as on the map: every touch on mobile, otherwise a single click on the
            // frame the left button goes down.
            nbrtouch = 0;
            if (this.touchcontrol == true)
                nbrtouch = Input.touchCount;
            else
                if (Input.GetMouseButtonDown(0)) nbrtouch = 1;
            for (int a = 0; a < nbrtouch; a++)
            {
                // A zero-direction ray from the store camera's world point hits whatever 2D
                // collider lies under the finger or pointer.
                if (this.touchcontrol == true)
                    hit = Physics2D.Raycast(moneycamera.camera.ScreenToWorldPoint(Input.GetTouch(a).position), Vector2.zero); else
                    hit = Physics2D.Raycast(moneycamera.camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    // Only a touch that begins this frame counts, so a held finger does not act
                    // again on each frame.
                    if (this.touchcontrol)
                        if (Input.GetTouch(a).phase != TouchPhase.Began)
                        {
                            continue;
                        }
                    // Exit works with or without a connection: it plays the click under that
                    // scene's camera and clears the controller's flag, and the next frame's else
                    // branch then hides the panel.
                    if (hit.collider.name == "exit")
                    {
                        if (scenename == "country")
                        {
                            GameObject.Find("/Main Camera/sound/click").audio.Play();
                            ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).moneycameraover = false;
                        }
                        else
                            if (scenename == "level")
                            {
                                GameObject.Find("/guicamera/sound/click").audio.Play();
                                ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).moneycameraover = false;
                            }
                    }
                    // Each paid pack sends achatitem with its own name and reports it as a view;
                    // no coins are added here.
                    if (connectok == true)
                    {
                        if (hit.collider.name == "xs_coins_pack" && !(timetotouch >= Time.time))
                        {
                            GameObject.Find("/global(Clone)").SendMessage("achatitem", "xs_coins_pack");
                            GameObject.Find("/global(Clone)").SendMessage("sendview", "xs_coins_pack");
                        }
                        if (hit.collider.name == "s_coins_pack" && !(timetotouch >= Time.time))
                        {
                            GameObject.Find("/global(Clone)").SendMessage("achatitem", "s_coins_pack");
                            GameObject.Find("/global(Clone)").SendMessage("sendview", "s_coins_pack");
                        }
                        if (hit.collider.name == "m_coins_pack" && !(timetotouch >= Time.time))
                        {
                            GameObject.Find("/global(Clone)").SendMessage("achatitem", "m_coins_pack");
                            GameObject.Find("/global(Clone)").SendMessage("sendview", "m_coins_pack");
                        }
                        if (hit.collider.name == "l_coins_pack" && !(timetotouch >= Time.time))
                        {
                            GameObject.Find("/global(Clone)").SendMessage("achatitem", "l_coins_pack");
                            GameObject.Find("/global(Clone)").SendMessage("sendview", "l_coins_pack");
                        }
                        if (hit.collider.name == "xl_coins_pack" && !(timetotouch >= Time.time))
                        {
                            GameObject.Find("/global(Clone)").SendMessage("achatitem", "xl_coins_pack");
                            GameObject.Find("/global(Clone)").SendMessage("sendview", "xl_coins_pack");
                        }
                        if (hit.collider.name == "xxl_coins_pack" && !(timetotouch >= Time.time))
                        {
                            GameObject.Find("/global(Clone)").SendMessage("achatitem", "xxl_coins_pack");
                            GameObject.Find("/global(Clone)").SendMessage("sendview", "xxl_coins_pack");
                        }
                        if (hit.collider.name == "facebookpost_coins_pack" && !(timetotouch >= Time.time))
                        {
                            // The share pack is not bought. It is routed to its own handler on the
                            // global object, which calls addmoneyitem once the post is made.
                            GameObject.Find("/global(Clone)").SendMessage("facebookpost_coins_pack", string.Empty);
                            GameObject.Find("/global(Clone)").SendMessage("sendview", "facebookpost_coins_pack");
                        }
                    }
                }
            }
        }
        else
            if (guistore.transform.localPosition.y == 0)
            {
                guistore.transform.localPosition = new Vector3(guistore.transform.localPosition.x, y: -10, z: guistore.transform.localPosition.z);
                // Hidden again with the layout flag cleared, so the next opening recomputes the
                // packs from a fresh neededmoney; the y check lets this run once per closing.
                storeenplace = false;
            }
    }

    /// <summary>
    /// Credits a pack by name to the current scene's controller: xs 70, s 300, m 1000, l 3000, xl
    /// 9000, xxl 30000 and the share pack 20. The new total is saved to nbrmoney at once, and since
    /// the controller's own field changes too, gestioncountry's coin text shows it on its next
    /// Update.
    /// </summary>
    public virtual void addmoneyitem(string pack)
    {
        // Whatever the pack, even a name that matches none, the store is closed afterwards; a car
        // still has to be bought by a new padlock tap.
        if (scenename == "country")
        {
            if (pack == "xs_coins_pack")
            {
                ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney + 70;
                PlayerPrefs.SetInt("nbrmoney", ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney);
            }
            else
                if (pack == "s_coins_pack")
                {
                    ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney + 300;
                    PlayerPrefs.SetInt("nbrmoney", ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney);
                }
                else
                    if (pack == "m_coins_pack")
                    {
                        ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney + 1000;
                        PlayerPrefs.SetInt("nbrmoney", ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney);
                    }
                    else
                        if (pack == "l_coins_pack")
                        {
                            ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney + 3000;
                            PlayerPrefs.SetInt("nbrmoney", ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney);
                        }
                        else
                            if (pack == "xl_coins_pack")
                            {
                                ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney + 9000;
                                PlayerPrefs.SetInt("nbrmoney", ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney);
                            }
                            else
                                if (pack == "xxl_coins_pack")
                                {
                                    ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney + 30000;
                                    PlayerPrefs.SetInt("nbrmoney", ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney);
                                }
                                else
                                    if (pack == "facebookpost_coins_pack")
                                    {
                                        ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney = ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney + 20;
                                        PlayerPrefs.SetInt("nbrmoney", ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).nbrmoney);
                                        // The share pack is marked claimed, so later openings no
                                        // longer put it first.
                                        PlayerPrefs.SetInt("facebooksharecoins", 1);
                                    }
            ((gestioncountry) Camera.main.GetComponent(typeof(gestioncountry))).moneycameraover = false;
        }
        else
            if (scenename == "level")
            {
                // Same amounts in a race scene, written to gestionscript instead.
                if (pack == "xs_coins_pack")
                {
                    ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney + 70;
                    PlayerPrefs.SetInt("nbrmoney", ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney);
                }
                else
                    if (pack == "s_coins_pack")
                    {
                        ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney + 300;
                        PlayerPrefs.SetInt("nbrmoney", ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney);
                    }
                    else
                        if (pack == "m_coins_pack")
                        {
                            ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney + 1000;
                            PlayerPrefs.SetInt("nbrmoney", ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney);
                        }
                        else
                            if (pack == "l_coins_pack")
                            {
                                ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney + 3000;
                                PlayerPrefs.SetInt("nbrmoney", ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney);
                            }
                            else
                                if (pack == "xl_coins_pack")
                                {
                                    ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney + 9000;
                                    PlayerPrefs.SetInt("nbrmoney", ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney);
                                }
                                else
                                    if (pack == "xxl_coins_pack")
                                    {
                                        ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney + 30000;
                                        PlayerPrefs.SetInt("nbrmoney", ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney);
                                    }
                                    else
                                        if (pack == "facebookpost_coins_pack")
                                        {
                                            ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney = ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney + 20;
                                            PlayerPrefs.SetInt("nbrmoney", ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).nbrmoney);
                                            PlayerPrefs.SetInt("facebooksharecoins", 1);
                                        }
                ((gestionscript) Camera.main.GetComponent(typeof(gestionscript))).moneycameraover = false;
            }
    }

    /// <summary>
    /// Marks the store connected; the next frame the store is open then shows the packs and asks
    /// their prices.
    /// </summary>
    public virtual void fnconnectok()
    {
        connectok = true;
    }

    /// <summary>
    /// Looks up the store objects by their paths under /moneycamera; Update's layout, scrolling and
    /// raycasts all rely on these being found.
    /// </summary>
    public virtual void Main()
    {
        moneycamera = GameObject.Find("/moneycamera");
        guistore = GameObject.Find("/moneycamera/store");
        guistorefond = GameObject.Find("/moneycamera/store/guifond");
        guistoreitems = GameObject.Find("/moneycamera/store/items");
        guistoreneedinternet = GameObject.Find("/moneycamera/store/needinternet");
    }
}
