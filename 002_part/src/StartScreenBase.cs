/*
 * Base class for startup screens. It finds the loading tooltip on Awake and counts steps on the
 * global progress loader. It also downloads asset bundles in a coroutine, then calls the subclass
 * hook OnFinishDownloadAssetBundles.
 */
using System.Collections;
using UnityEngine;

public abstract class StartScreenBase : MonoBehaviour
{
	protected LoadingScreenTooltip loadingLabel;

	protected ProgressLoaderGame Loader
	{
		get
		{
			return Locator.ProgressLoader;
		}
	}

	private void Awake()
	{
		// A LoadingScreenTooltip must exist in the scene, or the next line throws.
		this.loadingLabel = FindObjectOfType<LoadingScreenTooltip>();
		this.loadingLabel.ShowLastTooltip();
	}

	protected void UnregisterEvents(ServiceBase service)
	{
        service.SucceededEvent -= this.OnServiceSucceded;
        service.FailedEvent -= this.UnregisterEvents;
	}

	protected virtual void OnServiceSucceded(ServiceBase service)
	{
		this.UnregisterEvents(service);
	}

	protected virtual void Start()
	{
		// Start adds one step to the total and StartScreen marks one step done, so subclasses that
		// make extra requests must raise Total for each of them.
		this.Loader.Total++;
		this.StartScreen();
	}

	protected virtual void StartScreen()
	{
		this.Loader.Current++;
	}

	protected void DownloadAssetBundels()
	{
		this.StartCoroutine(this.WaitForDownloadAssetBundles());
	}

	private IEnumerator WaitForDownloadAssetBundles()
	{
		AssetBundleLoader loader = Locator.AssetLoader;
		yield return this.StartCoroutine(loader.DownloadAssetBundles());
		// Runs only after the bundle download coroutine has finished.
		this.loadingLabel.ShowLastTooltip();
		OnFinishDownloadAssetBundles();
	}

	protected abstract void OnFinishDownloadAssetBundles();
}
