/*
 * Builds the warp hub from saved progress and keeps the player nearby. Start reads PlayerPrefs
 * flags, where 1 means done and a missing key reads as 0. It uses them to show collected cans,
 * color dimensions and colors, to open portals by the warpTotal count, and to show the terminal
 * only when every flag is set. FixedUpdate pulls back the player found in Start whenever they
 * stray past the distance limit.
 */
using UnityEngine;

public class WarpZone : MonoBehaviour
{
    GameObject player;
    /// <summary>
    /// Radius, in world units, beyond which the pull starts.
    /// </summary>
    float playerDistanceLimit;
    /// <summary>
    /// Multiplier on the full offset to the zone center, applied as acceleration.
    /// </summary>
    float playerReturnForce;
    /// <summary>
    /// Indexed by warp number 1 to 36, so it needs at least 37 entries; entry 0 is not touched
    /// here.
    /// </summary>
    public GameObject[] cans;
    /// <summary>
    /// Entries 1 to 18 follow the cd flags. Entry 19 appears when win36 and all 18 cd flags are
    /// set, and entry 20 when any cd flag is set, so at least 21 entries are needed.
    /// </summary>
    public GameObject[] cds;
    /// <summary>
    /// Entry i follows color flag i from 1 to 10, plus entry 0 for picker position 0, so at least
    /// 11 entries are needed.
    /// </summary>
    public GameObject[] colors;
    /// <summary>
    /// Lock labels, hidden once the matching warp is done or its portal opens.
    /// </summary>
    public GameObject text10;
    public GameObject text15;
    public GameObject text20;
    public GameObject text25;
    public GameObject text30;
    public GameObject text35;
    public GameObject text36;
    /// <summary>
    /// Portals opened by progress; a portal whose warp is already done is not activated here.
    /// </summary>
    public GameObject portal5;
    public GameObject portal10;
    public GameObject portal15;
    public GameObject portal20;
    public GameObject portal25;
    public GameObject portal30;
    public GameObject portal35;
    public GameObject portal36;
    /// <summary>
    /// Its y position holds the selected color id, as written by WarpZoneColorPicker; Start
    /// replaces any inspector value with the object named ColorPicker.
    /// </summary>
    public GameObject colorPicker;
    /// <summary>
    /// Shown only when all 100 flags are set: win1 to win36, cd1 to cd18, warp1 to warp36 and
    /// color1 to color10. The &amp;&amp; chain stops reading at the first unset flag.
    /// </summary>
    public GameObject terminal;

    public WarpZone()
    {
        playerDistanceLimit = 250f;
        playerReturnForce = 5f;
    }

    /// <summary>
    /// With the limit at 250 and force 5, a player 300 units out gets an acceleration of 1500
    /// toward the center. That is 5 times the whole offset and not only the 50 beyond the limit, so
    /// the pull grows with distance.
    /// </summary>
    public virtual void FixedUpdate()
    {
        //Player is out of bounds
        if (Vector3.Distance(player.transform.position, transform.position) > playerDistanceLimit)
            player.GetComponent<Rigidbody>().AddForce((transform.position - player.transform.position) * playerReturnForce, ForceMode.Acceleration);
    }

