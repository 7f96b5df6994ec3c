// Stand-in for the TELROZO Link server (see LinkServer.cs). Start:
//   dotnet run --project stubs/TelrozoLinkServer -- --urls http://127.0.0.1:5080 --state sample-state.json
// (dotnet run starts it in its own folder, so a relative --state path is taken from there).
TelrozoLinkServer.LinkServer.Create(args).Run();
