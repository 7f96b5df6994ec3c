// Stand-in for Android starting the mobile app (see AndroidHost.cs). Start:
//   dotnet run --project stubs/AndroidHost -- --peripherals "$PWD/stubs/AndroidHost/sample-peripherals.json" --device-name Phone --advertising-id 38400000-8cf0-11bd-b23e-10b96e40000d
// and open http://127.0.0.1:5090 (--urls names another address).
AndroidHost.AndroidHost.Create(args).Run();
