// Stand-in for the company's web service, which can't be had here. Start it with
// dotnet run --project stubs/ApiServer --urls http://127.0.0.1:5080
StubServer.Build(args).Run();
