// Stands in for the app's server: command-line entry, `Backend <port> <dataFolder>`.
namespace Backend
{
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out var port))
            {
                Console.Error.WriteLine("usage: dotnet run --project stubs/Backend -- <port> <dataFolder>");
                return 2;
            }
            var app = BackendServer.Build(port, args[1]);
            await app.StartAsync();
            Console.WriteLine($"Backend stand-in listening on {string.Join(", ", app.Urls)}, data in {Path.GetFullPath(args[1])}");
            await app.WaitForShutdownAsync();
            return 0;
        }
    }
}
