/*
 * Shows a localized loading tip. At Start, if the level loader reports a scene change, the change
 * is marked processed and the shared manager decides whether a new tip may be picked. A first-time
 * player gets index 0, while others get a random index from 1 upward. The chosen index is stored
 * in the manager, and Update rewrites the label from that stored index every frame.
 */
using UnityEngine;

public class LoadingScreenTooltip : MonoBehaviour
{
    [SerializeField] private UILabel tooltip;
    [SerializeField] private string[] tooltipsKeys;
    private LoadingScreenTooltipManager loadingScreenTooltipManager;
    private bool isFirstTimePlaying;
    private LevelLoader levelLoader;

    public bool IsVisible
    {
        get { return gameObject.activeSelf; }
        set { gameObject.SetActive(value); }
    }

    void Awake()
    {
        loadingScreenTooltipManager = FindObjectOfType<LoadingScreenTooltipManager>();
        levelLoader = LevelLoader.Instance;
    }

    void Start()
    {
        isFirstTimePlaying = DragonSessionInformation.Instance.IsFirstTimePlaying;

        VerifySceneChange();
    }

    void Update()
    {
        ShowLastTooltip();
    }

    void VerifySceneChange()
    {
        if (levelLoader.HasChangedScene)
        {
            levelLoader.OnChangeSceneTooltipProcessed();
            loadingScreenTooltipManager.ProcessChangeTooltip();
            ChangeTooltip();
        }
    }

    public void ChangeTooltip()
    {
        if (loadingScreenTooltipManager.CanChangeTooltip)
        {
            int indexTooltipToBeChanged = SetNewTootlip();
            loadingScreenTooltipManager.OnChangedTooltip(indexTooltipToBeChanged);
        }
        else
        {
            ShowLastTooltip();
        }
    }

    public void ShowLastTooltip()
    {
        int indexLast = loadingScreenTooltipManager.LastIndexTooltipChanged;
        // The stored index must lie within tooltipsKeys, so every tooltip reading this manager
        // needs a key list at least that long.
        string key = tooltipsKeys[indexLast];
        tooltip.Text = UITools.GetLocalizedCopy(key);
    }

    private int SetNewTootlip()
    {
        if (isFirstTimePlaying)
            return ChangeInitialTooltipLoadingMessage();
        else
            return ChangeRandomButInitialLoadingMessage();
    }

    private int ChangeRandomButInitialLoadingMessage()
    {
        // Random.Range with int bounds excludes the upper bound. With 4 keys it returns 1, 2 or 3,
        // never 0, which is reserved for first-time players.
        int randomIndex = Random.Range(1, tooltipsKeys.Length);
        string key = tooltipsKeys[randomIndex];
        tooltip.Text = UITools.GetLocalizedCopy(key);

        return randomIndex;
    }

    private int ChangeInitialTooltipLoadingMessage()
    {
        string key = tooltipsKeys[0];
        tooltip.Text = UITools.GetLocalizedCopy(key);

        return 0;
    }

}
