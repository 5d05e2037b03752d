namespace Acme.Joys
{
    /// <summary>
    /// One input axis: a raw value set from a control and read back shaped.
    /// </summary>
    public interface IAxis
    {
    }
}
