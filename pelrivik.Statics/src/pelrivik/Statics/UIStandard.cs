using Xamarin.Forms;

namespace pelrivik.Statics
{
    /// <summary>
    /// Sizes and paddings shared by the list and form pages.
    /// </summary>
    public static class UIStandard
    {
        public static readonly double LeftFontIconSize = 30;
        public static readonly double LeftSmallFontIconSize = 20;
        public static readonly double PrimaryTextSize = 16;
        public static readonly double listItemRightArrow = 20;
        public static readonly Thickness SidesPadding = new Thickness(20, 0);
        public static readonly Thickness SidesPaddingUnderMenue = new Thickness(20, 10, 20, 0);
    }
}
