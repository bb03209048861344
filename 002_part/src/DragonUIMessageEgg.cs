/*
 * Pop-up that announces a newly bred egg. Awake builds one egg preview under the preview
 * container, and SetUp fills the title and that preview for a dragon type and stores the pop-up
 * data. Showing it plays fireworks and hearts on the VFX camera and registers it with the pop-up
 * behaviour. Accepting or closing hides it, clears every registered pop-up and runs the stored
 * accept callback at most once. SetUp only fills the preview once Awake has created it.
 */
using UnityEngine;

public class DragonUIMessageEgg : UIPopUpBase
{
    [SerializeField] private UIButtonText acceptButton;
    [SerializeField] private UIEggView eggViewPrefab;
    [SerializeField] private GameObject previewContainer;
    [SerializeField] private Vector3 scaleEggPreview = Vector3.one;

    private UIEggView eggView;
    
    public override bool IsVisible
    {
        get { return base.IsVisible; }
        set
        {
            // Writes the backing field directly instead of calling the base setter, then toggles
            // the GameObject itself.
            isVisible = value;            
            gameObject.SetActive(value);
            if (value)
            {
                DragonUI.VfxCamera.ShowFireworks();
                DragonUI.VfxCamera.ShowHearts();
            }
            if (value)
            {
                // Only showing registers here; removal happens through RemoveAll when the pop-up
                // is accepted.
                Locator.UIPopUpBehaviour.Add(this);
            }
        }
    }

    private DragonUIForMyKingdomBase DragonUI
    {
        get { return Locator.UIForMyTown as DragonUIForMyKingdomBase; }
    }

    private PopUpData Data { get; set; }

    
    public void SetUp(DragonType typeDragon, PopUpData data) 
    {
        // A null argument keeps the previously stored data, so an earlier accept callback stays in
        // effect.
        if (data != null)
        {
            Data = data;
        }
        
        titleLabel.Text = DragonHelpers.GetLocalizedEggType(typeDragon);

        if (eggView != null)
        {
            eggView.Setup(typeDragon, true, true, scaleEggPreview);
        }
    }

    public override void Close()
    {
        // Closing goes through the accept path, so it also runs the callback; when already hidden
        // nothing happens.
        if (IsVisible)
        {
            OnAcceptButtonPressed(null);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        if (acceptButton)
        {
            acceptButton.Pressed += OnAcceptButtonPressed;
        }

        // Created once per pop-up and reused by every later SetUp call.
        eggView = Instantiate(eggViewPrefab) as UIEggView;
        
        eggView.transform.parent = previewContainer.transform;
        eggView.transform.localPosition = Vector3.zero;
    }

    protected override void OnDestroy()
    {
        if (acceptButton)
        {
            acceptButton.Pressed -= OnAcceptButtonPressed;
        }
    }

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        // The pop-up starts inactive once its components are initialized.
        gameObject.SetActive(false);
    }

    private void OnAcceptButtonPressed(IPressable obj)
    {
        IsVisible = false;

        Locator.UIPopUpBehaviour.RemoveAll();

        // The callback is taken and cleared on the data before it is invoked, so a second accept
        // or Close with the same data finds null and does not run it again.
        System.Action callback = null;
        if (Data != null)
        {
            callback = Data.acceptButton.pressCallback;
            Data.acceptButton.pressCallback = null;
        }

        if (callback != null)
        {
            callback.Invoke();
        }
    }
}
