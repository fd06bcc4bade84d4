using System;

namespace pelrivik.Contacts
{
    /// <summary>
    /// An empty marker attribute; the linker matches it by name, so it carries no members.
    /// </summary>
    public class PreserveAttribute : Attribute
    {
        public PreserveAttribute()
        {
        }
    }
}
