using UnityEngine;

/// <summary>
/// Arrow singleton. It turns to point at the enlarged marker and shows its distance.
/// </summary>
public class ArrowScript : MonoBehaviour
{
    public static ArrowScript Instance;

    public Transform target;

    public int distCount;

    public GameObject distContainer;
    public UILabel distLabel;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // The target is gone once its marker expires.
        if (target)
        {
            Vector3 dir = target.position - transform.position;

            transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
        }
    }

    public void ToggleDistContainer(bool flag)
    {
        distContainer.SetActive(flag);

        if (flag)
            distLabel.text = distCount.ToString();
    }
}
