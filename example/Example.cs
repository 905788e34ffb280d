// Primer: biblioteku poziva skripta igre.
using System;
using SFB;

public class Example
{
    public static void Main()
    {
        // OpenFilePanel returns an array of paths, and each is printed; the extension is passed
        // bare, with no dot or wildcard.
        foreach (string path in StandaloneFileBrowserMac.OpenFilePanel("Izaberi sliku", "", "png", false))
        {
            Console.WriteLine("Otvoren: " + path);
        }
        // SaveFilePanel returns one path string, printed as is.
        Console.WriteLine("Čuvanje u: " + StandaloneFileBrowserMac.SaveFilePanel("Sačuvaj sliku", "", "slika", "png"));
    }
}
