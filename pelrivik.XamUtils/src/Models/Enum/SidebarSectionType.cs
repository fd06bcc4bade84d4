namespace pelrivik.XamUtils.Models.Enum
{
    /// <summary>
    /// The shell asks modules for three sections: Menu (side menu), Icon (home tiles) and Footer
    /// (foot of the side menu). The other names are the ones modules answer, each the section its
    /// entries belong to: "Navigation/…" pages replace the detail page from the side menu, bare
    /// pages open as tiles on the home page's navigation stack.
    /// </summary>
    public enum SidebarSectionType
    {
        Menu = 0,
        Icon = 1,
        Footer = 2,

        Primary = Menu,
        AccountsAndMessages = Menu,

        Home = Icon,
        Module = Icon,
        Top = Icon,
        Main = Icon,
        General = Icon,
        Apps = Icon,
        Secondary = Icon,

        Tertiary = Footer,
        Bottom = Footer,
        Quick = Footer
    }
}
