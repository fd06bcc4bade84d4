#pragma warning disable 1591

namespace pelrivik.EmployeeApp.Droid
{
    // The declarations of Resource.designer.cs (the build's generated resource ids): that file
    // keeps the styleable arrays' values, this one declares them, and the drawable the
    // notifications show. The ids are Android's aapt numbering (0x7f02… for drawables).
    public partial class Resource
    {
        public partial class Drawable
        {
            // A blank placeholder image stands under this id.
            public const int SapsLogo = 2130837504;
        }

        public partial class Styleable
        {
            /// <summary>
            /// None of these arrays has an initializer in this file, so each one reads null until
            /// it is assigned.
            /// </summary>
            public static int[] ActionBar;
            public static int[] ActionBarLayout;
            public static int[] ActionMenuItemView;
            public static int[] ActionMode;
            public static int[] ActivityChooserView;
            public static int[] AlertDialog;
            public static int[] AppBarLayout;
            public static int[] AppBarLayout_LayoutParams;
            public static int[] AppCompatImageView;
            public static int[] AppCompatTextView;
            public static int[] AppCompatTheme;
            public static int[] BottomSheetBehavior_Params;
            public static int[] ButtonBarLayout;
            public static int[] CardView;
            public static int[] CirclePageIndicator;
            public static int[] CollapsingAppBarLayout_LayoutParams;
            public static int[] CollapsingToolbarLayout;
            public static int[] CompoundButton;
            public static int[] CoordinatorLayout;
            public static int[] CoordinatorLayout_LayoutParams;
            public static int[] DesignTheme;
            public static int[] DrawerArrowToggle;
            public static int[] FloatingActionButton;
            public static int[] FloatingActionMenu;
            public static int[] ForegroundLinearLayout;
            public static int[] LinearLayoutCompat;
            public static int[] LinearLayoutCompat_Layout;
            public static int[] ListPopupWindow;
            public static int[] LoadingImageView;
            public static int[] MapAttrs;
            public static int[] MediaRouteButton;
            public static int[] MenuGroup;
            public static int[] MenuItem;
            public static int[] MenuView;
            public static int[] NavigationView;
            public static int[] PopupWindow;
            public static int[] PopupWindowBackgroundState;
            public static int[] ProgressWheel;
            public static int[] RecyclerView;
            public static int[] ScrimInsetsFrameLayout;
            public static int[] ScrollingViewBehavior_Params;
            public static int[] SearchView;
            public static int[] SignInButton;
            public static int[] SnackbarLayout;
            public static int[] Spinner;
            public static int[] SwitchCompat;
            public static int[] TabItem;
            public static int[] TabLayout;
            public static int[] TextAppearance;
            public static int[] TextInputLayout;
            public static int[] Toolbar;
            public static int[] View;
            public static int[] ViewBackgroundHelper;
            public static int[] ViewPagerIndicator;
            public static int[] ViewStubCompat;
        }
    }
}
#pragma warning restore 1591
