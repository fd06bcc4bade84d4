// Stand-in for the phone, as a console program: `dotnet run --project stubs/Device -- <folder>
// [<latitude> <longitude>]` boots the app with its files in the folder and shows its screen,
// taking the commands typed. With the two numbers the phone's GPS has that fix; without them
// location is off.
using System.Globalization;
using Device;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

if (args.Length != 1 && args.Length != 3)
{
    Console.Error.WriteLine("Usage: dotnet run --project stubs/Device -- <folder for the app's files> [<latitude> <longitude>]");
    return 2;
}
if (args.Length == 3)
    CrossGeolocator.Current.Fix = new Position { Latitude = double.Parse(args[1], CultureInfo.InvariantCulture), Longitude = double.Parse(args[2], CultureInfo.InvariantCulture) };
var screen = Phone.Start(args[0]);
screen.RunConsole(Console.In, Console.Out);
return 0;
