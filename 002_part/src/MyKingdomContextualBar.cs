/*
 * Supplies the kingdom contextual bar with button entries set in the Inspector, each holding a
 * ContextualButtonType that the base class reads back as an int through Type.
 */
using UnityEngine;
[AddComponentMenu("UI/My Town Contextual Bar")]
[RequireComponent(typeof(UIBistateInteractivePanel))]
public class MyKingdomContextualBar : MyTownContextualBar
{
	[System.Serializable]
    public class DragonButtonInformation : ButtonInformation
    {
        [SerializeField]
        ContextualButtonType type;

        public override int Type
        {
            get { return (int)type; }
        }
    }

    [SerializeField]
    DragonButtonInformation[] buttonsInfo;

    public override MyTownContextualBar.ButtonInformation[] ButtonsInfo
    {
        get { return this.buttonsInfo; }
    }
}
