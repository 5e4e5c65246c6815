/*
 * Drives the level-select screen. One panel in levels is shown at a time, SwitchLeft and
 * SwitchRight step levelIndex with wraparound, and LoadLevel hides the select screen and passes
 * levelIndex to BondGame.Open. It starts with the select screen shown and the first panel active.
 */
using UnityEngine;

public class BondSelectLevel : MonoBehaviour
{
    public static BondSelectLevel Instance;

    public GameObject levelSelectContainer;
    public GameObject gameContainer;

    public GameObject[] levels;
    public GameObject[] selectingLevels;
    public GameObject[] pointLevels;

    public GameObject activeLevel;

    public int levelIndex = 0;
    public int maxLevelIndex;
    public int prevLevelIndex;

    void Awake()
    {
        Instance = this;

        // levels must be non-empty; with 4 panels, maxLevelIndex is 3.
        maxLevelIndex = levels.Length - 1;

        levels[0].SetActive(true);
    }

	// Use this for initialization
	void Start () {
        ShowLevelSelect();
	}

    // Update is called once per frame
    void Update()
    {

    }

    public void SwitchLeft()
    {
        prevLevelIndex = levelIndex;

        // Wraps past the start: with maxLevelIndex 3, index 0 goes to 3.
        if (levelIndex == 0)
        {
            levelIndex = maxLevelIndex;
        }

        else
        {
            levelIndex--;
        }

        levels[prevLevelIndex].SetActive(false);

        levels[levelIndex].SetActive(true);
    }

    public void SwitchRight()
    {
        prevLevelIndex = levelIndex;

        levels[levelIndex].SetActive(false);

        // Wraps past the end: with maxLevelIndex 3, index 3 goes to 0.
        if (levelIndex == maxLevelIndex)
        {
            levelIndex = 0;
        }

        else
        {
            levelIndex++;
        }

        levels[prevLevelIndex].SetActive(false);

        levels[levelIndex].SetActive(true);
    }

    /// <summary>
    /// The SetLevel methods change only the index that LoadLevel passes on; the visible panel is
    /// not switched.
    /// </summary>
    public void SetLevel1()
    {
        levelIndex = 0;
    }

    public void SetLevel2()
    {
        levelIndex = 1;
    }

    public void SetLevel3()
    {
        levelIndex = 2;
    }

    public void SetLevel4()
    {
        levelIndex = 3;
    }

    public void SetLevel5()
    {
        levelIndex = 4;
    }

    public void ShowLevelSelect()
    {
        gameContainer.SetActive(false);

        levelSelectContainer.SetActive(true);
    }

    public void CloseLevelSelect()
    {
        gameContainer.SetActive(true);

        levelSelectContainer.SetActive(false);
    }

    public void LoadLevel()
    {
        CloseLevelSelect();

        // The index becomes BondGame.currentLevel, which picks both the sprite set and the
        // itemsTypeMain entry.
        BondGame.Instance.Open(levelIndex);

        levelSelectContainer.SetActive(false);

        gameContainer.SetActive(true);
    }
}
