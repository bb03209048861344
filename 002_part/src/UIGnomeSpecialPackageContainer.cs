/*
 * Shows a package's localized description and refreshes its remaining-time label each frame until
 * the time runs out.
 */
using UnityEngine;

public class UIGnomeSpecialPackageContainer : UISpecialPackageContainerBase
{
    private const string PREFIX_PACKAGE_DESC = "SPECIAL_PACKAGE_DESC_";

    [SerializeField]
    private UILabel packageDescription;

    [SerializeField]
    private UILabel packageTimeLeft;

    public override void Setup(ISpecialPackage package)
    {
        base.Setup(package);

        // The lookup key joins the prefix and the package name, so each package needs its own
        // localized entry.
        packageDescription.Text = UITools.GetLocalizedCopy(PREFIX_PACKAGE_DESC + package.Name);
    }

    private void Update()
    {
        CheckTimeLeft();
    }

    private void CheckTimeLeft()
    {
        if (package != null && packageTimeLeft.IsVisible)
        {
            if (package.TimeLeft > 0)
            {
                packageTimeLeft.Text = UITools.SecondsToLocalizedString(package.TimeLeft, true);
            }
            else
            {
                // At zero the label is hidden, and the visibility check above then skips all later
                // updates.
                packageTimeLeft.IsVisible = false;
            }
        }
    }
}
