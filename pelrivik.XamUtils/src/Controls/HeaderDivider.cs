namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// The thin line under a card's heading.
    /// </summary>
    public class HeaderDivider : FooterDivider
    {
    }
}
