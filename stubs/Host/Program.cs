// The phone that starts the app: creates MainActivity with an intent whose extras are the arguments
// (key=value), runs its lifecycle as Android does, then reads touches from standard input (see Phone).
using System;
using Drarivio.Orca.Mobile.Droid;

namespace Host
{
    static class Program
    {
        static void Main(string[] args)
        {
            Phone.Start<MainActivity>(args);
            Phone.Settle();
            Phone.PrintPageIfChanged();
            string line;
            while ((line = Console.ReadLine()) != null && Phone.Run(line))
            {
            }
        }
    }
}
