/*
 * List item that, when switched on, becomes BondGame's single active item, scales its item in with
 * TweenScale and points ArrowScript at itself with a random distance; switching off reverses both.
 */
using UnityEngine;

public class ToggleViewItem : MonoBehaviour {

    private ArrowScript AS;
    private BondGame BG;

    public bool isActive;

    public GameObject item;
    private TweenScale itw;

	// Use this for initialization
	void Start () {
	    AS = ArrowScript.Instance;
        BG = BondGame.Instance;

        itw = item.gameObject.GetComponent<TweenScale>();
	}

    public void EnabledItem()
    {
        isActive = !isActive;

        if (isActive)
        {
            // Registering first turns off any other active item.
            BG.RewriteLastToggleViewItem(this);

            itw.PlayForward();

            AS.target = gameObject.transform;

            // Int Range excludes 1000, so the value is 0 to 999.
            AS.distCount = Random.Range(0, 1000);

            AS.ToggleDistContainer(true);
        }

        else if (!isActive)
        {
            BG.ClearLastToggleViewItem(this);

            itw.PlayReverse();

            AS.ToggleDistContainer(false);
        }
    }
}
