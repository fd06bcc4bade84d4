// Stand-in for the phone, as a console program: `dotnet run --project stubs/Device -- <folder>`
// boots the app with its files in the folder and shows its screen, taking the commands typed.
using Device;

if (args.Length != 1)
{
    Console.Error.WriteLine("Usage: dotnet run --project stubs/Device -- <folder for the app's files>");
    return 2;
}
var screen = Phone.Start(args[0]);
screen.RunConsole(Console.In, Console.Out);
return 0;
