using System;

namespace WeatherModule
{
    /// <summary>
    /// Empty marker, matched by its name Preserve. It tells the platform linker not to strip the
    /// members it marks.
    /// </summary>
    public class PreserveAttribute : System.Attribute
    {
    }
}
