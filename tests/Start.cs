using UnityEngine;

static class Start
{
    /// <summary>
    /// Starts the program as `dotnet run --project play` does, types the commands and returns the
    /// last screen.
    /// </summary>
    public static string Run(params string[] commands)
    {
        Input.mousePosition = Vector3.zero;
        Play.Begin();
        string screen = Play.Screen();
        foreach (string command in commands)
            screen = Play.Run(command);
        return screen;
    }
}
