using System;

namespace Drarivio.Orca.Mobile.Controls
{
    /// <summary>
    /// A short notice that needs no answer. Here it goes to the console as "TOAST title: message";
    /// ms is how long a screen would show it.
    /// </summary>
    public static class Toast
    {
        public static void ShowToast(string title, string message, int ms)
        {
            Console.WriteLine("TOAST " + title + ": " + message);
        }
    }
}
