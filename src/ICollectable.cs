/// <summary>
/// Something the player picks up by touching it.
/// </summary>
public interface ICollectable
{
    void Collect();
}
