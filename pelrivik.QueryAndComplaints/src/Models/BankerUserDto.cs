/*
 * Three enums for eye colour, gender and race, each numbered from 1 with no zero member.
 */
namespace pelrivik.QueryAndComplaints.Models
{
    public enum EyeColor
    {
        Brown = 1,
        Blue = 2,
    }

    public enum Gender
    {
        Male = 1,
        Female = 2,
    }

    public enum Race
    {
        Black = 1,
        White = 2,
        Coloured = 3,
        Indian = 4,
    }
}
