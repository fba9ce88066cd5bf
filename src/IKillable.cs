/// <summary>
/// Something that can be removed from play.
/// </summary>
public interface IKillable
{
    void Kill();
}
