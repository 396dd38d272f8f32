// Device stand-in: a console program in place of the phone. It starts the app and reads one
// command a line from standard input (README: "The device"), printing the screen after each.
using Raltetor.Device;

DeviceHost device = DeviceHost.Start(Console.Out);
device.Run(Console.In);
