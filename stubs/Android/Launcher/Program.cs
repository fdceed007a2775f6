// Stand-in for Android starting the app: the Main of the Android head (compiled into
// galbero.Droid.csproj, not into stubs/Android). Runs the app on the text screen with the terminal.
internal static class AndroidLauncherProgram
{
    static int Main() =>
        Android.App.Launcher.Run(System.Console.In, System.Console.Out, System.Reflection.Assembly.GetEntryAssembly());
}
