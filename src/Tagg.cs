// Values are used as tag names through ToString(); 0 is Untagged (no tag chosen), with Default and
// none as its other names. erase is not a tag: it switches off what the field would create.
public enum Tagg
{
    Untagged,
    Default = Untagged,
    none = Untagged,
    Respawn,
    Finish,
    Player,
    GameController,
    Box,
    Gold,
    erase
}