    /// <summary>
    /// Runs once, so the hub reflects the flags as saved when the scene starts.
    /// </summary>
    public virtual void Start()
    {
        // Found by name, so the player object must be called Jessica and be active at Start.
        player = GameObject.Find("Jessica");
        colorPicker = GameObject.Find("ColorPicker");
        
        //Unlockable cans and colors
        for (int i = 1; i <= 36; ++i)
        {
            //Cans
            if (PlayerPrefs.GetInt("warp" + i, 0) == 1)
                cans[i].SetActive(true);

            //ColorDimensions
            if (i <= 18)
            {
                // Inside the 1 to 36 loop that turns on each collected can, the cd and color
                // checks run only for i up to 18 and up to 10, using the same index.
                if (PlayerPrefs.GetInt("cd" + i, 0) == 1)
                    cds[i].SetActive(true);

                //Colors
                if (i <= 10)
                {
                    if (PlayerPrefs.GetInt("color" + i, 0) == 1)
                    {
                        // The selected color stays hidden: with the picker at y = 4, color 4 is
                        // not shown even if unlocked. Float equality works because the y is set
                        // from an integer id.
                        if (colorPicker.transform.position.y != i)
                            colors[i].SetActive(true);
                    }
                }
            }
        }

        //Warps
        if (PlayerPrefs.GetInt("warp5", 0) != 1)
            portal5.SetActive(true);

        // Portal 5 opens while warp5 is not done. For the later portals, a done warp only hides
        // its label; otherwise the label is swapped for the portal once warpTotal reaches 2, 3, 4,
        // 5, 6, 7 or, for 36, 10.
        if (PlayerPrefs.GetInt("warp10", 0) == 1)
            text10.SetActive(false);
        else
        {
            // For example, warpTotal 3 with warp10 and warp15 unset opens portals 10 and 15 but
            // leaves text20, which needs 4.
            if (PlayerPrefs.GetInt("warpTotal", 0) >= 2)
            {
                text10.SetActive(false);
                portal10.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("warp15", 0) == 1)
            text15.SetActive(false);
        else
        {
            if (PlayerPrefs.GetInt("warpTotal", 0) >= 3)
            {
                text15.SetActive(false);
                portal15.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("warp20", 0) == 1)
            text20.SetActive(false);
        else
        {
            if (PlayerPrefs.GetInt("warpTotal", 0) >= 4)
            {
                text20.SetActive(false);
                portal20.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("warp25", 0) == 1)
            text25.SetActive(false);
        else
        {
            if (PlayerPrefs.GetInt("warpTotal", 0) >= 5)
            {
                text25.SetActive(false);
                portal25.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("warp30", 0) == 1)
            text30.SetActive(false);
        else
        {
            if (PlayerPrefs.GetInt("warpTotal", 0) >= 6)
            {
                text30.SetActive(false);
                portal30.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("warp35", 0) == 1)
            text35.SetActive(false);
        else
        {
            if (PlayerPrefs.GetInt("warpTotal", 0) >= 7)
            {
                text35.SetActive(false);
                portal35.SetActive(true);
            }
        }

        if (PlayerPrefs.GetInt("warp36", 0) == 1)
            text36.SetActive(false);
        else
        {
            if (PlayerPrefs.GetInt("warpTotal", 0) >= 10)
            {
                text36.SetActive(false);
                portal36.SetActive(true);
            }
        }

        //Color dimensions condition
        if (PlayerPrefs.GetInt("win36", 0) == 1 && PlayerPrefs.GetInt("cd1", 0) == 1 && PlayerPrefs.GetInt("cd2", 0) == 1 && PlayerPrefs.GetInt("cd3", 0) == 1 && PlayerPrefs.GetInt("cd4", 0) == 1 && PlayerPrefs.GetInt("cd5", 0) == 1 && PlayerPrefs.GetInt("cd6", 0) == 1 && PlayerPrefs.GetInt("cd7", 0) == 1 && PlayerPrefs.GetInt("cd8", 0) == 1 && PlayerPrefs.GetInt("cd9", 0) == 1 && PlayerPrefs.GetInt("cd10", 0) == 1 && PlayerPrefs.GetInt("cd11", 0) == 1 && PlayerPrefs.GetInt("cd12", 0) == 1 && PlayerPrefs.GetInt("cd13", 0) == 1 && PlayerPrefs.GetInt("cd14", 0) == 1 && PlayerPrefs.GetInt("cd15", 0) == 1 && PlayerPrefs.GetInt("cd16", 0) == 1 && PlayerPrefs.GetInt("cd17", 0) == 1 && PlayerPrefs.GetInt("cd18", 0) == 1)
            cds[19].SetActive(true);

        //Prism stepping stone condition
        if (PlayerPrefs.GetInt("cd1", 0) == 1 || PlayerPrefs.GetInt("cd2", 0) == 1 || PlayerPrefs.GetInt("cd3", 0) == 1 || PlayerPrefs.GetInt("cd4", 0) == 1 || PlayerPrefs.GetInt("cd5", 0) == 1 || PlayerPrefs.GetInt("cd6", 0) == 1 || PlayerPrefs.GetInt("cd7", 0) == 1 || PlayerPrefs.GetInt("cd8", 0) == 1 || PlayerPrefs.GetInt("cd9", 0) == 1 || PlayerPrefs.GetInt("cd10", 0) == 1 || PlayerPrefs.GetInt("cd11", 0) == 1 || PlayerPrefs.GetInt("cd12", 0) == 1 || PlayerPrefs.GetInt("cd13", 0) == 1 || PlayerPrefs.GetInt("cd14", 0) == 1 || PlayerPrefs.GetInt("cd15", 0) == 1 || PlayerPrefs.GetInt("cd16", 0) == 1 || PlayerPrefs.GetInt("cd17", 0) == 1 || PlayerPrefs.GetInt("cd18", 0) == 1)
            cds[20].SetActive(true);

        //Color picker condition
        if (PlayerPrefs.GetInt("color1", 0) == 1 || PlayerPrefs.GetInt("color2", 0) == 1 || PlayerPrefs.GetInt("color3", 0) == 1 || PlayerPrefs.GetInt("color4", 0) == 1 || PlayerPrefs.GetInt("color5", 0) == 1 || PlayerPrefs.GetInt("color6", 0) == 1 || PlayerPrefs.GetInt("color7", 0) == 1 || PlayerPrefs.GetInt("color8", 0) == 1 || PlayerPrefs.GetInt("color9", 0) == 1 || PlayerPrefs.GetInt("color10", 0) == 1)
        {
            // The entry for position 0 appears once any color is unlocked, unless the picker
            // already sits at 0.
            if (colorPicker.transform.position.y != 0)
                colors[0].SetActive(true);
        }

        //Game won condition
        if (PlayerPrefs.GetInt("win1", 0) == 1 && PlayerPrefs.GetInt("win2", 0) == 1 && PlayerPrefs.GetInt("win3", 0) == 1 && PlayerPrefs.GetInt("win4", 0) == 1 && PlayerPrefs.GetInt("win5", 0) == 1 && PlayerPrefs.GetInt("win6", 0) == 1 && PlayerPrefs.GetInt("win7", 0) == 1 && PlayerPrefs.GetInt("win8", 0) == 1 && PlayerPrefs.GetInt("win9", 0) == 1 && PlayerPrefs.GetInt("win10", 0) == 1 && PlayerPrefs.GetInt("win11", 0) == 1 && PlayerPrefs.GetInt("win12", 0) == 1 && PlayerPrefs.GetInt("win13", 0) == 1 && PlayerPrefs.GetInt("win14", 0) == 1 && PlayerPrefs.GetInt("win15", 0) == 1 && PlayerPrefs.GetInt("win16", 0) == 1 && PlayerPrefs.GetInt("win17", 0) == 1 && PlayerPrefs.GetInt("win18", 0) == 1 && PlayerPrefs.GetInt("win19", 0) == 1 && PlayerPrefs.GetInt("win20", 0) == 1 && PlayerPrefs.GetInt("win21", 0) == 1 && PlayerPrefs.GetInt("win22", 0) == 1 && PlayerPrefs.GetInt("win23", 0) == 1 && PlayerPrefs.GetInt("win24", 0) == 1 && PlayerPrefs.GetInt("win25", 0) == 1 && PlayerPrefs.GetInt("win26", 0) == 1 && PlayerPrefs.GetInt("win27", 0) == 1 && PlayerPrefs.GetInt("win28", 0) == 1 && PlayerPrefs.GetInt("win29", 0) == 1 && PlayerPrefs.GetInt("win30", 0) == 1 && PlayerPrefs.GetInt("win31", 0) == 1 && PlayerPrefs.GetInt("win32", 0) == 1 && PlayerPrefs.GetInt("win33", 0) == 1 && PlayerPrefs.GetInt("win34", 0) == 1 && PlayerPrefs.GetInt("win35", 0) == 1 && PlayerPrefs.GetInt("win36", 0) == 1 && PlayerPrefs.GetInt("cd1", 0) == 1 && PlayerPrefs.GetInt("cd2", 0) == 1 && PlayerPrefs.GetInt("cd3", 0) == 1 && PlayerPrefs.GetInt("cd4", 0) == 1 && PlayerPrefs.GetInt("cd5", 0) == 1 && PlayerPrefs.GetInt("cd6", 0) == 1 && PlayerPrefs.GetInt("cd7", 0) == 1 && PlayerPrefs.GetInt("cd8", 0) == 1 && PlayerPrefs.GetInt("cd9", 0) == 1 && PlayerPrefs.GetInt("cd10", 0) == 1 && PlayerPrefs.GetInt("cd11", 0) == 1 && PlayerPrefs.GetInt("cd12", 0) == 1 && PlayerPrefs.GetInt("cd13", 0) == 1 && PlayerPrefs.GetInt("cd14", 0) == 1 && PlayerPrefs.GetInt("cd15", 0) == 1 && PlayerPrefs.GetInt("cd16", 0) == 1 && PlayerPrefs.GetInt("cd17", 0) == 1 && PlayerPrefs.GetInt("cd18", 0) == 1 && PlayerPrefs.GetInt("warp1", 0) == 1 && PlayerPrefs.GetInt("warp2", 0) == 1 && PlayerPrefs.GetInt("warp3", 0) == 1 && PlayerPrefs.GetInt("warp4", 0) == 1 && PlayerPrefs.GetInt("warp5", 0) == 1 && PlayerPrefs.GetInt("warp6", 0) == 1 && PlayerPrefs.GetInt("warp7", 0) == 1 && PlayerPrefs.GetInt("warp8", 0) == 1 && PlayerPrefs.GetInt("warp9", 0) == 1 && PlayerPrefs.GetInt("warp10", 0) == 1 && PlayerPrefs.GetInt("warp11", 0) == 1 && PlayerPrefs.GetInt("warp12", 0) == 1 && PlayerPrefs.GetInt("warp13", 0) == 1 && PlayerPrefs.GetInt("warp14", 0) == 1 && PlayerPrefs.GetInt("warp15", 0) == 1 && PlayerPrefs.GetInt("warp16", 0) == 1 && PlayerPrefs.GetInt("warp17", 0) == 1 && PlayerPrefs.GetInt("warp18", 0) == 1 && PlayerPrefs.GetInt("warp19", 0) == 1 && PlayerPrefs.GetInt("warp20", 0) == 1 && PlayerPrefs.GetInt("warp21", 0) == 1 && PlayerPrefs.GetInt("warp22", 0) == 1 && PlayerPrefs.GetInt("warp23", 0) == 1 && PlayerPrefs.GetInt("warp24", 0) == 1 && PlayerPrefs.GetInt("warp25", 0) == 1 && PlayerPrefs.GetInt("warp26", 0) == 1 && PlayerPrefs.GetInt("warp27", 0) == 1 && PlayerPrefs.GetInt("warp28", 0) == 1 && PlayerPrefs.GetInt("warp29", 0) == 1 && PlayerPrefs.GetInt("warp30", 0) == 1 && PlayerPrefs.GetInt("warp31", 0) == 1 && PlayerPrefs.GetInt("warp32", 0) == 1 && PlayerPrefs.GetInt("warp33", 0) == 1 && PlayerPrefs.GetInt("warp34", 0) == 1 && PlayerPrefs.GetInt("warp35", 0) == 1 && PlayerPrefs.GetInt("warp36", 0) == 1 && PlayerPrefs.GetInt("color1", 0) == 1 && PlayerPrefs.GetInt("color2", 0) == 1 && PlayerPrefs.GetInt("color3", 0) == 1 && PlayerPrefs.GetInt("color4", 0) == 1 && PlayerPrefs.GetInt("color5", 0) == 1 && PlayerPrefs.GetInt("color6", 0) == 1 && PlayerPrefs.GetInt("color7", 0) == 1 && PlayerPrefs.GetInt("color8", 0) == 1 && PlayerPrefs.GetInt("color9", 0) == 1 && PlayerPrefs.GetInt("color10", 0) == 1)
            terminal.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
