using UnityEngine;

/// <summary>
/// The window in which the player picks the dragons of the same type to fuse into one dragon so it
/// evolves. The picks live in a DragonEvolution, made anew for each Setup; the evolve button evolves
/// the dragon when the picks are enough, closes the window and has the den list the dragons left.
/// </summary>
public class UIDragonEvolutionWindow : UIPopUpBase
{
    [SerializeField] private UIDragonEvolutionItemList itemList;
    [SerializeField] private UIButtonBase evolveButton;

    private DragonEvolution dragonEvolution;
    private IDragonLoadingData dragonData;

    protected override void InitializeComponents()
    {
        base.InitializeComponents();
        evolveButton.Pressed += OnEvolveButtonPressed;
    }

    protected override void OnDestroy()
    {
        evolveButton.Pressed -= OnEvolveButtonPressed;
        base.OnDestroy();
    }

    /// <summary>
    /// Lists the player's other dragons of the same current type, none of them picked.
    /// </summary>
    public void Setup(IDragonLoadingData dragonData)
    {
        this.dragonData = dragonData;
        dragonEvolution = new DragonEvolution();
        dragonEvolution.Initialize();
        titleLabel.Text = DragonHelpers.GetLocalizedDragonName(dragonData.Subtype, dragonData.Family);
        itemList.Setup(dragonEvolution.GetAvailableDragonsByType(dragonData).ConvertAll(d => (DragonLoadingData)d), dragonEvolution);
    }

    private void OnEvolveButtonPressed(IPressable button)
    {
        dragonEvolution.TryEvolve(dragonData, OnEvolved, null);
    }

    private void OnEvolved()
    {
        dragonEvolution.Clear();
        Close();
        Locator.UIForMyTown.ServiceLocator.GetService<UIDragonDen>().IsVisible = true;
    }
}
