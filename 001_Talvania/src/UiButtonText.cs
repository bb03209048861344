/*
 * Sets up a text button from PopUpButtonData, showing its label and button only when the data is
 * non-null and enabled, and copying the label key whenever data exists.
 */
using UnityEngine;

[AddComponentMenu("UI/Text Button")]
public class UIButtonText : UIButtonTextBase {
    public void Setup(PopUpButtonData data) {
        bool isDataValid = !(data == null);
        bool isEnabled = isDataValid && data.isEnabled;

        if (spriteText != null) {
            spriteText.gameObject.SetActive(isEnabled);
        }

        if (isDataValid) {
            LocalizationKey = data.label.localizationKey;
        }

        Hide(!isEnabled);
    }
}
