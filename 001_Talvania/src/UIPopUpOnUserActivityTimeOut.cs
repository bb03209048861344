using UnityEngine;

public class UIPopUpOnUserActivityTimeOut : UIPopUp {
    public override bool IsVisible {
        get {
            return isVisible;
        }

        set {
            // Setting false is ignored, so this pop-up cannot be hidden through this property.
            if (value) {
                isVisible = value;

                // Setting the GO as active ensures that OnSceneLoaded+Start etc functions are triggered!
                gameObject.SetActive(value);
            }
        }
    }
}
