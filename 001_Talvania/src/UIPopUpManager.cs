/*
 * Shows PopUpData on one of two UIPopUp views: a regular in-game pop-up and one that mimics a
 * platform dialog. Show reveals the regular pop-up only when it is hidden and logs a warning
 * otherwise. ShowNative on iPhone converts the data and passes it to EtceteraBridge's native
 * alert, while elsewhere it puts a simulated clone into the second view. Hide and IsPopUpVisible
 * concern only the regular pop-up.
 */
using UnityEngine;

/// <summary>
/// Manager responsible for displaying a pop-up, either an in-game one or a fake native one. Also controls the messages of
/// the ios native pop-up
/// </summary>
public sealed class UIPopUpManager : IUIPopUpDisplayer {
    // Offsets
    private Vector3 offsetPopupNative = new Vector3(0, 0, -1.0f);

    public UIPopUpManager(UIPopUp regularPopUp, UIPopUp nativePopUp) {
        PopUp = regularPopUp;
        SimulatedNativePopUp = nativePopUp;
        Vector3 parentPosition = SimulatedNativePopUp.transform.position;
        SimulatedNativePopUp.transform.position = new Vector3(parentPosition.x, parentPosition.y, parentPosition.z);
        // Shifts the simulated pop-up by -1 on local z from wherever it already sits.
        SimulatedNativePopUp.transform.localPosition = offsetPopupNative + SimulatedNativePopUp.transform.localPosition;
    }

    private UIPopUp PopUp { get; set; }
    private UIPopUp SimulatedNativePopUp { get; set; }

    public bool IsPopUpVisible {
        get {
            return PopUp.IsVisible;
        }
    }

    /// <summary>
    /// Leaves the simulated native view untouched.
    /// </summary>
    public void Hide() {
        if (PopUp.IsVisible) {
            PopUp.IsVisible = false;
        }
    }

    public void Show(PopUpData data) {
        Show(data, null, null);
    }

    /// <summary>
    /// A call while the pop-up is showing is dropped, not queued; the warning names the rejected
    /// pop-up by its formatted title.
    /// </summary>
    public void Show(PopUpData data, string[] titleReplacements, string[] descriptionReplacements) {
        if (!PopUp.IsVisible) {
            PopUp.IsVisible = true;
            PopUp.SetUp(data, titleReplacements, descriptionReplacements);
        } else {
            Debug.LogWarning("Trying to show  \"" + UITools.GetFormattedText(data.title.Text, titleReplacements) +
                             "\" pop-up, but a pop-up is already visible");
        }
    }

    public void ShowNative(PopUpData data) {
        ShowNative(data, null, null);
    }

    /// <summary>
    /// On iPhone the data is converted to a native form with an accept button and sent to the iOS
    /// overload; elsewhere the simulated view is filled before it becomes visible.
    /// </summary>
    public void ShowNative(PopUpData data, string[] titleReplacements, string[] descriptionReplacements) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            // use the native popup
            IosNativePopUpData nativeData = data.GetAsNativeWithAcceptButton();
            ShowNative(nativeData, titleReplacements, descriptionReplacements);
        } else if (!SimulatedNativePopUp.IsVisible) {
            // Show popup simulating a native one
            PopUpData simulatedClone = data.GetSimulatedNativeClone();
            SimulatedNativePopUp.SetUp(simulatedClone, titleReplacements, descriptionReplacements);
            SimulatedNativePopUp.IsVisible = true;
        } else {
            Debug.LogWarning("Trying to show several native-pop-up at the same time!");
        }
    }

    public void ShowNative(IosNativePopUpData data) {
        ShowNative(data, null, null);
    }

    /// <summary>
    /// Does nothing off iPhone; button labels and their actions are passed to the bridge together.
    /// </summary>
    public void ShowNative(IosNativePopUpData data, string[] titleReplacements, string[] descriptionReplacements) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            // show the native popup from the iOS bridge
            string title = data.title.GetFormattedText(titleReplacements);
            string description = data.description.GetFormattedText(descriptionReplacements);

            if (EtceteraBridge.Instance) {
                EtceteraBridge.Instance.ShowNativeAlert(title, description, data.ButtonsAsStrings, data.buttonActions);
            } else {
                Debug.LogWarning("TalvaniaBridge scene object wasn't found!");
            }
        }
    }
}
