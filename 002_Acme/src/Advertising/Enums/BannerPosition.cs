namespace Acme.Advertising.Enums
{
    /// <summary>
    /// Where on the screen a banner stands.
    /// </summary>
    public enum BannerPosition
    {
        Middle
    }
}
