namespace pelrivik.XamUtils.Interfaces
{
    /// <summary>
    /// Locks the screen's orientation (implemented by the head, resolved from the container).
    /// </summary>
    public interface IOrientationHandler
    {
        void ForcePortrait();

        void ForceLandscape();
    }
}
