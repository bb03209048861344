// Stand-in for EZ GUI (UI kit): the knob of a slider, a button that can carry a label.

public class UIScrollKnob : UIButton
{
}
