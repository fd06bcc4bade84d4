namespace pelrivik.XamUtils.Controls
{
    /// <summary>
    /// The map the Android pages use; its own renderer draws the pins.
    /// </summary>
    public class SollevikCustomMap : TkPelrivikCustomMap
    {
    }
}
