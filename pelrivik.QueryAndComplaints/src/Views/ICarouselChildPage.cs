namespace pelrivik.QueryAndComplaints.Views
{
    /// <summary>
    /// Implemented by pages hosted in a carousel, which calls these as a child comes into view or
    /// leaves it.
    /// </summary>
    public interface ICarouselChildPage
    {
        void childAppearing();
        void childDissapearing();
    }
}
