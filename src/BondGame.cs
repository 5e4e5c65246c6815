/*
 * Runs the radar game screen through the static Instance. Open stores the chosen level and appends
 * that level's sprite set to listGirls. While scanning is on, each frame spins the scan ray,
 * orbits active radar slots around the radar and, on a timer, spawns a girl prefab into a random
 * free slot taken from girlsOnRadar. Target objects draw sprites from listGirls and later hand
 * both the sprite and the slot back. lastToggle keeps only one ToggleViewItem active at a time.
 */
using UnityEngine;
using System.Collections.Generic;

public class BondGame : MonoBehaviour {

    // Used for a singleton pattern.
    public static BondGame Instance;

    public GameObject gameContainer;
    public GameObject helpContainer;

    public Sprite scanOn;
    public Sprite scanOff;
    public UI2DSprite toggleScan;

    public int currentLevel = 0;

    public GameObject scanRay;
    public GameObject radar;
    public GameObject girlPrefab;

    public Sprite[] itemsType1;
    public Sprite[] itemsType2;
    public Sprite[] itemsType3;
    public Sprite[] itemsType4;
    public Sprite[] itemsType5;
    public Sprite[] itemsType6;
    public Sprite[] itemsType7;

    public List<Sprite> listGirls;

    public List<GameObject> girlsOnRadar;

    public Sprite[] itemsTypeMain;

    public GameObject arrowEmpty;

    public AudioClip radarSound;

    public UI2DSprite arrowSpr;

    // Use this for initialization
    void Awake() {
        Instance = this;
        // Keeps the screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start () {
        // The first spawn waits a full interval after start.
        timer = interval;
    }

    // Update is called once per frame
    void Update () {

        if (isScanning == true)
        {
            Scanning();
            
            RotatingTarget();

            SpawnGirl();
        }
    }

    public void Filling()
    {
        // Appends without clearing, so opening again adds another copy of the set; a level outside
        // 0 to 6 adds nothing.
        if (currentLevel == 0)
        {
            foreach (Sprite sp in itemsType1)
                listGirls.Add(sp);
        }

        else if (currentLevel == 1)
        {
            foreach (Sprite sp in itemsType2)
                listGirls.Add(sp);
        }

        else if (currentLevel == 2)
        {
            foreach (Sprite sp in itemsType3)
                listGirls.Add(sp);
        }

        else if (currentLevel == 3)
        {
            foreach (Sprite sp in itemsType4)
                listGirls.Add(sp);
        }

        else if (currentLevel == 4)
        {
            foreach (Sprite sp in itemsType5)
                listGirls.Add(sp);
        }

        else if (currentLevel == 5)
        {
            foreach (Sprite sp in itemsType6)
                listGirls.Add(sp);
        }

        else if (currentLevel == 6)
        {
            foreach (Sprite sp in itemsType7)
                listGirls.Add(sp);
        }
    }

    // Triggering scanner.
    public void ToggleScan()
    {
        scanRay.SetActive(!scanRay.activeSelf);

        isScanning = !isScanning;

        // The button shows scanOff while scanning; the radar sound uses the main loop (empty
        // postfix), so stopping it also cancels any pending delayed loop.
        if (isScanning)
        {
            toggleScan.sprite2D = scanOff;
            BondAudioPlayer.Instance.PlayLoopSound(radarSound);
        }
        else
        {
            toggleScan.sprite2D = scanOn;
            BondAudioPlayer.Instance.StopLoopSound();
        }
    }

    void Scanning()
    {
        // Turns by speed every frame without deltaTime, so the spin rate follows the frame rate.
        scanRay.transform.RotateAround(Vector3.forward, speed);
    }

    void RotatingTarget()
    {
        foreach (GameObject gObj in girlsOnRadar)
        {
            if (gObj.activeSelf)
                gObj.transform.RotateAround(radar.transform.position, Vector3.forward, speed * 10);
        }
    }

    public float speed;
    public float interval;
    private float timer;

    // Spawn girl.
    void SpawnGirl()
    {
        if (timer > 0)
            timer -= Time.deltaTime;

        else
        {
            // Int Range excludes the upper bound, so with 3 free slots rnd is 0, 1 or 2;
            // girlsOnRadar needs at least one entry when the timer runs out.
            int rnd = Random.Range(0, girlsOnRadar.Count);

            GameObject go = Instantiate(girlPrefab, girlsOnRadar[rnd].transform.position, Quaternion.identity) as GameObject;

            go.GetComponent<UI2DSprite>().sprite2D = itemsTypeMain[currentLevel];

            go.transform.parent = girlsOnRadar[rnd].transform;

            // Parenting keeps world scale, so local scale is reset to 1 to match the slot.
            go.transform.localScale = new Vector3(1, 1, 1);

            // Taking the slot off the free list keeps two girls from spawning in one slot; Target
            // adds it back when it expires.
            girlsOnRadar.Remove(girlsOnRadar[rnd]);

            timer = interval;
        }
    }

    public ToggleViewItem lastToggle;

    // Overwrite last toggle item.
    public void RewriteLastToggleViewItem(ToggleViewItem toggleView)
    {
        // Turning off the previous item calls its EnabledItem, which calls ClearLastToggleViewItem
        // and nulls lastToggle before it is replaced here.
        if (lastToggle != null && lastToggle != toggleView)
            lastToggle.EnabledItem();

        lastToggle = toggleView;
    }

    // Clear last toggle item.
    public void ClearLastToggleViewItem(ToggleViewItem toggleView)
    {
        // Clears only if the caller is the one recorded, so a stale item can't wipe a newer one.
        if (lastToggle == toggleView)
            lastToggle = null;
    }

    // Pull out the interstitial.
    public void ShowBanner()
    {
        // Skipped when no AdMob instance exists.
        if (AdMob.Instance)
            AdMob.Instance.ShowInterstitialBanner();
    }

    // Activated selected level indices.
    public void Open(int index)
    {
        // currentLevel must be set before Filling, which reads it; SpawnGirl also uses it to index
        // itemsTypeMain.
        currentLevel = index;

        Filling();
    }

    public void CloseHelp()
    {
        gameContainer.SetActive(true);
        helpContainer.SetActive(false);
    }

    public bool isScanning = false;
}
