/// <summary>
/// My-kingdom camera controller that also blocks pan, zoom or rotate when the tutorial settings ask
/// for it. SetSettings must run before any of these checks, since they read settings without a null
/// check.
/// </summary>
public class TutorialMyKingdomCameraBehavioursController : MyKingdomCameraBehavioursController
{
	#region Private
	private TutorialKingdomSettings settings;

	protected override bool CanPan { get { return base.CanPan && !settings.BlockPan; } }
	protected override bool CanZoom { get { return base.CanZoom && !settings.BlockZoom; } }
	protected override bool CanRotate { get { return base.CanRotate && !settings.BlockRotate; } }
	#endregion

	public static new TutorialMyKingdomCameraBehavioursController Instance
	{
		get { return CameraBehavioursController.Instance as TutorialMyKingdomCameraBehavioursController; }
	}

	public void SetSettings(TutorialKingdomSettings settings)
	{
		this.settings = settings;
	}
}
