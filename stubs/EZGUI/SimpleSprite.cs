// Stand-in for EZ GUI (UI kit): a plain sprite with size, colour and hidden state.

public class SimpleSprite : SpriteRoot
{
}
