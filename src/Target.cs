/*
 * Timed radar blip. On Start it takes a random sprite out of BondGame's shared listGirls, so no
 * two live blips share one. After duration seconds it returns the sprite, puts its grandparent
 * slot back on girlsOnRadar and destroys its parent object.
 */
using UnityEngine;

public class Target : MonoBehaviour {

    private BondGame gm;

    public float duration;
    private float timer;

    void Start()
    {
        gm = BondGame.Instance;

        // listGirls must hold at least one sprite here.
        int rnd = Random.Range(0, gm.listGirls.Count);

        gameObject.GetComponent<UI2DSprite>().sprite2D = gm.listGirls[rnd];

        gm.listGirls.Remove(gm.listGirls[rnd]);
        

        timer = duration;
    }

    void Update()
    {
        if (timer > 0)
            timer -= Time.deltaTime;

        else
        {
            gm.listGirls.Add(gameObject.GetComponent<UI2DSprite>().sprite2D);

            gm.girlsOnRadar.Add(gameObject.transform.parent.gameObject.transform.parent.gameObject);

            Destroy(gameObject.transform.parent.gameObject);
        }
    }
}
