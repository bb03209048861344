/*
 * Drives an honor-requirement slider whose label shows the slider fraction scaled by maxValueHonor
 * in whole-percent steps. The label text is itself the value that GetHonorValue parses and
 * returns. Start refreshes the label, hooks the change callback, sets the slider default and,
 * after a short delay, moves the label onto the knob.
 */
using UnityEngine;

public class UIContainerHonorRequired : MonoBehaviour
{

    [SerializeField] private UISlider slider;
    [SerializeField] private UILabel titleLabel;
    [SerializeField] private UILabel honorValueLabel;
    [SerializeField] private Vector2 offsetHonorValueLabel;
    [SerializeField] private float maxValueHonor = 3000;
    [SerializeField] private float initialValue = 510;

    public int GetHonorValue {
        get {
            // Refreshes the label first so that the parsed number matches the current slider
            // position.
            UpdateLabelValues();
            return int.Parse(honorValueLabel.Text);
        }
    }

    // Use this for initialization
    void Start() {
        UpdateLabelValues();
        slider.SetValueChangedDelegate(OnValueChanged);
        Invoke(Helpers.NameOf(SetKnob), 0.001f);
        slider.defaultValue = initialValue / maxValueHonor;
    }

    public void SetValue(int newHonor) {
        // Stores the value as a fraction of maxValueHonor, for example 510 / 3000 = 0.17.
        slider.Value = newHonor / maxValueHonor;
        initialValue = newHonor;
    }

    private void SetKnob() {
        honorValueLabel.transform.parent = slider.GetKnob().transform;
        honorValueLabel.transform.localPosition = new Vector3(offsetHonorValueLabel.x, offsetHonorValueLabel.y, -0.1f);
    }

    public void Setup()
    {
        slider.GetKnob().spriteText = honorValueLabel;
    }

    private void OnValueChanged(IUIObject obj) {
        UpdateLabelValues();
    }

    private void UpdateLabelValues() {
        // Truncates to a whole percent. For example, 0.173 gives 17 and 3000 * 17 / 100 = 510, so
        // values move in steps of maxValueHonor / 100.
        int intValue = (int) (slider.Value*100);
        honorValueLabel.Text = CalculateValue(intValue).ToString();
    }

    private int CalculateValue(int porcent) {
        // The product is cast to int before integer division. A zero or negative maximum yields 0.
        if (maxValueHonor > 0) return (int) (maxValueHonor*porcent)/100;
        return 0;
    }
}
